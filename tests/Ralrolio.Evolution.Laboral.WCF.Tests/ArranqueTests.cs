/*
 * Checks the application start in two ways. The first test checks that the start in the shared
 * service fixture completed every configuration step. The second test checks that a start in an
 * application folder without its data file fails with FileNotFoundException instead of carrying
 * on.
 */
using System;
using System.IO;
using GemBox.Spreadsheet;
using Ralrolio.Evolution.Application.Helpers;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

[Collection("Service")]
public class ArranqueTests
{
    public ArranqueTests(ServiceFixture fixture)
    {
    }

    [Fact]
    public void Application_start_runs_every_step_of_LoadConfigurations()
    {
        // A failing step would stop the start before the steps after it, the sessions list last.
        Assert.NotNull(SessionsInformation.Sessions);
        // Passes only if the start handed this exact license text to GemBox.
        Assert.Equal("YOUR-GEMBOX-LICENSE-KEY", SpreadsheetInfo.LicenseKey);
    }

    [Fact]
    public void A_failing_step_stops_the_start_instead_of_leaving_it_half_done()
    {
        // An application folder without App_Data/Datos.json, started in a domain of its own.
        string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(root);
        // Copying only the test binaries gives the new domain the same code to load but no
        // App_Data folder.
        foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            File.Copy(dll, Path.Combine(root, Path.GetFileName(dll)));
        // Reusing the current configuration file leaves the missing data file as the only
        // difference from a normal start.
        var setup = new AppDomainSetup { ApplicationBase = root, ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
        AppDomain domain = AppDomain.CreateDomain("SinDatos", null, setup);
        try
        {
            // Inicio is a MarshalByRefObject, so Start runs inside the new domain and its
            // exception comes back across the proxy.
            var inicio = (Inicio)domain.CreateInstanceAndUnwrap(typeof(Inicio).Assembly.FullName, typeof(Inicio).FullName);
            Assert.Throws<FileNotFoundException>(() => inicio.Start());
        }
        finally
        {
            // Unloading first releases the copied DLLs the domain holds open, so the folder can
            // then be deleted.
            AppDomain.Unload(domain);
            Directory.Delete(root, true);
        }
    }

    public class Inicio : MarshalByRefObject
    {
        public void Start() => new ServiceFixture.TestApplication().Start();
    }
}
