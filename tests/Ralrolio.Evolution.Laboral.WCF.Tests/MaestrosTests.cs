using System.Linq;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

[Collection("Service")]
public class MaestrosTests
{
    private readonly ServiceFixture fixture;

    public MaestrosTests(ServiceFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public void GetTiposNivelFormativo_lists_every_level_with_its_text()
    {
        var tipos = fixture.Service.GetTiposNivelFormativo();

        Assert.Contains(TipoNivelFormativo.SinEstudios, tipos.Keys);
        Assert.Equal(System.Enum.GetValues(typeof(TipoNivelFormativo)).Length, tipos.Count);
        Assert.All(tipos.Values, texto => Assert.False(string.IsNullOrEmpty(texto)));
    }
}
