/*
 * Declares the WCF service contract that clients call for user login and listing, reference
 * lookups, agreements, company and centre data, employee records and their fichas, per-period
 * variations, calculations, generated documents and template import. Lookups nest by key:
 * codigoEmpresa, then codigoCentro, then codigoConvenio, with item codes and years last. Employee
 * operations key on codigoEmpresa plus codigoTrabajador and usually end with an optional int?
 * numeroFicha. Writes come as Modify, Anyadir and Remove operations that return nothing, and
 * SaveOrUpdate operations that return a DTO. Generated files come back as DocumentoDto, and
 * uploads go in as a byte array with an extension string.
 */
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
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Ralrolio.Evolution.Laboral.WCF
{
    /// <summary>
    /// No Name or Namespace is set, so WCF's default contract namespace applies and each method
    /// name becomes its wire operation name. WCF rejects two operations with the same name, so any
    /// overload added here would need an explicit Name on its OperationContract.
    /// </summary>
    [ServiceContract]
    public interface ILaboralWCFService
    {
        /// <summary>
        /// Takes the user name and password as plain parameters and returns a Guid. No other
        /// operation in this contract accepts a Guid, so whatever the returned value identifies is
        /// never passed back through these signatures.
        /// </summary>
        [OperationContract]
        Guid SetCredentials(string username, string password);

        /// <summary>
        /// Takes no filter. GetUsersByCodigoEmpresa returns the same DTO type for a single company
        /// code.
        /// </summary>
        [OperationContract]
        IList<RalrolioUserListDto> GetUsers();

        /// <summary>
        /// The company code is a string here, as it is in every company and employee operation
        /// below.
        /// </summary>
        [OperationContract]
        IList<RalrolioUserListDto> GetUsersByCodigoEmpresa(string codigoEmpresa);

        //MAESTROS

        [OperationContract]
        IList<ProvinciaListDto> GetProvincias();

        /// <summary>
        /// Goes from a poblacion code to a single ProvinciaListDto.
        /// GetPoblacionsesByCodigoProvincia goes the other way, from a provincia code to a list of
        /// poblaciones.
        /// </summary>
        [OperationContract]
        ProvinciaListDto GetProvinciaByCodigoPoblacion(string codigoPoblacion);

        /// <summary>
        /// This is the unfiltered counterpart of GetPoblacionsesByCodigoProvincia, and both return
        /// PoblacionListDto.
        /// </summary>
        [OperationContract]
        IList<PoblacionListDto> GetPoblaciones();

        [OperationContract]
        IList<PoblacionListDto> GetPoblacionsesByCodigoProvincia(string codigoProvincia);

        [OperationContract]
        IList<PaisListDto> GetPaises();

        /// <summary>
        /// Returns the group list. GetCodigosCNO returns the individual codes as a separate DTO
        /// type.
        /// </summary>
        [OperationContract]
        IList<GrupoCNOListDto> GetGruposCodigosCNO();

        /// <summary>
        /// Calendars are selected by an int year. GetFestivos then needs both a calendar code and a
        /// year.
        /// </summary>
        [OperationContract]
        IList<CalendarioListDto> GetCalendarios(int anyo);

        /// <summary>
        /// Festivos are keyed by calendar code and year together, so a calendar code on its own
        /// does not select them.
        /// </summary>
        [OperationContract]
        IList<FestivoListDto> GetFestivos(string codigoCalendario, int anyo);

        [OperationContract]
        IList<TipoViaListDto> GetTiposVia();

        [OperationContract]
        IList<ContratoListDto> GetContratos();

        [OperationContract]
        IList<CodigoCNOListDto> GetCodigosCNO();

        /// <summary>
        /// Returns the same AutorizadoSistemaRedListDto type that
        /// GetFicheroAFIAltaBajaModificacionEliminacion takes as an argument, so a caller picks an
        /// entry from this list before requesting that file.
        /// </summary>
        [OperationContract]
        IList<AutorizadoSistemaRedListDto> GetAutorizadosSistemaRed();

        //CONVENIOS

        [OperationContract]
        IList<ConvenioListDto> GetConvenios();

        /// <summary>
        /// Looks up an agreement by its Seguridad Social code rather than by the plain code
        /// GetConvenioByCodigo takes. Every operation here that returns a ConvenioMaestroDto,
        /// ConvenioEmpresaDto, PagaExtraDto or CategoriaDto carries this
        /// ReferencePreservingDataContractFormat attribute.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        ConvenioMaestroDto GetConvenioByCodigoSeguridadSocial(string codigoConvenioSeguridadSocial);

        /// <summary>
        /// Returns the same ConvenioMaestroDto type as the lookup above, but keyed by a plain
        /// codigo string.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        ConvenioMaestroDto GetConvenioByCodigo(string codigo);

        //PAGAS EXTRA
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        IList<PagaExtraDto> GetPagasExtraConvenio(string codigoConvenio);

        /// <summary>
        /// Paga extra codes are strings, while the concepto salarial and categoria codes below are
        /// ints. The agreement code comes first in each single-item lookup.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        PagaExtraDto GetPagaExtraConvenio(string codigoConvenio, string codigoPagaExtra);

        //CONCEPTOS SALARIALES
        [OperationContract]
        IList<ConceptoSalarialDto> GetConceptosSalarialesConvenio(string codigoConvenio);

        /// <summary>
        /// Concepto salarial lookups take no year and carry no reference-preserving attribute,
        /// unlike the categoria lookups that follow.
        /// </summary>
        [OperationContract]
        ConceptoSalarialDto GetConceptoSalarialConvenio(string codigoConvenio, int codigoConcepto);

        //CATEGORIAS

        [OperationContract]
        [ReferencePreservingDataContractFormat]
        IList<CategoriaDto> GetCategoriasConvenio(string codigoConvenio, int anyo);

        /// <summary>
        /// Categorias depend on the year: the list and the single lookup both need anyo, and the
        /// single lookup also needs an int codigoCategoria.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        CategoriaDto GetCategoriaConvenio(string codigoConvenio, int codigoCategoria, int anyo);

        //EMPRESA
        [OperationContract]
        EmpresaLaboralListDto GetEmpresaByCodigo(string codigoEmpresa);
        
        /// <summary>
        /// This is an alternative key for the same EmpresaLaboralListDto: a NIF/CIF string instead
        /// of the company code.
        /// </summary>
        [OperationContract]
        EmpresaLaboralListDto GetEmpresaByNifCif(string nifCif);

        /// <summary>
        /// Takes no filter. GetEmpresasWithAccessByUser narrows the list by a user string.
        /// </summary>
        [OperationContract]
        IList<EmpresaLaboralListDto> GetEmpresas();

        /// <summary>
        /// Filters by a user name string, not by the Guid that SetCredentials returns.
        /// </summary>
        [OperationContract]
        IList<EmpresaLaboralListDto> GetEmpresasWithAccessByUser(string user);

        //CENTRO
        [OperationContract]
        CentroListDto GetCentro(string codigoEmpresa, string codigoCentro);


        //CONVENIO EMPRESA
        [OperationContract]
        IList<ConvenioEmpresaListDto> GetConveniosEmpresa(string codigoEmpresa, string codigoCentro);

        /// <summary>
        /// This mirrors GetConvenioByCodigoSeguridadSocial at company level: the same lookup,
        /// prefixed by codigoEmpresa and codigoCentro, returns ConvenioEmpresaDto instead of
        /// ConvenioMaestroDto. Every operation from GetConveniosEmpresa to
        /// GetCategoriaConvenioEmpresa adds those two codes in front of the agreement-level
        /// arguments.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        ConvenioEmpresaDto GetConvenioEmpresaByCodigoSeguridadSocial(string codigoEmpresa, string codigoCentro, string codigoConvenioSeguridadSocial);

        /// <summary>
        /// This is the company-level form of GetConvenioByCodigo, with the agreement code last.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        ConvenioEmpresaDto GetConvenioEmpresaByCodigo(string codigoEmpresa, string codigoCentro, string codigoConvenio);

        //PAGAS EXTRA
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        IList<PagaExtraDto> GetPagasExtraConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio);

        /// <summary>
        /// The same argument order as GetPagaExtraConvenio, after the company and centre codes.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        PagaExtraDto GetPagaExtraConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, string codigoPagaExtra);

        //CONCEPTOS SALARIALES
        [OperationContract]
        IList<ConceptoSalarialDto> GetConceptosSalarialesConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio);

        /// <summary>
        /// The concepto code stays an int here, and no year is needed, as at agreement level.
        /// </summary>
        [OperationContract]
        ConceptoSalarialDto GetConceptoSalarialConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int codigoConcepto);

        //CATEGORIAS

        [OperationContract]
        [ReferencePreservingDataContractFormat]
        IList<CategoriaDto> GetCategoriasConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int anyo);

        /// <summary>
        /// This needs five keys in order: company, centre, agreement, int categoria code and year.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        CategoriaDto GetCategoriaConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int codigoCategoria, int anyo);

        //CALENDARIOS

        [OperationContract]
        IList<CalendarioListDto> GetCalendariosEmpresa(string codigoEmpresa, string codigoCentro);

        /// <summary>
        /// Returns DatosCalendarioDto, which is a different type from the CalendarioListDto entries
        /// that GetCalendariosEmpresa lists. Unlike that list, it also needs anyo.
        /// </summary>
        [OperationContract]
        DatosCalendarioDto GetCalendarioEmpresa(string codigoEmpresa, string codigoCentro, int anyo);

        //DEPARTAMENTOS   


        [OperationContract]
        IList<DepartamentoDto> GetDepartamentos(string codigoEmpresa, string codigoCentro);


        //DOMICILIO FISCAL EMPRESA
        [OperationContract]
        DomicilioListDto GetDomicilioFiscalEmpresa(string codigoEmpresa);

        //DOMICILIO SOCIAL CENTRO
        [OperationContract]
        DomicilioListDto GetDomicilioSocialCentro(string codigoEmpresa, string codigoCentro);

        //CUENTA BANCO CENTRO
        [OperationContract]
        IList<CuentaBancoCentroListDto> GetCuentasBancariasCentro(string codigoEmpresa, string codigoCentro);

        //TARIFAS

        [OperationContract]
        IList<TarifaListDto> GetTarifas(string codigoEmpresa, string codigoCentro);


        //MAESTROS EMPRESA
        [OperationContract]
        Dictionary<TipoNivelFormativo, string> GetTiposNivelFormativo();


        /// <summary>
        /// Takes the whole DTO and no separate company code, so the DTO alone must identify the
        /// company. The operation is request-reply rather than one-way, so a failure still reaches
        /// the caller as a fault even though it returns nothing.
        /// </summary>
        [OperationContract]
        void UpdateEmpresaLaboral(EmpresaLaboralListDto empresaLaboral);

        /// <summary>
        /// This is update only: unlike the centre domicilio below, it has no SaveOrUpdate form and
        /// returns nothing.
        /// </summary>
        [OperationContract]
        void UpdateDomicilioFiscalEmpresa(string codigoEmpresa, DomicilioListDto domicilio);

        /// <summary>
        /// Like every SaveOrUpdate operation here, it returns a DTO of the type it receives, which
        /// lets the caller read back the stored record.
        /// </summary>
        [OperationContract]
        DomicilioListDto SaveOrUpdateDomicilioSocialCentro(string codigoEmpresa, string codigoCentro, DomicilioListDto domicilio);

        /// <summary>
        /// Keyed by company and centre. The department itself travels inside the DTO.
        /// </summary>
        [OperationContract]
        DepartamentoDto SaveOrUpdateDepartamento(string codigoEmpresa, string codigoCentro, DepartamentoDto departamento);

        /// <summary>
        /// Centre bank accounts follow the same SaveOrUpdate shape as departments.
        /// </summary>
        [OperationContract]
        CuentaBancoCentroListDto SaveOrUpdateCuentaBancoCentro(string codigoEmpresa, string codigoCentro, CuentaBancoCentroListDto cuentaBanco);

        //TRABAJADORES

        //TRABAJADOR
        [OperationContract]
        TrabajadorListDto GetTrabajadorByCodigo(string codigoEmpresa, string codigoTrabajador, int? numeroFicha);

        /// <summary>
        /// Finds an employee by NIF alone, with no company code, whereas GetTrabajadorByCodigo
        /// needs the company code, the employee code and an optional ficha number.
        /// </summary>
        [OperationContract]
        TrabajadorListDto GetTrabajadorByNif(string nif);

        /// <summary>
        /// Returns a plain int rather than a DTO, keyed by company code and NIF.
        /// </summary>
        [OperationContract]
        int GetTrabajadorId(string codigoEmpresa, string nif);

        //FICHAS
        [OperationContract]
        IList<FichaListDto> GetFichasTrabajador(string codigoEmpresa, string codigoTrabajador);

        /// <summary>
        /// Selects a ficha by a fechaInicio–fechaFin range rather than by number.
        /// </summary>
        [OperationContract]
        FichaListDto GetFichaDelPeriodo(string codigoEmpresa, string codigoTrabajador, DateTime fechaInicio, DateTime fechaFin);

        /// <summary>
        /// Takes no ficha number, because it returns the latest ficha.
        /// </summary>
        [OperationContract]
        FichaListDto GetUltimaFichaTrabajador(string codigoEmpresa, string codigoTrabajador);

        /// <summary>
        /// Here numeroFicha is a required int, whereas most employee operations take int?.
        /// </summary>
        [OperationContract]
        FichaListDto GetFichaTrabajador(string codigoEmpresa, string codigoTrabajador, int numeroFicha);

        /// <summary>
        /// Takes no filter. GetTrabajadoresByCodigoEmpresa narrows the list to one company.
        /// </summary>
        [OperationContract]
        IList<TrabajadorListDto> GetTrabajadores();

        [OperationContract]
        IList<TrabajadorListDto> GetTrabajadoresByCodigoEmpresa(string codigoEmpresa);

        //CONCEPTOS SALARIALES
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        IList<ConceptoSalarialTrabajadorDto> GetConceptosSalarialesTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha);

        /// <summary>
        /// This is the single-concept lookup. The concept code is an int, and numeroFicha is
        /// nullable and comes last, as in the list form.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        ConceptoSalarialTrabajadorDto GetConceptoSalarialesTrabajador(string codigoEmpresa, string codigoTrabajador,int codigoConceptoSalarial, int? numeroFicha);


        //VARIACIONES
        [OperationContract]
        IList<VariacionBaseDto> GetVariacionesTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha);

        /// <summary>
        /// This is the date-range form of GetVariacionesTrabajador. It takes no ficha number and
        /// returns the same VariacionBaseDto list.
        /// </summary>
        [OperationContract]
        IList<VariacionBaseDto> GetVariacionesTrabajadorByPeriodo(string codigoEmpresa, string codigoTrabajador, DateTime fechaInicio, DateTime fechaFin);




        //CUENTA BANCO TRABAJADOR
        [OperationContract]
        IList<CuentaBancoTrabajadorListDto> GetCuentasBancariasTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha);

        /// <summary>
        /// Takes the account DTO plus an optional ficha number and returns the stored DTO.
        /// </summary>
        [OperationContract]
        CuentaBancoTrabajadorListDto SaveOrUpdateCuentaBancoTrabajador(string codigoEmpresa, string codigoTrabajador, CuentaBancoTrabajadorListDto cuenta, int? numeroFicha);

        /// <summary>
        /// Removal receives the full account DTO but no numeroFicha, unlike the Get and
        /// SaveOrUpdate operations beside it.
        /// </summary>
        [OperationContract]
        void RemoveCuentaBancoTrabajador(string codigoEmpresa, string codigoTrabajador, CuentaBancoTrabajadorListDto cuenta);

        //DEPARTAMENTO TRABAJADOR
        [OperationContract]
        IList<DepartamentoAsociadoDto> GetDepartamentosTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha);

        /// <summary>
        /// Mirrors SaveOrUpdateCuentaBancoTrabajador for department links.
        /// </summary>
        [OperationContract]
        DepartamentoAsociadoDto SaveOrUpdateDepartamentoTrabajador(string codigoEmpresa, string codigoTrabajador, DepartamentoAsociadoDto departamento, int? numeroFicha);

        /// <summary>
        /// As with account removal, no numeroFicha is passed.
        /// </summary>
        [OperationContract]
        void RemoveDepartamentoTrabajador(string codigoEmpresa, string codigoTrabajador, DepartamentoAsociadoDto departamento);


        //ONLY UPDATE

        //HORAS JORNADA LABORAL

        [OperationContract]
        void ModifyHorasJornadaLaboral(string codigoEmpresa, string codigoTrabajador, DiaSemanaEnum diaSemana, decimal horas, int? numeroFicha);

        //TIPO DIA PRESENCIA JORNADA LABORAL

        [OperationContract]
        void ModifyTipoDiaPresenciaJornadaLaboral(string codigoEmpresa, string codigoTrabajador, DiaSemanaEnum diaSemana, TipoDiaPresencia tipoDia, int? numeroFicha);


        //COEFICIENTE TIEMPO PARCIAL

        [OperationContract]
        void ModifyCoeficienteTiempoParcial(string codigoEmpresa, string codigoTrabajador, decimal? coeficiente, int? numeroFicha);

        /// <summary>
        /// Changes only the importe of a concept, identified by its int code.
        /// AnyadirConceptoSalarialTrabajador adds a concept, and RemoveConceptoSalarialTrabajador
        /// drops one by the same code.
        /// </summary>
        [OperationContract]
        void ModifyImporteConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, decimal importe, int? numeroFicha);

        /// <summary>
        /// Needs a ClaveCalculoConceptoSalarial as well as the amount, which the Modify operation
        /// does not take.
        /// </summary>
        [OperationContract]
        void AnyadirConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, ClaveCalculoConceptoSalarial claveCalculoConceptoSalarial, decimal importe, int? numeroFicha);

        /// <summary>
        /// The concept code and optional ficha number are enough to remove a concept.
        /// </summary>
        [OperationContract]
        void RemoveConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, int? numeroFicha);

        /// <summary>
        /// This is the DTO-based alternative to the three loose-field operations above.
        /// </summary>
        [OperationContract]
        ConceptoSalarialTrabajadorDto SaveOrUpdateConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, ConceptoSalarialTrabajadorDto concepto, int? numeroFicha);


        //VARIACIONES CONCEPTO SALARIAL

        [OperationContract]
        void AnyadirVariacionConceptoSalarial(string codigoEmpresa, string codigoTrabajador, DateTime periodo, int codigoConceptoSalarial, ClaveCalculoConceptoSalarial claveCalculoConceptoSalarial, decimal? importe, decimal? unidades, int? numeroFicha);


        /// <summary>
        /// Identifies the variation by periodo plus concept code, the same two values
        /// AnyadirVariacionConceptoSalarial takes. In that operation, importe and unidades are both
        /// nullable.
        /// </summary>
        [OperationContract]
        void RemoveVariacionConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodo, int codigoConceptoSalarial, int? numeroFicha);

        /// <summary>
        /// This is the DTO form and returns the stored variation.
        /// </summary>
        [OperationContract]
        VariacionConceptoSalarialTrabajadorDto SaveOrUpdateVariacionConceptoSalarial(string codigoEmpresa, string codigoTrabajador, VariacionConceptoSalarialTrabajadorDto variacionConceptoSalarial, int? numeroFicha);

        //VARIACION DIA HORA

        [OperationContract]
        void AnyadirVariacionDiaHora(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoDiaYHoraEnum tipo, IList<DiaVariacionDto> dias, int? numeroFicha);

        /// <summary>
        /// Identifies a dia-hora variation by periodo and TipoDiaYHoraEnum, so the DiaVariacionDto
        /// list passed when adding it is not needed to remove it.
        /// </summary>
        [OperationContract]
        void RemoveVariacionConceptoDiaHora(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoDiaYHoraEnum tipo, int? numeroFicha);

        /// <summary>
        /// This is the DTO form of the dia-hora variation.
        /// </summary>
        [OperationContract]
        VariacionDiaYHoraDto SaveOrUpdateVariacionDiaHora(string codigoEmpresa, string codigoTrabajador, VariacionDiaYHoraDto variacionDiaHora, int? numeroFicha);


        //VARIACION IT

        [OperationContract]
        void AnyadirVariacionIT(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoSituacionPeriodoEnum tipo, DateTime fechaBaja, DateTime? fechaAlta, bool recaida, int? numeroFicha);

        /// <summary>
        /// An IT variation is identified by periodo, tipo and fechaBaja together, so fechaAlta and
        /// recaida are not needed to remove it. In AnyadirVariacionIT, fechaAlta is nullable, so a
        /// record can be added without one.
        /// </summary>
        [OperationContract]
        void RemoveVariacionIT(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoSituacionPeriodoEnum tipo, DateTime fechaBaja, int? numeroFicha);

        /// <summary>
        /// This is the DTO form and returns the stored IT variation.
        /// </summary>
        [OperationContract]
        VariacionPeriodoITDto SaveOrUpdateVariacionIT(string codigoEmpresa, string codigoTrabajador, VariacionPeriodoITDto variacionPeriodoIT, int? numeroFicha);
        //TRABAJADOR

        [OperationContract]
        TrabajadorListDto SaveOrUpdateTrabajador(TrabajadorListDto trabajador, DatosIRPFListDto datosIRPF, DatosIdentificacionListDto datosIdentificacion, DatosContratoListDto datosContrato, DatosConceptosSalarialesTrabajadorListDto datosConceptosSalarialesTrabajador, IList<PagaExtraTrabajadorListDto> pagasExtraListDto, FormasPagoListDto formasPago);

        /// <summary>
        /// Takes one date for the previous ficha and one for the new ficha, plus a
        /// RazonDuplicacionEnum, and returns the employee DTO rather than a FichaListDto.
        /// </summary>
        [OperationContract]
        TrabajadorListDto CloneFicha(string codigoEmpresa, string codigoTrabajador, DateTime fechaBajaFichaAnterior, DateTime fechaAltaNuevaFicha, RazonDuplicacionEnum motivoDuplicacion);

        /// <summary>
        /// Every condition argument here is nullable. The coefficient is an int here, whereas
        /// ModifyCoeficienteTiempoParcial takes a decimal?. Unlike CloneFicha, this operation takes
        /// no date for the previous ficha.
        /// </summary>
        [OperationContract]
        TrabajadorListDto CloneFichaByCambioCondicionesContratacion(string codigoEmpresa, string codigoTrabajador, DateTime fechaAltaNuevaFicha, int? codigoCategoria, int? codigoContrato, int? tarifa, int? coeficienteParcialidad);

        /// <summary>
        /// Takes no ficha number, only the company and employee codes.
        /// </summary>
        [OperationContract]
        void DeleteUltimaFicha(string codigoEmpresa, string codigoTrabajador);

        /// <summary>
        /// The same two keys as DeleteUltimaFicha, but for the whole employee.
        /// </summary>
        [OperationContract]
        void DeleteTrabajador(string codigoEmpresa, string codigoTrabajador);

        //DOCUMENTOS        
        [OperationContract]
        DocumentoDto GetFicheroContratoOrLLamamientoFijoDiscontinuo(string codigoEmpresa, string codigoTrabajador, TipoComunicacionContratoEnum tipoComunicacion, bool indicadorIncorporacionActividadFijoDiscontinuo, int? numeroFicha);

        /// <summary>
        /// Returns a single DocumentoDto for the employee and the optional ficha.
        /// </summary>
        [OperationContract]
        DocumentoDto GetFicheroCertificadoEmpresaDesempleo(string codigoEmpresa, string codigoTrabajador, int? numeroFicha);

        /// <summary>
        /// Needs an entry from GetAutorizadosSistemaRed and a TipoMovimientoAFIEnum.
        /// </summary>
        [OperationContract]
        DocumentoDto GetFicheroAFIAltaBajaModificacionEliminacion(string codigoEmpresa, string codigoTrabajador, TipoMovimientoAFIEnum tipoMovAfi, AutorizadoSistemaRedListDto autorizadoSistemaRed, int? numeroFicha);


        //CALCULOS


        [OperationContract]
        IList<DocumentoDto> CalculateNominasDelMes(string codigoEmpresa, DateTime periodo);

        /// <summary>
        /// This is the date-range form of CalculateNominasDelMes. Every Calculate operation returns
        /// a list of DocumentoDto, so one call can produce several documents.
        /// </summary>
        [OperationContract]
        IList<DocumentoDto> CalculateNominas(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin);

        //NOMINA TRABAJADOR

        [OperationContract]
        IList<DocumentoDto> CalculateNominaByCodigoTrabajadorDelMes(string codigoEmpresa, string codigoTrabajador, DateTime periodo);

        /// <summary>
        /// This is the per-employee date-range form, with the employee code added after the company
        /// code.
        /// </summary>
        [OperationContract]
        IList<DocumentoDto> CalculateNominaByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin);

        //PAGA EXTRA

        [OperationContract]
        IList<DocumentoDto> CalculatePagasExtraDelMes(string codigoEmpresa, DateTime periodo, int numDiasAntesCobro);

        /// <summary>
        /// numDiasAntesCobro appears only on the paga extra calculations, never on the nomina ones.
        /// </summary>
        [OperationContract]
        IList<DocumentoDto> CalculatePagasExtra(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin, int numDiasAntesCobro);

        //PAGA EXTRA TRABAJADOR

        [OperationContract]
        IList<DocumentoDto> CalculatePagaExtraByCodigoTrabajadorDelMes(string codigoEmpresa, string codigoTrabajador, DateTime periodo, int numDiasAntesCobro);

        /// <summary>
        /// Combines the employee filter, the date range and numDiasAntesCobro.
        /// </summary>
        [OperationContract]
        IList<DocumentoDto> CalculatePagaExtraByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin, int numDiasAntesCobro);

        //PDF NOMINAS 


        [OperationContract]
        IList<DocumentoDto> GetNominasDelMes(string codigoEmpresa, DateTime periodo);

        /// <summary>
        /// The Get forms share the DelMes/range split with the Calculate forms, but they are
        /// separate operations.
        /// </summary>
        [OperationContract]
        IList<DocumentoDto> GetNominas(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin);


        //PDF NOMINA TRABAJADOR

        [OperationContract]
        IList<DocumentoDto> GetNominaDelMes(string codigoEmpresa, string codigoTrabajador, DateTime periodo);

        /// <summary>
        /// This is the per-employee date-range retrieval.
        /// </summary>
        [OperationContract]
        IList<DocumentoDto> GetNomina(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin);



        //LISTADOS


        [OperationContract]
        DocumentoDto GetListadoResumenNomina(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);

        /// <summary>
        /// Has the same five parameters, in the same order, as GetListadoResumenNomina. Here
        /// periodo comes before codigoEmpresa, the reverse of most operations, and three flags
        /// choose whether nomina, paga extra and finiquito are included.
        /// </summary>
        [OperationContract]
        DocumentoDto GetListadoDetalleNomina(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);

        /// <summary>
        /// The same parameter shape as the other listings, returning one document.
        /// </summary>
        [OperationContract]
        DocumentoDto GetListadoGastosDepartamentos(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);

        /// <summary>
        /// The same parameter shape again.
        /// </summary>
        [OperationContract]
        DocumentoDto GetListadoCuadroConceptosSalariales(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);



        //LISTADO MODELO 111

        [OperationContract]
        DocumentoDto GetListadoModelo111(string codigoEmpresa, int ejercicio, TipoPeriodoEnum periodo);

        /// <summary>
        /// Covers one employee for an int ejercicio and takes no TipoPeriodoEnum, unlike the Modelo
        /// 111 and retenciones listings.
        /// </summary>
        [OperationContract]
        DocumentoDto GetCertificadoRetencionTrabajador(string codigoEmpresa, string codigoTrabajador, int ejercicio);

        /// <summary>
        /// Here periodo is a TipoPeriodoEnum within the int ejercicio, not a DateTime as in the
        /// nomina operations.
        /// </summary>
        [OperationContract]
        DocumentoDto GetListadoRetenciones(string codigoEmpresa, int ejercicio, TipoPeriodoEnum periodo);


        //REMESA

        [OperationContract]
        IList<DocumentoDto> GetFicheroRemesa(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);

        /// <summary>
        /// Deletes by an int remesaId, which no other operation here takes as a parameter or
        /// returns as its type.
        /// </summary>
        [OperationContract]
        void RemoveRemesa(int remesaId);

        //FIE

        [OperationContract]
        IList<DocumentoDto> ProcesarFicherosFIE(DateTime periodo, IList<string> codigosEmpresas, bool forzarProceso = false);


        //TRASPASO

        [OperationContract]
        IList<TipoPlantillaTrasapasoEnum> GetTiposPlantillaTraspaso();

        /// <summary>
        /// Takes one of the values GetTiposPlantillaTraspaso lists and returns the template as a
        /// DocumentoDto.
        /// </summary>
        [OperationContract]
        DocumentoDto GetPlantillaTraspaso(TipoPlantillaTrasapasoEnum tipoPlantilla);

        /// <summary>
        /// The file arrives as a raw byte array with its extension string, and the enum names the
        /// template it fills. Because it returns nothing, errors reach the caller only as faults.
        /// </summary>
        [OperationContract]
        void ImportPlantillaTraspaso(byte[] data, string extension, TipoPlantillaTrasapasoEnum plantilla);


        //VARIACIONES
        [OperationContract]
        IList<PlantillaVariacionListDto> GetTiposPlantillasVariacion();

        /// <summary>
        /// Variation templates are chosen by a string code rather than an enum, and they also need
        /// the company code and periodo.
        /// </summary>
        [OperationContract]
        DocumentoDto GetPlantillaVariacion(string codigoPlantillaVariacion, string codigoEmpresa, DateTime periodo);

        /// <summary>
        /// Unlike ImportPlantillaTraspaso, this import returns a ResultadoCalculoDto and takes no
        /// company code or period, only the template code with the bytes and extension.
        /// </summary>
        [OperationContract]
        ResultadoCalculoDto ImportPlantillaVariacion(byte[] data, string extension, string codigoPlantillaVariacion);
    }
}
