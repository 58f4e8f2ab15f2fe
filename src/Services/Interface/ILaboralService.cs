using System;
using System.Collections.Generic;
using System.ServiceModel;
using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Scope;
using Ralrolio.Evolution.Application.Dto;
using Ralrolio.Evolution.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Dto.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Domain.Enums.Contratos;
using Ralrolio.Evolution.Laboral.WCF.DataContract;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Interface
{
  /// <summary>
  /// WCF contract for the payroll and HR service. Only members marked [OperationContract] are
  /// exposed to clients, so a new method without the attribute compiles but stays invisible over
  /// the wire. IDbContextScoped and ITransientDependency are extra interfaces the implementation
  /// has to satisfy alongside this contract. Renaming, reordering parameters or changing a
  /// parameter type here changes the contract itself, so existing client proxies must be
  /// regenerated to match.
  /// </summary>
  [ServiceContract]
  public interface ILaboralService : IDbContextScoped, ITransientDependency
  {
    #region Maestros

    /// <summary>
    ///   Obtiene el listado de usuarios
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    IList<RalrolioUserListDto> GetUsers();

    /// <summary>
    ///   Obtiene el listado de usuarios con acceso a una determinada empresa
    /// </summary>
    /// <param name="codigoEmpresa"></param>
    /// <returns></returns>
    [OperationContract]
    IList<RalrolioUserListDto> GetUsersByCodigoEmpresa(string codigoEmpresa);

    /// <summary>
    ///   Obtiene el listado de provincias
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    IList<ProvinciaListDto> GetProvincias();

    /// <summary>
    /// Resolves the provincia from a población code, so callers do not need to fetch all
    /// poblaciones and match them locally.
    /// </summary>
    [OperationContract]
    ProvinciaListDto GetProvinciaByCodigoPoblacion(string codigoPoblacion);

    /// <summary>
    ///   Obtiene el listado de poblaciones
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    IList<PoblacionListDto> GetPoblaciones();

    /// <summary>
    ///   Obtiene el listado de poblaciones asociadas a una provincia
    /// </summary>
    /// <param name="codigoProvincia"></param>
    /// <returns></returns>
    [OperationContract]
    IList<PoblacionListDto> GetPoblacionsesByCodigoProvincia(string codigoProvincia);

    /// <summary>
    /// Returns the list of countries.
    /// </summary>
    [OperationContract]
    IList<PaisListDto> GetPaises();

    /// <summary>
    ///   Obtiene el listado de grupos CNO
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    IList<GrupoCNOListDto> GetGruposCodigosCNO();

    /// <summary>
    /// Calendars are returned per year.
    /// </summary>
    [OperationContract]
    IList<CalendarioListDto> GetCalendarios(int anyo);

    /// <summary>
    /// Holidays are scoped by both calendar code and year, so the same calendar returns a different
    /// list for each anyo.
    /// </summary>
    [OperationContract]
    IList<FestivoListDto> GetFestivos(string codigoCalendario, int anyo);

    /// <summary>
    /// Returns the list of street types.
    /// </summary>
    [OperationContract]
    IList<TipoViaListDto> GetTiposVia();

    /// <summary>
    /// Returns the master list of contracts.
    /// </summary>
    [OperationContract]
    IList<ContratoListDto> GetContratos();

    /// <summary>
    /// Returns the individual CNO codes. GetGruposCodigosCNO returns the CNO groups.
    /// </summary>
    [OperationContract]
    IList<CodigoCNOListDto> GetCodigosCNO();

    /// <summary>
    /// A Dictionary is serialized by WCF as a list of key/value pairs, so clients generated from
    /// the metadata may see an array or list, not a dictionary. The keys are TipoNivelFormativo
    /// enum values, so a new enum member must also be known to the client to deserialize.
    /// </summary>
    [OperationContract]
    Dictionary<TipoNivelFormativo, string> GetTiposNivelFormativo();

    /// <summary>
    /// Returns the list of people authorised in Sistema RED. Items of this type are what
    /// GetFicheroAFIAltaBajaModificacionEliminacion receives.
    /// </summary>
    [OperationContract]
    IList<AutorizadoSistemaRedListDto> GetAutorizadosSistemaRed();

    /// <summary>
    /// Returns the master list of convenios, with no company or centre filter.
    /// </summary>
    [OperationContract]
    IList<ConvenioListDto> GetConvenios();

    /// <summary>
    /// Looks up a master convenio by its social security code instead of its internal code. The two
    /// are separate keys, and GetConvenioByCodigo covers the internal one.
    /// </summary>
    [OperationContract]
    ConvenioMaestroDto GetConvenioByCodigoSeguridadSocial(string codigoConvenioSeguridadSocial);

    /// <summary>
    /// Looks up a master convenio by its internal code. See GetConvenioByCodigoSeguridadSocial for
    /// lookup by the social security code.
    /// </summary>
    [OperationContract]
    ConvenioMaestroDto GetConvenioByCodigo(string codigo);

    /// <summary>
    /// Obtiene el listado de pagas extra de un convenio
    /// </summary>
    /// <param name="codigoConvenio">Código de convenio</param>
    /// <returns></returns>
    [OperationContract]
    IList<PagaExtraDto> GetPagasExtraConvenio(string codigoConvenio);

    /// <summary>
    /// Obtiene una paga extra de un convenio
    /// </summary>
    /// <param name="codigoConvenio">Código de convenio</param>
    /// <param name="codigoPagaExtra">Código de paga extra</param>
    /// <returns></returns>

    [OperationContract]
    PagaExtraDto GetPagaExtraConvenio(string codigoConvenio, string codigoPagaExtra);

    /// <summary>
    /// Salary concepts of the master convenio, with no company or centre involved.
    /// </summary>
    [OperationContract]
    IList<ConceptoSalarialDto> GetConceptosSalarialesConvenio(string codigoConvenio);

    /// <summary>
    /// The concept is addressed by its int code within the master convenio.
    /// </summary>
    [OperationContract]
    ConceptoSalarialDto GetConceptoSalarialConvenio(string codigoConvenio, int codigoConcepto);

    /// <summary>
    /// Categories are looked up per year, so the same convenio can return a different set for
    /// different values of anyo.
    /// </summary>
    [OperationContract]
    IList<CategoriaDto> GetCategoriasConvenio(string codigoConvenio, int anyo);

    /// <summary>
    /// The category is identified by an int code within the convenio, and also by year, because its
    /// data is kept per year.
    /// </summary>
    [OperationContract]
    CategoriaDto GetCategoriaConvenio(string codigoConvenio, int codigoCategoria, int anyo);

    #endregion

    #region Empresas

    /// <summary>
    ///   Obtiene los datos asociados a una empresa
    /// </summary>
    /// <param name="codigoEmpresa"></param>
    /// <returns></returns>
    [OperationContract]
    EmpresaLaboralListDto GetEmpresaByCodigo(string codigoEmpresa);

    /// <summary>
    ///   Obtiene los datos asociados a una empresa por NIFCIF
    /// </summary>
    /// <param name="nifCif"></param>
    /// <returns></returns>
    [OperationContract]
    EmpresaLaboralListDto GetEmpresaByNifCif(string nifCif);

    /// <summary>
    ///   Obtiene el listado de empresas
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    IList<EmpresaLaboralListDto> GetEmpresas();

    /// <summary>
    ///   Obtiene el listado de empresas a las que puede acceder determinado usuario
    /// </summary>
    /// <param name="user">Identificador del usuario</param>
    /// <returns></returns>
    [OperationContract]
    IList<EmpresaLaboralListDto> GetEmpresasWithAccessByUser(string user);

    /// <summary>
    ///   Obtiene toda la información de un centro para una empresa
    /// </summary>
    /// <param name="codigoEmpresa">Código de la empresa</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <returns></returns>
    [OperationContract]
    CentroListDto GetCentro(string codigoEmpresa, string codigoCentro);

    /// <summary>
    ///   Obtiene los convenios de una empresa y centro dados
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <returns></returns>
    [OperationContract]
    IList<ConvenioEmpresaListDto> GetConveniosEmpresa(string codigoEmpresa, string codigoCentro);

    /// <summary>
    ///   Obtiene el convenio de una empresa y centro dados con código de convenio en la seguridad social
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <param name="codigoConvenioSeguridadSocial">Código de convenio de la seguridad social</param>
    /// <returns></returns>
    [OperationContract]
    ConvenioEmpresaDto GetConvenioEmpresaByCodigoSeguridadSocial(string codigoEmpresa, string codigoCentro, string codigoConvenioSeguridadSocial);

    /// <summary>
    ///   Obtiene el convenio de una empresa y centro dados
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <param name="codigoConvenio">Código del convenio</param>
    /// <returns></returns>
    [OperationContract]
    ConvenioEmpresaDto GetConvenioEmpresaByCodigo(string codigoEmpresa, string codigoCentro, string codigoConvenio);

    /// <summary>
    ///   Obtiene las pagas extra de un convenio de una empresa y centro dados
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <param name="codigoConvenio">Código de convenio</param>
    /// <returns></returns>
    [OperationContract]
    IList<PagaExtraDto> GetPagasExtraConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio);

    /// <summary>
    ///   Obtiene una paga extra de un convenio de una empresa y centro dados
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <param name="codigoConvenio">Código del convenio</param>
    /// <param name="codigoPagaExtra">Código de paga extra</param>
    /// <returns></returns>
    [OperationContract]
    PagaExtraDto GetPagaExtraConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, string codigoPagaExtra);

    /// <summary>
    /// Salary concepts of a convenio as configured for a given company and centre, as opposed to
    /// GetConceptosSalarialesConvenio, which reads the master convenio only.
    /// </summary>
    [OperationContract]
    IList<ConceptoSalarialDto> GetConceptosSalarialesConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio);

    /// <summary>
    /// Single-concept form of GetConceptosSalarialesConvenioEmpresa. The concept code is an int,
    /// while the convenio code is a string.
    /// </summary>
    [OperationContract]
    ConceptoSalarialDto GetConceptoSalarialConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int codigoConcepto);

    /// <summary>
    /// Company and centre version of GetCategoriasConvenio, still filtered by year. Categories of
    /// one centre's convenio are looked up independently of the master convenio and of other
    /// centres.
    /// </summary>
    [OperationContract]
    IList<CategoriaDto> GetCategoriasConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int anyo);

    /// <summary>
    /// Company and centre version of GetCategoriaConvenio. All of empresa, centro, convenio,
    /// category code and year are needed to pick a single category.
    /// </summary>
    [OperationContract]
    CategoriaDto GetCategoriaConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int codigoCategoria, int anyo);

    /// <summary>
    ///   Obtiene los calendarios de una empresa y centro dados
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <returns></returns>
    [OperationContract]
    IList<CalendarioListDto> GetCalendariosEmpresa(string codigoEmpresa, string codigoCentro);

    /// <summary>
    ///   Obtiene los datos de calendario de una empresa y centro dados
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <param name="anyo">Año del calendario aplicar</param>
    /// <returns></returns>
    [OperationContract]
    DatosCalendarioDto GetCalendarioEmpresa(string codigoEmpresa, string codigoCentro, int anyo);

    /// <summary>
    ///   Obtiene los departamentos de un centro dado
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <returns></returns>
    [OperationContract]
    IList<DepartamentoDto> GetDepartamentos(string codigoEmpresa, string codigoCentro);

    /// <summary>
    ///   Obtiene los datos del domicilio fiscal de una empresa
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <returns></returns>
    [OperationContract]
    DomicilioListDto GetDomicilioFiscalEmpresa(string codigoEmpresa);

    /// <summary>
    ///   Obtiene los datos del domicilio social de una empresa y centro
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código de centro</param>
    /// <returns></returns>
    [OperationContract]
    DomicilioListDto GetDomicilioSocialCentro(string codigoEmpresa, string codigoCentro);

    /// <summary>
    ///   Obtiene las cuentas bancarias de un centro de una determinada empresa
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código de centro</param>
    /// <returns></returns>
    [OperationContract]
    IList<CuentaBancoCentroListDto> GetCuentasBancariasCentro(string codigoEmpresa, string codigoCentro);

    /// <summary>
    ///   Obtiene las tarifas de una empresae y centro dados
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro"></param>
    /// <returns></returns>
    [OperationContract]
    IList<TarifaListDto> GetTarifas(string codigoEmpresa, string codigoCentro);

    /// <summary>
    ///   Actualiza los datos de empresa laboral
    /// </summary>
    /// <param name="empresaLaboral">Datos de la empresa laboral a actualizar</param>
    [OperationContract]
    void UpdateEmpresaLaboral(EmpresaLaboralListDto empresaLaboral);

    /// <summary>
    ///   Actualiza los datos del domicilio fiscal de una empresa
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="domicilio">Datos del domicilio</param>
    /// <returns></returns>
    [OperationContract]
    void UpdateDomicilioFiscalEmpresa(string codigoEmpresa, DomicilioListDto domicilio);

    /// <summary>
    ///   Salva o actualiza los datos del domicilio social de una empresa y centro
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código de centro</param>
    /// <param name="domicilio">Datos del domicilio</param>
    /// <returns></returns>
    [OperationContract]
    DomicilioListDto SaveOrUpdateDomicilioSocialCentro(string codigoEmpresa, string codigoCentro, DomicilioListDto domicilio);

    /// <summary>
    ///   Salva o actualiza los datos de un departamento de un centro para determinada entidad
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <param name="departamento">Datos del departamento</param>
    /// <returns></returns>
    [OperationContract]
    DepartamentoDto SaveOrUpdateDepartamento(string codigoEmpresa, string codigoCentro, DepartamentoDto departamento);

    /// <summary>
    ///   Salva o actualiza los datos de una cuenta de banco para un centro
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoCentro">Código del centro</param>
    /// <param name="cuentaBanco">Datos de la cuenta</param>
    /// <returns></returns>
    [OperationContract]
    CuentaBancoCentroListDto SaveOrUpdateCuentaBancoCentro(string codigoEmpresa, string codigoCentro, CuentaBancoCentroListDto cuentaBanco);

    #endregion

    #region Trabajadores

    /// <summary>
    ///   Obtiene los datos asociados a un trabajador
    /// </summary>
    /// <param name="codigoEmpresa"></param>
    /// <param name="codigoTrabajador"></param>
    /// <param name="numeroFicha"></param>
    /// <returns></returns>
    [OperationContract]
    TrabajadorListDto GetTrabajadorByCodigo(string codigoEmpresa, string codigoTrabajador, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha = null);

    /// <summary>
    ///   Obtiene los datos asociados a un trabajdor
    /// </summary>
    /// <param name="nif"></param>
    /// <returns></returns>
    [OperationContract]
    TrabajadorListDto GetTrabajadorByNif(string nif);
    
    /// <summary>
    /// Obtiene el id del trabajador
    /// </summary>
    /// <param name="codigoEmpresa"></param>
    /// <param name="nif"></param>
    /// <returns></returns>
    [OperationContract]
    int GetTrabajadorId(string codigoEmpresa, string nif);

    /// <summary>
    ///   Obtiene el listado de fichas de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <returns></returns>
    [OperationContract]
    IList<FichaListDto> GetFichasTrabajador(string codigoEmpresa, string codigoTrabajador);
    
    /// <summary>
    /// Obtiene la ficha de un trabajdor por periodo
    /// </summary>
    /// <param name="codigoEmpresa"></param>
    /// <param name="codigoTrabajador"></param>
    /// <param name="fechaInicio"></param>
    /// <param name="fechaFin"></param>
    /// <returns></returns>
    [OperationContract]
    FichaListDto GetFichaDelPeriodo(string codigoEmpresa, string codigoTrabajador, System.DateTime fechaInicio, System.DateTime fechaFin);

    /// <summary>
    ///   Obtiene ultima ficha de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <returns></returns>
    [OperationContract]
    FichaListDto GetUltimaFichaTrabajador(string codigoEmpresa, string codigoTrabajador);

    /// <summary>
    /// Unlike the other ficha operations, numeroFicha is required here, not nullable. Use
    /// GetUltimaFichaTrabajador when the latest ficha is wanted.
    /// </summary>
    [OperationContract]
    FichaListDto GetFichaTrabajador(string codigoEmpresa, string codigoTrabajador, int numeroFicha);

    /// <summary>
    ///   Obtiene el listado de trabajadores
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    IList<TrabajadorListDto> GetTrabajadores();

    /// <summary>
    ///   Obtiene el listado de trabajadores de una determinada empresa
    /// </summary>
    /// <param name="codigoEmpresa"></param>
    /// <returns></returns>
    [OperationContract]
    IList<TrabajadorListDto> GetTrabajadoresByCodigoEmpresa(string codigoEmpresa);

    /// <summary>
    /// Obtiene el listado de conceptos salariales de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="numeroFicha">Número de ficha</param>
    /// <returns></returns>
    [OperationContract]
    IList<ConceptoSalarialTrabajadorDto> GetConceptosSalarialesTrabajador(string codigoEmpresa, string codigoTrabajador,
      [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    /// Obtiene un concepto salarial de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="codigoConceptoSalarial">Código de concepto salarial</param>
    /// <param name="numeroFicha">Número de la ficha</param>
    /// <returns></returns>
    [OperationContract]
    ConceptoSalarialTrabajadorDto GetConceptoSalarialesTrabajador(string codigoEmpresa, string codigoTrabajador,
      int codigoConceptoSalarial, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Obtiene las variaciones de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="numeroFicha">Número de la ficha</param>
    /// <returns></returns>
    [OperationContract]
    IList<VariacionBaseDto> GetVariacionesTrabajador(string codigoEmpresa, string codigoTrabajador,
      [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    /// Obtiene las variaciones de un trabajador de un determinado periodo dado
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="fechaInicio">Fecha del periodo inicio de búsqueda</param>
    /// <param name="fechaFin">Fecha del periodo fin de búsqueda</param>
    /// <returns></returns>
    [OperationContract]
    IList<VariacionBaseDto> GetVariacionesTrabajadorByPeriodo(string codigoEmpresa, string codigoTrabajador, System.DateTime fechaInicio, System.DateTime fechaFin);

    /// <summary>
    ///   Obtiene las cuentas bancarias de un trabajador de una determinada empresa
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="numeroFicha">Número de ficha</param>
    /// <returns></returns>
    [OperationContract]
    IList<CuentaBancoTrabajadorListDto> GetCuentasBancariasTrabajador(string codigoEmpresa, string codigoTrabajador, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Salva o actualiza los datos de una cuenta de banco para un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="cuenta">Datos de la cuenta</param>
    /// <param name="numeroFicha">Número de la ficha</param>
    /// <returns></returns>
    [OperationContract]
    CuentaBancoTrabajadorListDto SaveOrUpdateCuentaBancoTrabajador(string codigoEmpresa, string codigoTrabajador,
      CuentaBancoTrabajadorListDto cuenta, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Elimina los datos de una cuenta de banco de un trabajador de una empresa dada
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="cuenta">Datos de la cuenta</param>
    [OperationContract]
    void RemoveCuentaBancoTrabajador(string codigoEmpresa, string codigoTrabajador, CuentaBancoTrabajadorListDto cuenta);

    /// <summary>
    /// Obtiene el listado de departamentos asociados a un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la empresa</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="numeroFicha">Número de ficha</param>
    /// <returns></returns>
    [OperationContract]
    IList<DepartamentoAsociadoDto> GetDepartamentosTrabajador(string codigoEmpresa, string codigoTrabajador, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Salva o modifica los datos de un departamento de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="departamento">Datos del departamento</param>
    /// <param name="numeroFicha">Número de ficha</param>
    /// <returns></returns>
    [OperationContract]
    DepartamentoAsociadoDto SaveOrUpdateDepartamentoTrabajador(string codigoEmpresa, string codigoTrabajador, DepartamentoAsociadoDto departamento, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Elimina los datos de un departamento de un trabajador de una empresa dada
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="departamento">Datos del departamento a eliminar</param>
    [OperationContract]
    void RemoveDepartamentoTrabajador(string codigoEmpresa, string codigoTrabajador, DepartamentoAsociadoDto departamento);

    /// <summary>
    ///   Modifica las horas de la jornada laboral de un trabajador para un día dado
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="diaSemana">Día de la semana a actualizar</param>
    /// <param name="horas">Horas de la jornada a fijar</param>
    /// <param name="numeroFicha">Número de la ficha</param>
    [OperationContract]
    void ModifyHorasJornadaLaboral(string codigoEmpresa, string codigoTrabajador, DiaSemanaEnum diaSemana, decimal horas, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Modifica los datos de tipsde día de la jornada laboral de un trabajador para un día dado
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="diaSemana">Día de la semana a actualizar</param>
    /// <param name="tipoDia">Tipo de día de presencia a fijar</param>
    /// <param name="numeroFicha">Número de la ficha</param>
    [OperationContract]
    void ModifyTipoDiaPresenciaJornadaLaboral(string codigoEmpresa, string codigoTrabajador, DiaSemanaEnum diaSemana, TipoDiaPresencia tipoDia, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Modifica el coeficiente de tiempo parcial de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="coeficiente">Coeficiente de tiempo parcial</param>
    /// <param name="numeroFicha">Número de la ficha</param>
    [OperationContract]
    void ModifyCoeficienteTiempoParcial(string codigoEmpresa, string codigoTrabajador, decimal? coeficiente, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Modifica el concepto de importe de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="codigoConceptoSalarial">Código del concepto</param>
    /// <param name="importe">Importe</param>
    /// <param name="numeroFicha">Número de la ficha</param>
    [OperationContract]
    void ModifyImporteConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador,
      int codigoConceptoSalarial, decimal importe, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Añade un concepto de importe de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="codigoConceptoSalarial">Código del concepto</param>
    /// <param name="claveCalculoConceptoSalarial">Clave de cálculo de concepto</param>
    /// <param name="importe">Importe a fijar</param>
    /// <param name="numeroFicha">Número de ficha</param>
    [OperationContract]
    void AnyadirConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, ClaveCalculoConceptoSalarial claveCalculoConceptoSalarial, decimal importe, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Elimina un concepto salarial de un trabajador dado
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="codigoConceptoSalarial">Código del concepto salarial</param>
    /// <param name="numeroFicha">Número de ficha</param>
    [OperationContract]
    void RemoveConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Salva o actualiza los datos de un concepto salarial de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="concepto">Datos del concepto</param>
    /// <param name="numeroFicha">Número de ficha</param>
    /// <returns></returns>
    [OperationContract]
    ConceptoSalarialTrabajadorDto SaveOrUpdateConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, ConceptoSalarialTrabajadorDto concepto, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    /// Añade una variación de importe de concepto salarial a un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="periodo">Periodo para aplicar la variación</param>
    /// <param name="codigoConceptoSalarial">Código de concepto salarial a variar</param>
    /// <param name="claveCalculoConceptoSalarial">Clave de cálculo de concepto salarial</param>
    /// <param name="importe">Importe a variar</param>
    /// <param name="unidades">Unidades a aplicar</param>
    /// <param name="numeroFicha">Número de ficha</param>
    [OperationContract]
    void AnyadirVariacionConceptoSalarial(string codigoEmpresa, string codigoTrabajador, System.DateTime periodo, int codigoConceptoSalarial, ClaveCalculoConceptoSalarial claveCalculoConceptoSalarial, [System.Xml.Serialization.XmlElement(IsNullable = true)] decimal? importe, [System.Xml.Serialization.XmlElement(IsNullable = true)] decimal? unidades, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Elimina una variación de importe de concepto salarial de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="periodo">Periodo para aplicar la variación</param>
    /// <param name="codigoConceptoSalarial">Código de concepto salarial a variar</param>
    /// <param name="numeroFicha">Número de ficha</param>
    [OperationContract]
    void RemoveVariacionConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, System.DateTime periodo, int codigoConceptoSalarial, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Salva o actualiza los datos de una variación de importe de concepto salarial de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="variacionConceptoSalarial">Datos de la variación</param>
    /// <param name="numeroFicha">Número de ficha</param>
    /// <returns></returns>
    [OperationContract]
    VariacionConceptoSalarialTrabajadorDto SaveOrUpdateVariacionConceptoSalarial(string codigoEmpresa, string codigoTrabajador, VariacionConceptoSalarialTrabajadorDto variacionConceptoSalarial, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Añade una variación de día y hora para un tipo de concepto de tipo fijo
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="periodo">Periodo a aplicar</param>
    /// <param name="tipo">Tipo de concepto de variación</param>
    /// <param name="dias">Días consumidos en horas/unidades</param>
    /// <param name="numeroFicha">Número de ficha</param>
    [OperationContract]
    void AnyadirVariacionDiaHora(string codigoEmpresa, string codigoTrabajador, System.DateTime periodo, TipoDiaYHoraEnum tipo, IList<DiaVariacionDto> dias, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    /// Elimina la variación de día y hora fijo de un concepto determinado
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="periodo">Periodo a eliminar</param>
    /// <param name="tipo">Tipo de concepto de variación</param>
    /// <param name="numeroFicha">Número de ficha</param>
    [OperationContract]
    void RemoveVariacionConceptoDiaHora(string codigoEmpresa, string codigoTrabajador, System.DateTime periodo, TipoDiaYHoraEnum tipo, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    /// Guarda o actualiza los datos de una variación de día y hora
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="variacionDiaHora">Datos de la variación</param>
    /// <param name="numeroFicha">Número de la ficha</param>
    /// <returns></returns>
    [OperationContract]
    VariacionDiaYHoraDto SaveOrUpdateVariacionDiaHora(string codigoEmpresa, string codigoTrabajador, VariacionDiaYHoraDto variacionDiaHora, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
     ///   Añade una variación de IT/Baja maternal/Embarazo/Baja IT por cuidado de menores enfermos de cáncer para un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="periodo">Periodo de la variación</param>
    /// <param name="tipo">Tipo de variación</param>
    /// <param name="fechaBaja">Fecha de baja</param>
    /// <param name="fechaAlta">Fecha de alta</param>
    /// <param name="recaida">Indicador de recaida</param>
    /// <param name="numeroFicha">Número de ficha</param>
    [OperationContract]
    void AnyadirVariacionIT(string codigoEmpresa, string codigoTrabajador, System.DateTime periodo, TipoSituacionPeriodoEnum tipo, System.DateTime fechaBaja, [System.Xml.Serialization.XmlElement(IsNullable = true)] System.DateTime? fechaAlta,
      bool recaida, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    /// Elimina una variación de IT
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="periodo">Periodo de la variación</param>
    /// <param name="tipo">Tipo de variación</param>
    /// <param name="fechaBaja">Fecha de baja</param>
    /// <param name="numeroFicha">Número de la ficha</param>
    [OperationContract]
    void RemoveVariacionIT(string codigoEmpresa, string codigoTrabajador, System.DateTime periodo, TipoSituacionPeriodoEnum tipo, System.DateTime fechaBaja, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Salva o actualiza los datos de una variación de IT para un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="variacionPeriodoIT">Datos de la variación</param>
    /// <param name="numeroFicha">Número de la ficha</param>
    /// <returns></returns>
    [OperationContract]
    VariacionPeriodoITDto SaveOrUpdateVariacionIT(string codigoEmpresa, string codigoTrabajador, VariacionPeriodoITDto variacionPeriodoIT, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    ///   Salva o actualiza los datos de un trabajador
    /// </summary>
    /// <param name="trabajadorListDto">Datos del trabajador</param>
    /// <param name="datosIRPFListDto">Datos de IRPF</param>
    /// <param name="datosIdentificacionListDto">Datos de Identificación</param>
    /// <param name="datosContratoListDto">Datos de Contrato</param>
    /// <param name="datosConceptosSalarialesTrabajadorListDto">Datos de Concepto Salariales</param>
    /// <param name="pagasExtraListDto">Datos de Pagas Extra</param>
    /// <param name="formasPagoListDto">Datos de Forma de Pago</param>
    /// <returns></returns>
    [OperationContract]
    TrabajadorListDto SaveOrUpdateTrabajador(TrabajadorListDto trabajadorListDto, DatosIRPFListDto datosIRPFListDto, DatosIdentificacionListDto datosIdentificacionListDto,
      DatosContratoListDto datosContratoListDto, DatosConceptosSalarialesTrabajadorListDto datosConceptosSalarialesTrabajadorListDto,
      IList<PagaExtraTrabajadorListDto> pagasExtraListDto, FormasPagoListDto formasPagoListDto);

    /// <summary>
    /// Duplica un trabajador
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="fechaBajaFichaAnterior">Fecha baja</param>
    /// <param name="fechaAltaNuevaFicha">Fecha alta</param>
    /// <param name="motivoDuplicacion">Motivo de duplicación</param>
    /// <returns></returns>
    [OperationContract]
    TrabajadorListDto CloneFicha(string codigoEmpresa, string codigoTrabajador, System.DateTime fechaBajaFichaAnterior, System.DateTime fechaAltaNuevaFicha, RazonDuplicacionEnum motivoDuplicacion);

    /// <summary>
    /// Duplican trabajador a la vez que cambia de categoría, contrato, tarifa o coeficiente de parcialidad
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="fechaAltaNuevaFicha">Fecha alta nueva ficha</param>
    /// <param name="codigoCategoria">Código de la categoria</param>
    /// <param name="codigoContrato">Código del contrato</param>
    /// <param name="tarifa">Tarifa</param>
    /// <param name="coeficienteParcialidad">Coefieciente de parcialidad</param>
    /// <returns></returns>
    [OperationContract]
    TrabajadorListDto CloneFichaByCambioCondicionesContratacion(string codigoEmpresa, string codigoTrabajador, System.DateTime fechaAltaNuevaFicha, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? codigoCategoria,
      [System.Xml.Serialization.XmlElement(IsNullable = true)] int? codigoContrato, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? tarifa, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? coeficienteParcialidad);

    /// <summary>
    /// Elimina la última ficha de un trabajador y restablece la ficha anterior si procede
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    [OperationContract]
    void DeleteUltimaFicha(string codigoEmpresa, string codigoTrabajador);

    /// <summary>
    /// Elimina un trabajador de la base de datos
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    [OperationContract]
    void DeleteTrabajador(string codigoEmpresa, string codigoTrabajador);

    /// <summary>
    /// Obtiene el fichero de contrato o de llamamiento a fijo discontinuo
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="tipoComunicacion">Tipo de comunicación</param>
    /// <param name="indicadorIncorporacionActividad">Indicador de incorporación de actividad</param>
    /// <param name="numeroFicha">Número de ficha</param>
    /// <returns></returns>
    [OperationContract]
    DocumentoDto GetFicheroContratoOrLLamamientoFijoDiscontinuo(string codigoEmpresa, string codigoTrabajador, TipoComunicacionContratoEnum tipoComunicacion, 
      bool indicadorIncorporacionActividad, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    /// Obtiene el certificado de empresa para la petición de prestación por desempleo
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="numeroFicha">Número de ficha</param>
    /// <returns></returns>
    [OperationContract]
    DocumentoDto GetFicheroCertificadoEmpresaDesempleo(string codigoEmpresa, string codigoTrabajador, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    /// <summary>
    /// Obtiene el fichero AFI
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="tipoMovAfi">Tipo de movimiento AFI</param>
    /// <param name="autorizadoSistemaRed">Datos del sistema autorizado de la red (CCC, Usuario y Clave)</param>
    /// <param name="numeroFicha">Número de ficha</param>
    /// <returns></returns>
    [OperationContract]
    DocumentoDto GetFicheroAFIAltaBajaModificacionEliminacion(string codigoEmpresa, string codigoTrabajador, TipoMovimientoAFIEnum tipoMovAfi,
      AutorizadoSistemaRedListDto autorizadoSistemaRed, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numeroFicha);

    #endregion

    #region Nominas

    #region Calculo De Nomina
    /// <summary>
    /// Calcula las nóminas de los trabajadores de una empresa y un periodo
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad a calcular</param>
    /// <param name="periodo">Período a calcular</param>
    /// <param name="recalcularPagas">Indicador para recalcular las pagas</param>
    /// <param name="numDiasAntesCalculoPagaExtra"></param>
    /// <returns></returns>
    [OperationContract(Name = "CalculateNominasDelMes")]
    IList<DocumentoDto> CalculateNominas(string codigoEmpresa, System.DateTime periodo, bool recalcularPagas = false, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numDiasAntesCalculoPagaExtra = 0);

    /// <summary>
    /// Calcula las nóminas de los trabajadores de una empresa y un periodo
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad a calcular</param>
    /// <param name="periodoIni">Período de inicio a calcular</param>
    /// <param name="periodoFin">Período de fin a calcular</param>
    /// <param name="recalcularPagas">Indicador para recalcular las pagas</param>
    /// <param name="numDiasAntesCalculoPagaExtra"></param>
    /// <returns></returns>
    [OperationContract]
    IList<DocumentoDto> CalculateNominas(string codigoEmpresa, System.DateTime periodoIni, System.DateTime periodoFin, bool recalcularPagas = false, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numDiasAntesCalculoPagaExtra = 0);

    /// <summary>
    /// Calcula la nómina de un trabajador de una empresa y un periodo
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad a calcular</param>
    /// <param name="codigoTrabajador">Código del trabajador a calcular</param>
    /// <param name="periodo">Período a calcular</param>
    /// <param name="recalcularPagas">Indicador para recalcular las pagas</param>
    /// <param name="numDiasAntesCalculoPagaExtra"></param>
    /// <returns></returns>
    [OperationContract(Name = "CalculateNominaByCodigoTrabajadorDelMes")]
    IList<DocumentoDto> CalculateNominaByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, System.DateTime periodo, bool recalcularPagas = false, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numDiasAntesCalculoPagaExtra = 0);

    /// <summary>
    /// Calcula la nómina de un trabajador de una empresa y un periodo
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad a calcular</param>
    /// <param name="codigoTrabajador">Código del trabajador a calcular</param>
    /// <param name="periodoIni">Período de inicio a calcular</param>
    /// <param name="periodoFin">Período de fin a calcular</param>
    /// <param name="recalcularPagas">Indicador para recalcular las pagas</param>
    /// <param name="numDiasAntesCalculoPagaExtra"></param>
    /// <returns></returns>
    [OperationContract]
    IList<DocumentoDto> CalculateNominaByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, System.DateTime periodoIni, System.DateTime periodoFin, bool recalcularPagas = false, [System.Xml.Serialization.XmlElement(IsNullable = true)] int? numDiasAntesCalculoPagaExtra = 0);
    #endregion Calculo De Nomina

    #region Generacion de documentos de nómina

    /// <summary>
    /// Recupera los datos de una empresa y periodo calculados en la nómina
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="periodo">Periodo a seleccionar</param>
    /// <returns></returns>
    [OperationContract(Name = "GetNominasDelMes")]
    IList<DocumentoDto> GetNominas(string codigoEmpresa, System.DateTime periodo);

    /// <summary>
    /// Recupera los datos de una empresa y periodo calculados en la nómina
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="periodoIni">Periodo de inicio</param>
    /// <param name="periodoFin">Periodo de fin</param>
    /// <returns></returns>
    [OperationContract]
    IList<DocumentoDto> GetNominas(string codigoEmpresa, System.DateTime periodoIni, System.DateTime periodoFin);

    /// <summary>
    /// Recupera los datos de un trabajador y periodo calculado en la nómina
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="periodo">Periodo a seleccionar</param>
    /// <returns></returns>
    [OperationContract(Name = "GetNominaDelMes")]
    IList<DocumentoDto> GetNomina(string codigoEmpresa, string codigoTrabajador, System.DateTime periodo);

    /// <summary>
    /// Recupera los datos de un trabajador y periodo calculado en la nómina
    /// </summary>
    /// <param name="codigoEmpresa">Código de la entidad</param>
    /// <param name="codigoTrabajador">Código del trabajador</param>
    /// <param name="periodoIni">Periodo de inicio</param>
    /// <param name="periodoFin">Periodo de fin</param>
    /// <returns></returns>
    [OperationContract]
    IList<DocumentoDto> GetNomina(string codigoEmpresa, string codigoTrabajador, System.DateTime periodoIni, System.DateTime periodoFin);

    #endregion Generacion de documentos de nómina

    /// <summary>
    /// Obtiene un listado resumen de nóminas
    /// </summary>
    /// <param name="periodo">Periodo de cálculo a visualizar</param>
    /// <param name="codigoEmpresa">Código de empresa</param>
    /// <param name="incluirNomina">Indicador para incluir el detalle de las nóminas</param>
    /// <param name="incluirPagaExtra">Indicador para incluir el detalle de las paga extra</param>
    /// <param name="incluirFiniquito">Indicador para incluir el detalle de los finiquitos</param>
    /// <returns></returns>
    [OperationContract]
    DocumentoDto GetListadoResumenNomina(System.DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);

    /// <summary>
    /// Obtiene un listado detalle de nóminas
    /// </summary>
    /// <param name="periodo">Periodo de cálculo a visualizar</param>
    /// <param name="codigoEmpresa">Código de empresa</param>
    /// <param name="incluirNomina">Indicador para incluir el detalle de las nóminas</param>
    /// <param name="incluirPagaExtra">Indicador para incluir el detalle de las paga extra</param>
    /// <param name="incluirFiniquito">Indicador para incluir el detalle de los finiquitos</param>
    /// <returns></returns>
    [OperationContract]
    DocumentoDto GetListadoDetalleNomina(System.DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);

    /// <summary>
    /// Obtiene un listado de gastos de departamento de nómina
    /// </summary>
    /// <param name="periodo">Periodo de cálculo a visualizar</param>
    /// <param name="codigoEmpresa">Código de empresa</param>
    /// <param name="incluirNomina">Indicador para incluir el detalle de las nóminas</param>
    /// <param name="incluirPagaExtra">Indicador para incluir el detalle de las paga extra</param>
    /// <param name="incluirFiniquito">Indicador para incluir el detalle de los finiquitos</param>
    /// <returns></returns>
    [OperationContract]
    DocumentoDto GetListadoGastosDepartamentos(System.DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);

    /// <summary>
    /// Obtiene un listado cuadro de gastos salarial de nómina
    /// </summary>
    /// <param name="periodo">Periodo de cálculo a visualizar</param>
    /// <param name="codigoEmpresa">Código de empresa</param>
    /// <param name="incluirNomina">Indicador para incluir el detalle de las nóminas</param>
    /// <param name="incluirPagaExtra">Indicador para incluir el detalle de las paga extra</param>
    /// <param name="incluirFiniquito">Indicador para incluir el detalle de los finiquitos</param>
    /// <returns></returns>
    [OperationContract]
    DocumentoDto GetListadoCuadroConceptosSalariales(System.DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);

    /// <summary>
    /// Obtiene los documentos del modelo 111 de una entidad dada
    /// </summary>
    /// <param name="codigoEmpresa"></param>
    /// <param name="ejercicio">Ejercicio</param>
    /// <param name="periodo">Periodo (6, 9, 12, 15)</param>
    /// <returns></returns>
    [OperationContract]
    DocumentoDto GetListadoModelo111(string codigoEmpresa, int ejercicio, TipoPeriodoEnum periodo);

    /// <summary>
    /// Obtiene el documento del certificado de retenciones de un trabajador
    /// </summary>
    /// <param name="codigoEmpresa"></param>
    /// <param name="codigoTrabajador"></param>
    /// <param name="ejercicio"></param>
    /// <returns></returns>
    [OperationContract]
    DocumentoDto GetCertificadoRetencionTrabajador(string codigoEmpresa, string codigoTrabajador, int ejercicio);

    /// <summary>
    /// Obtiene el listado de retenciones de una entidad, periodo e impositivo dados
    /// </summary>
    /// <param name="codigoEmpresa">Codigo de la entidad</param>
    /// <param name="ejercicio">Ejercicio</param>
    /// <param name="periodo">Periodo (6, 9, 12, 15)</param>
    /// <returns></returns>
    [OperationContract]
    DocumentoDto GetListadoRetenciones(string codigoEmpresa, int ejercicio, TipoPeriodoEnum periodo);

    /// <summary>
    /// Obtiene el fichero de remesa
    /// </summary>
    /// <param name="periodo"></param>
    /// <param name="codigoEmpresa"></param>
    /// <param name="incluirNomina"></param>
    /// <param name="incluirPagaExtra"></param>
    /// <param name="incluirFiniquito"></param>
    /// <returns></returns>
    [OperationContract]
    IList<DocumentoDto> GetFicheroRemesa(System.DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);

    /// <summary>
    /// Elimina una remesa 
    /// </summary>
    /// <param name="remesaId">Identificador de la remesa a eliminar</param>
    [OperationContract]
    void RemoveRemesa(int remesaId);

    /// <summary>
    /// Proceso de generación de ficheros FIE para un período dado y varias entidades
    /// </summary>
    /// <param name="periodo">Periodo para el cálculo del FIE</param>
    /// <param name="codigosEmpresas">Códigos de las empresas a generar el documento FIE</param>
    /// <param name="forzarProceso">Forzar eliminación de FIE anteriores (por si ha habido modificaciones en nóminas/cans)</param>
    /// <returns></returns>
    [OperationContract]
    IList<DocumentoDto> ProcesarFicherosFIE(DateTime periodo, IList<string> codigosEmpresas, bool forzarProceso);

    /// <summary>
    /// Lists the transfer template types that GetPlantillaTraspaso and ImportPlantillaTraspaso
    /// accept. The enum type is serialized across the service, so adding or renaming members
    /// changes what clients see.
    /// </summary>
    [OperationContract]
    IList<TipoPlantillaTrasapasoEnum> GetTiposPlantillaTraspaso();

    /// <summary>
    /// Returns the blank template for the given transfer type as a DocumentoDto. The tipoPlantilla
    /// value should be one of those returned by GetTiposPlantillaTraspaso.
    /// </summary>
    [OperationContract]
    DocumentoDto GetPlantillaTraspaso(TipoPlantillaTrasapasoEnum tipoPlantilla);

    /// <summary>
    /// The whole file travels inline as a byte array in one message, so its size is limited by the
    /// binding's message size quotas. Raise those on both ends if larger templates must be
    /// accepted. The extension is the only hint of the file format, because the raw bytes carry no
    /// name. The plantilla value selects which transfer template the bytes are read against, so it
    /// has to match the file that was uploaded. Nothing is returned, so failures reach the caller
    /// only as faults.
    /// </summary>
    [OperationContract]
    void ImportPlantillaTraspaso(byte[] data, string extension, TipoPlantillaTrasapasoEnum plantilla);

    /// <summary>
    /// Lists the variation templates. Their codes are the strings that GetPlantillaVariacion and
    /// ImportPlantillaVariacion expect.
    /// </summary>
    [OperationContract]
    IList<PlantillaVariacionListDto> GetTiposPlantillasVariacion();

    /// <summary>
    /// The variation template is produced for one company and one period, so the same template code
    /// yields different documents for different codigoEmpresa or periodo values. The first
    /// parameter starts with a capital letter, unlike every other parameter in this contract. Its
    /// name is part of the message shape, so renaming it affects clients.
    /// </summary>
    [OperationContract]
    DocumentoDto GetPlantillaVariacion(string CodigoPlantillaVariacion, string codigoEmpresa, DateTime periodo);

    /// <summary>
    /// Same inline byte array transport as ImportPlantillaTraspaso, with the same message size
    /// limits. Unlike that operation it returns a ResultadoCalculoDto, so the caller gets an
    /// outcome back instead of only success or fault. The variation template is identified by a
    /// string code, as listed by GetTiposPlantillasVariacion, not by an enum.
    /// </summary>
    [OperationContract]
    ResultadoCalculoDto ImportPlantillaVariacion(byte[] data, string extension, String codigoPlantillaVariacion);

    #endregion Nominas
  }
}
