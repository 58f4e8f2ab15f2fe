using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Empresas;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Procesos;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Trabajadores;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Procesos;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Trabajadores;
using Unity;
using Unity.Lifetime;

namespace Ralrolio.Evolution.Laboral.Presentation.WPF.ContainerConfiguration;

/// <summary>
/// Registers the application services of the labour module.
/// </summary>
public class LaboralContainerConfiguration : IContainerConfiguration
{
    public int Order => 2;

    public void Configure(bool useRemoteServices)
    {
        var container = ContainerBootstrapper.Container;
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
    }
}
