/*
 * Checks the master data the service exposes: users and their company access, provinces, towns,
 * countries, street types, occupation codes, contracts, the network authorisation, training
 * levels, calendars with holidays, and master agreements with their concepts and extra pays. Every
 * call goes through fixture.WcfService against the shared data, and nothing is written.
 */
using System.Linq;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

[Collection("Service")]
public class MaestrosTests
{
    private readonly ILaboralWCFService service;

    public MaestrosTests(ServiceFixture fixture)
    {
        service = fixture.WcfService;
    }

    [Fact]
    public void Users_of_a_company_are_those_with_its_access_permission()
    {
        Assert.Equal(new[] { "admin", "consulta" }, service.GetUsers().Select(x => x.UserName).OrderBy(x => x));
        // Users of a company are those with access to it: E001 lists admin only, and an unknown
        // company gives an empty list.
        Assert.Equal(new[] { "admin" }, service.GetUsersByCodigoEmpresa("E001").Select(x => x.UserName));
        Assert.Empty(service.GetUsersByCodigoEmpresa("NOEXISTE"));
    }

    [Fact]
    public void Towns_come_with_their_province_and_filter_by_it()
    {
        Assert.Equal("28", service.GetProvinciaByCodigoPoblacion("28065").Codigo);
        // An unknown town code raises InvalidOperationException, not FaultException.
        Assert.Throws<System.InvalidOperationException>(() => service.GetProvinciaByCodigoPoblacion("00000"));
        var valencia = service.GetPoblacionsesByCodigoProvincia("46");
        // Province 46 has a single town, 46250, and each town carries its province.
        Assert.Equal(new[] { "46250" }, valencia.Select(x => x.Codigo));
        Assert.Equal("Valencia", valencia[0].Provincia.Nombre);
        Assert.Contains(service.GetProvincias(), x => x.Codigo == "28");
        Assert.Contains(service.GetPaises(), x => x.Codigo == 724);
        Assert.Contains(service.GetTiposVia(), x => x.Codigo == "CL");
    }

    [Fact]
    public void Occupation_codes_carry_their_group_and_come_sorted_by_description()
    {
        var codigos = service.GetCodigosCNO();
        // The descriptions must already be in ascending order as returned.
        Assert.Equal(codigos.Select(x => x.Descripcion).OrderBy(x => x), codigos.Select(x => x.Descripcion));
        Assert.Equal("7", codigos.Single(x => x.Codigo == "7401").CodigoGrupo);
        Assert.Contains(service.GetGruposCodigosCNO(), x => x.Codigo == "4");
        Assert.Contains(service.GetContratos(), x => x.Codigo == 100);
        Assert.Equal("1234567", service.GetAutorizadosSistemaRed().Single().ClaveAutorizacion);
    }

    [Fact]
    public void GetTiposNivelFormativo_lists_every_level_with_its_text()
    {
        // GetTiposNivelFormativo is reached through the ILaboralService interface, which the same
        // service object implements. It maps every TipoNivelFormativo value to its text.
        var tipos = ((Services.Interface.ILaboralService)service).GetTiposNivelFormativo();

        Assert.Equal(System.Enum.GetValues(typeof(TipoNivelFormativo)).Length, tipos.Count);
        Assert.Equal("Sin estudios", tipos[TipoNivelFormativo.SinEstudios]);
    }

    [Fact]
    public void Calendars_are_chosen_by_year_and_holidays_by_code_and_year()
    {
        Assert.Equal(new[] { "MAD", "VAL" }, service.GetCalendarios(2026).Select(x => x.Codigo).OrderBy(x => x));
        Assert.Empty(service.GetCalendarios(1999));
        // Holidays are chosen by calendar code and year: VAL has two in 2026 and none in 2025.
        Assert.Equal(2, service.GetFestivos("VAL", 2026).Count);
        Assert.Empty(service.GetFestivos("VAL", 2025));
    }

    [Fact]
    public void Master_agreements_are_found_by_code_or_social_security_code()
    {
        var convenio = service.GetConvenios().Single(x => x.Codigo == "28000595");
        Assert.Equal("28000595011981", convenio.CodigoRegistro);
        Assert.Equal(3, convenio.Categorias.Count);

        var porCodigo = service.GetConvenioByCodigo("28000595");
        // Concepts arrive in code order 1, 2, 10 without sorting here.
        Assert.Equal(new[] { 1, 2, 10 }, porCodigo.ConceptosSalariales.Select(x => x.Codigo));
        Assert.Equal(porCodigo.Id, service.GetConvenioByCodigoSeguridadSocial("28000595011981").Id);
        Assert.Null(service.GetConvenioByCodigo("NOEXISTE"));

        // Extra pays keep the order VER then NAV, and an unknown agreement yields null.
        Assert.Equal(new[] { "VER", "NAV" }, service.GetPagasExtraConvenio("28000595").Select(x => x.Codigo));
        Assert.Null(service.GetPagasExtraConvenio("NOEXISTE"));
    }
}
