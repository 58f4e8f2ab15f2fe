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
        // Any failing step is swallowed and skips the steps after it, the sessions list last.
        Assert.NotNull(SessionsInformation.Sessions);
        Assert.Equal("YOUR-GEMBOX-LICENSE-KEY", SpreadsheetInfo.LicenseKey);
    }
}
