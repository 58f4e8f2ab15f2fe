using System;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Evolution.Laboral.WCF.Services.Interface;
using Unity;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

/// <summary>
/// Starts the application once, as Global.Application_Start does in the host, and hands the
/// service that the container builds.
/// </summary>
public class ServiceFixture
{
    private static readonly object Started = Start();

    private static object Start()
    {
        new TestApplication().Start();
        return new object();
    }

    public ILaboralService Service => ContainerBootstrapper.Container.Resolve<ILaboralService>();

    public ILaboralWCFService WcfService => (ILaboralWCFService)Service;

    internal class TestApplication : Global
    {
        public void Start() => Application_Start(this, EventArgs.Empty);
    }
}

[CollectionDefinition("Service")]
public class ServiceCollection : ICollectionFixture<ServiceFixture>
{
}
