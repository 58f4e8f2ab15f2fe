/*
 * Declares part of LaboralService: delegates that turn domain entities into list DTOs, arrays of
 * expressions that each pick a related member of an entity, two repository factories, and private
 * properties that fetch application services from the Unity container. The delegate and expression
 * fields have no initializer here, so they hold null until something assigns them. The repository
 * factories are public settable properties, so they can be set from outside the class. Every
 * service property calls Resolve on ContainerBootstrapper.Container on each read, so the container
 * must be configured before any of them is touched.
 */
namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    using System;
    using System.Linq.Expressions;
    using Unity;
    using Ralrolio.Core.Domain;
    using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
    using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Listados;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Procesos;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Trabajadores;
    using System.Collections.Generic;
    using Ralrolio.Core.Infraestructure.CrossCutting.Scope;
    using System.ServiceModel;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Siltra.LecturaFicheros;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Siltra;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Remesas;
    using Ralrolio.Evolution.Laboral.WCF.Services.Interface;
    using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
    using Ralrolio.Evolution.Domain.Entities.Maestros;
    using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
    using Ralrolio.Evolution.Domain.Entities.Authentication;
    using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
    using Ralrolio.Evolution.Domain.Entities.Empresas;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;
    using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
    using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
    using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
    using Ralrolio.Evolution.Domain.Entities.Bancos;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Traspaso;
    using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
    using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
    using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
    using Ralrolio.Evolution.Laboral.Application.Binders.Interfaces;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Contratos;
    using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Certificados;

    public partial class LaboralService : ILaboralService, IDbContextScoped, ITransientDependency
    {
        #region RalrolioUser

        /// <summary>
        /// Converts one RalrolioUser into its list DTO; being a plain private field with no
        /// initializer, calling it while still null throws NullReferenceException.
        /// </summary>
        Func<RalrolioUser, RalrolioUserListDto> FuncRalrolioUser;

        #endregion

        #region Provincia

        Func<Provincia, ProvinciaListDto> FuncProvincia;

        /// <summary>
        /// Each element is a lambda selecting one member of Provincia, boxed to object; as
        /// expression trees rather than compiled delegates, a consumer can inspect which member
        /// each one names instead of only running it.
        /// </summary>
        Expression<Func<Provincia, object>>[] RelationsProvincia;

        #endregion

        #region Poblacion

        Func<Poblacion, PoblacionListDto> FuncPoblacion;

        /// <summary>
        /// Same shape as RelationsProvincia but over Poblacion, so the two arrays cannot be swapped
        /// even though both are typed on object results.
        /// </summary>
        Expression<Func<Poblacion, object>>[] RelationsPoblacion;

        #endregion

        #region Pais

        Func<Pais, PaisListDto> FuncPais;

        #endregion

        #region Grupo CNO

        Func<GrupoCNO, GrupoCNOListDto> FuncGrupoCNOListDto;

        #endregion

        #region Convenios

        /// <summary>
        /// Four independent entity-to-DTO mappers grouped here; each one converts a single entity
        /// and knows nothing about the others.
        /// </summary>
        Func<Calendario, CalendarioListDto> FuncCalendarioListDto;
        Func<Festivo, FestivoListDto> FuncFestivoListDto;
        Func<TipoVia, TipoViaListDto> FuncTipoViaListDto;
        Func<Contrato, ContratoListDto> FuncContratoListDto;

        Func<Convenio, ConvenioListDto> FuncConvenioListDto;

        /// <summary>
        /// Typed on ConvenioMaestro, a different entity from the Convenio that FuncConvenioListDto
        /// maps, so these expressions cannot be applied to Convenio instances.
        /// </summary>
        Expression<Func<ConvenioMaestro, object>>[] RelationsConvenio;

        #endregion

        #region Empresa

        Func<EmpresaLaboral, EmpresaLaboralListDto> FuncEmpresa;

        Expression<Func<EmpresaLaboral, object>>[] RelationsEmpresa;

        /// <summary>
        /// Maps a CuentaBanco to a centre-oriented list DTO, which is a different shape from any
        /// other DTO in this class.
        /// </summary>
        Func<CuentaBanco, CuentaBancoCentroListDto> FuncCuentaBancoCentroListDto;

        #endregion

        #region Trabajador

        Func<Trabajador, TrabajadorListDto> FuncTrabajador;

        /// <summary>
        /// First of three separate member-selection arrays over Trabajador; keeping them apart lets
        /// a caller pick which set of related members to name for a given query.
        /// </summary>
        Expression<Func<Trabajador, object>>[] RelationsTrabajador;

        Expression<Func<Trabajador, object>>[] RelationsCuentaBancoTrabajador;

        Expression<Func<Trabajador, object>>[] RelationsDepartamentoTrabajador;

        /// <summary>
        /// Unlike the other mappers, this one turns one Trabajador into a list, so a single worker
        /// can yield zero, one or many FichaListDto rows.
        /// </summary>
        Func<Trabajador, IList<FichaListDto>> FuncFicha;

        /// <summary>
        /// Pairs with FuncFicha by entity type; both work on Trabajador.
        /// </summary>
        Expression<Func<Trabajador, object>>[] RelationsFicha;

        #endregion

        #region Plantilla variación masiva

        /// <summary>
        /// Converts one bulk-variation template into its list DTO; null until assigned, like the
        /// other mapper fields.
        /// </summary>
        Func<PlantillaVariacionMasiva, PlantillaVariacionListDto> FuncPlantillaVariacion;

        #endregion

        #region RepositoryFactory


        /// <summary>
        /// Public get and set with no backing logic, so whatever assigns it last wins, and it stays
        /// null if nothing does.
        /// </summary>
        public IRepositoryFactory RepositoryFactory { get; set; }
        /// <summary>
        /// Variant of the factory whose type parameter fixes the entity identifier type to string,
        /// for entities keyed by text instead of the default id type.
        /// </summary>
        public IRepositoryFactoryWithTypeId<string> RepositoryFactoryString { get; set; }

        #endregion

        #region Services

        /// <summary>
        /// Each service property resolves afresh on every read and keeps no reference, so two reads
        /// in one method may or may not return the same instance depending on how the container
        /// registered the interface; Resolve throws if the interface is not registered.
        /// </summary>
        private INominasService NominasService
        {
            get { return ContainerBootstrapper.Container.Resolve<INominasService>(); }
        }

        private IListadoService ListadoService
        {
            get { return ContainerBootstrapper.Container.Resolve<IListadoService>(); }
        }

        private ITrabajadorService TrabajadorService
        {
            get { return ContainerBootstrapper.Container.Resolve<ITrabajadorService>(); }
        }

        /// <summary>
        /// Returned as ILecturaFicheroINSSEmpresaService although the property name omits Empresa;
        /// the type, not the name, decides what is resolved.
        /// </summary>
        private ILecturaFicheroINSSEmpresaService LecturaFicheroINSSService
        {
            get { return ContainerBootstrapper.Container.Resolve<ILecturaFicheroINSSEmpresaService>(); }
        }

        private ILecturaRespuestasFicheroBasesService LecturaRespuestasFicheroBasesService
        {
            get { return ContainerBootstrapper.Container.Resolve<ILecturaRespuestasFicheroBasesService>(); }
        }

        private IRemesaService RemesaService
        {
            get { return ContainerBootstrapper.Container.Resolve<IRemesaService>(); }
        }

        private IDeclaracionService DeclaracionService
        {
            get { return ContainerBootstrapper.Container.Resolve<IDeclaracionService>(); }
        }

        private IAcumuladoIRPFService AcumuladoIRPFService
        {
            get { return ContainerBootstrapper.Container.Resolve<IAcumuladoIRPFService>(); }
        }

        private IConvenioService ConvenioService
        {
            get { return ContainerBootstrapper.Container.Resolve<IConvenioService>(); }
        }

        private IEmpresaLaboralService EmpresaLaboralService
        {
            get { return ContainerBootstrapper.Container.Resolve<IEmpresaLaboralService>(); }
        }

        private IImportEmpresaLaboralService ImportLaboralService
        {
            get { return ContainerBootstrapper.Container.Resolve<IImportEmpresaLaboralService>(); }
        }

        private IPlantillaVariacionService PlantillaVariacionService
        {
            get { return ContainerBootstrapper.Container.Resolve<IPlantillaVariacionService>(); }
        }

        /// <summary>
        /// Resolves a binder interface rather than a service, through the same container path as
        /// the services above.
        /// </summary>
        private IVariacionesBinder VariacionesBinder
        {
            get { return ContainerBootstrapper.Container.Resolve<IVariacionesBinder>(); }
        }

        private IContratoTrabajoService ContratoTrabajoService
        {
            get { return ContainerBootstrapper.Container.Resolve<IContratoTrabajoService>(); }
        }

        private ICertificadoEmpresaService CertificadoEmpresaService
        {
            get { return ContainerBootstrapper.Container.Resolve<ICertificadoEmpresaService>(); }
        }

        private IMovimientoAfiliacionService MovimientoAfiliacionService
        {
            get { return ContainerBootstrapper.Container.Resolve<IMovimientoAfiliacionService>(); }
        }

        /// <summary>
        /// Lower-case property names from here on follow the same resolve-on-read pattern; only the
        /// casing differs from the properties above.
        /// </summary>
        private IRalrolioUserService ralrolioUserService
        {
            get { return ContainerBootstrapper.Container.Resolve<IRalrolioUserService>(); }
        }

        private IProvinciaService provinciaService
        {
            get { return ContainerBootstrapper.Container.Resolve<IProvinciaService>(); }
        }

        private IPoblacionService poblacionService
        {
            get { return ContainerBootstrapper.Container.Resolve<IPoblacionService>(); }
        }

        private IPaisService paisService
        {
            get { return ContainerBootstrapper.Container.Resolve<IPaisService>(); }
        }

        private IGrupoCNOService grupoCNOService
        {
            get { return ContainerBootstrapper.Container.Resolve<IGrupoCNOService>(); }
        }

        private ICalendarioService calendarioService
        {
            get { return ContainerBootstrapper.Container.Resolve<ICalendarioService>(); }
        }

        private IFestivoService festivoService
        {
            get { return ContainerBootstrapper.Container.Resolve<IFestivoService>(); }
        }

        private ITipoViaService tipoViaService
        {
            get { return ContainerBootstrapper.Container.Resolve<ITipoViaService>(); }
        }

        private IContratoService contratoService
        {
            get { return ContainerBootstrapper.Container.Resolve<IContratoService>(); }
        }

        /// <summary>
        /// Resolves ICuentaBancoService, which is separate from the CuentaBanco mapper field
        /// FuncCuentaBancoCentroListDto; resolving one does not set the other.
        /// </summary>
        private ICuentaBancoService cuentaBancoService
        {
            get { return ContainerBootstrapper.Container.Resolve<ICuentaBancoService>(); }
        }

        private IDepartamentoService departamentoService
        {
            get { return ContainerBootstrapper.Container.Resolve<IDepartamentoService>(); }
        }

        private IIncidenciaTrabajadorService incidenciaTrabajadorService
        {
            get { return ContainerBootstrapper.Container.Resolve<IIncidenciaTrabajadorService>(); }
        }

        private IProcesoLiquidacionService procesoLiquidacionService
        {
            get { return ContainerBootstrapper.Container.Resolve<IProcesoLiquidacionService>(); }
        }

        /// <summary>
        /// Last service property; like the rest it is private, so only members of this class can
        /// reach the resolved service.
        /// </summary>
        private IPermisoVariacionTemporalService permisoVariacionTemporalService
        {
            get { return ContainerBootstrapper.Container.Resolve<IPermisoVariacionTemporalService>(); }
        }

        #endregion
    }
}
