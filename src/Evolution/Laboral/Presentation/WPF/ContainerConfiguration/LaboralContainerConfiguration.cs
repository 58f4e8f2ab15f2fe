/*
 * Maps each service interface of the module to its implementation in the shared Unity container,
 * every one with a transient lifetime. The container comes from the static
 * ContainerBootstrapper.Container, so these mappings serve every later Resolve against it.
 * Configure has to run before anything resolves these interfaces, because Unity cannot build an
 * interface that has no mapping.
 */
using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Evolution.Laboral.Application.Binders.Implementation;
using Ralrolio.Evolution.Laboral.Application.Binders.Interfaces;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Empresas;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Nominas;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Procesos;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Trabajadores;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Procesos;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Trabajadores;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Listados;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Remesas;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Siltra;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Listados;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Remesas;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Siltra;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Traspaso;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Traspaso;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Certificados;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Contratos;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Certificados;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Contratos;
using Unity;
using Unity.Lifetime;

namespace Ralrolio.Evolution.Laboral.Presentation.WPF.ContainerConfiguration;

/// <summary>
/// Registers the application services of the labour module.
/// </summary>
public class LaboralContainerConfiguration : IContainerConfiguration
{
    /// <summary>
    /// Constant 2, reported through IContainerConfiguration; nothing in this class reads it.
    /// </summary>
    public int Order => 2;

    /// <summary>
    /// Each RegisterType call maps one interface to one class with no name, so in Unity a later
    /// unnamed registration of the same interface replaces this one, and this one replaces any made
    /// before it.
    /// </summary>
    public void Configure(bool useRemoteServices)
    {
        // Taken from the static bootstrapper rather than created here, so the registrations land
        // in the same container that LaboralServiceHostFactory resolves from.
        var container = ContainerBootstrapper.Container;
        // TransientLifetimeManager builds a new instance on every Resolve and every injection, so
        // no instance is shared between consumers and none carries state from one resolution to
        // the next.
        container.RegisterType<IConvenioService, ConvenioService>(new TransientLifetimeManager());
        container.RegisterType<IRalrolioUserService, RalrolioUserService>(new TransientLifetimeManager());
        container.RegisterType<IProvinciaService, ProvinciaService>(new TransientLifetimeManager());
        container.RegisterType<IPoblacionService, PoblacionService>(new TransientLifetimeManager());
        container.RegisterType<IPaisService, PaisService>(new TransientLifetimeManager());
        container.RegisterType<IGrupoCNOService, GrupoCNOService>(new TransientLifetimeManager());
        container.RegisterType<ICalendarioService, CalendarioService>(new TransientLifetimeManager());
        container.RegisterType<IFestivoService, FestivoService>(new TransientLifetimeManager());
        container.RegisterType<ITipoViaService, TipoViaService>(new TransientLifetimeManager());
        container.RegisterType<IContratoService, ContratoService>(new TransientLifetimeManager());
        container.RegisterType<IEmpresaLaboralService, EmpresaLaboralService>(new TransientLifetimeManager());
        container.RegisterType<ICuentaBancoService, CuentaBancoService>(new TransientLifetimeManager());
        container.RegisterType<IDepartamentoService, DepartamentoService>(new TransientLifetimeManager());
        container.RegisterType<ITrabajadorService, TrabajadorService>(new TransientLifetimeManager());
        container.RegisterType<IIncidenciaTrabajadorService, IncidenciaTrabajadorService>(new TransientLifetimeManager());
        container.RegisterType<IPermisoVariacionTemporalService, PermisoVariacionTemporalService>(new TransientLifetimeManager());
        container.RegisterType<IProcesoLiquidacionService, ProcesoLiquidacionService>(new TransientLifetimeManager());
        // The one binder registered here; like the services it is transient, so each consumer
        // receives its own instance.
        container.RegisterType<IVariacionesBinder, VariacionesBinder>(new TransientLifetimeManager());
        container.RegisterType<INominasService, NominasService>(new TransientLifetimeManager());
        container.RegisterType<IListadoService, ListadoService>(new TransientLifetimeManager());
        container.RegisterType<IDeclaracionService, DeclaracionService>(new TransientLifetimeManager());
        container.RegisterType<IRemesaService, RemesaService>(new TransientLifetimeManager());
        container.RegisterType<IAcumuladoIRPFService, AcumuladoIRPFService>(new TransientLifetimeManager());
        container.RegisterType<IImportEmpresaLaboralService, ImportEmpresaLaboralService>(new TransientLifetimeManager());
        container.RegisterType<IPlantillaVariacionService, PlantillaVariacionService>(new TransientLifetimeManager());
        container.RegisterType<IContratoTrabajoService, ContratoTrabajoService>(new TransientLifetimeManager());
        container.RegisterType<ICertificadoEmpresaService, CertificadoEmpresaService>(new TransientLifetimeManager());
        container.RegisterType<IMovimientoAfiliacionService, MovimientoAfiliacionService>(new TransientLifetimeManager());
    }
}
