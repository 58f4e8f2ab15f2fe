/*
 * Exercises the company side of the laboral WCF service against data shared through
 * ServiceFixture: login sessions, master agreement lookups, companies and centres, their
 * agreements, calendars, addresses and tariffs, and the writes that create companies, departments,
 * bank accounts and centre addresses. Read tests check company E001 and its centre C01, while
 * write tests work on their own companies with T4- codes. Calls go through either
 * fixture.WcfService or fixture.Service. Missing agreements come back as null, whereas missing
 * companies or centres raise FaultException.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Ralrolio.Evolution.Application.Helpers;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

/// <summary>
/// xUnit runs the classes of the "Service" collection one after another and hands them the same
/// ServiceFixture, so data written by one class stays visible to the others.
/// </summary>
[Collection("Service")]
public class EmpresasTests
{
    private readonly ServiceFixture fixture;

    public EmpresasTests(ServiceFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public void SetCredentials_opens_a_session_only_for_the_right_password()
    {
        // SetCredentials returns the new session's id and records the session, with its user name,
        // in the static SessionsInformation.Sessions list.
        var id = fixture.WcfService.SetCredentials("admin", "laboral");
        Assert.Contains(SessionsInformation.Sessions, x => x.Id == id && x.UserName == "admin");

        // The count is taken before the bad password attempt, so the test shows that a rejected
        // login raises FaultException without adding a session.
        int sesiones = SessionsInformation.Sessions.Count;
        Assert.Throws<FaultException>(() => fixture.WcfService.SetCredentials("admin", "otra"));
        Assert.Equal(sesiones, SessionsInformation.Sessions.Count);
    }

    [Fact]
    public void Master_agreement_parts_come_from_its_latest_year_and_categories_from_the_year_asked()
    {
        var service = fixture.Service;

        // No year is passed for the extra pay or the salary concepts; the test name says these
        // come from the agreement's latest year, and VER is paid in month 6.
        Assert.Equal(6, service.GetPagaExtraConvenio("28000595", "VER").MesPago);
        Assert.Equal(new[] { 1, 2, 10 }, service.GetConceptosSalarialesConvenio("28000595").Select(x => x.Codigo).OrderBy(x => x));
        Assert.Equal("Horas extraordinarias", service.GetConceptoSalarialConvenio("28000595", 10).Descripcion);
        // Categories do depend on the year: 2025 holds only category 3, and category 2 exists in
        // 2026 but gives null for 2025 rather than an error.
        Assert.Equal(new[] { 3 }, service.GetCategoriasConvenio("28000595", 2025).Select(x => x.Id));
        Assert.Equal("Oficial de segunda", service.GetCategoriaConvenio("28000595", 2, 2026).Descripcion);
        Assert.Null(service.GetCategoriaConvenio("28000595", 2, 2025));
        // An unknown agreement code yields null, not a FaultException.
        Assert.Null(service.GetConceptosSalarialesConvenio("00000000"));
    }

    [Fact]
    public void Companies_are_found_by_code_tax_number_and_user_access()
    {
        var service = fixture.Service;

        var empresa = service.GetEmpresaByCodigo("E001");
        Assert.Equal("Talleres Ejemplo SL", empresa.Nombre);
        Assert.Contains(empresa.Centros, x => x.Codigo == "C01");
        // The same company is also reachable by its tax number.
        Assert.Equal("E001", service.GetEmpresaByNifCif("B12345674").Codigo);
        Assert.Contains(service.GetEmpresas(), x => x.Codigo == "E001");
        // Access is per user: admin sees E001, while consulta sees no company at all.
        Assert.Contains(service.GetEmpresasWithAccessByUser("admin"), x => x.Codigo == "E001");
        Assert.Empty(service.GetEmpresasWithAccessByUser("consulta"));
        Assert.Equal("Taller Getafe", service.GetCentro("E001", "C01").Nombre);
        // Unlike the agreement lookups, an unknown company code surfaces as FaultException.
        Assert.Throws<FaultException>(() => service.GetEmpresaByCodigo("NOEXISTE"));
    }

    [Fact]
    public void Company_agreements_are_those_of_the_centre()
    {
        var service = fixture.Service;

        // Centre C01 has exactly one agreement, and its registration code also finds it through
        // the social security lookup, which returns the short code 28000595.
        var convenio = Assert.Single(service.GetConveniosEmpresa("E001", "C01"));
        Assert.Equal("28000595011981", convenio.CodigoRegistro);
        Assert.Equal("28000595", service.GetConvenioEmpresaByCodigoSeguridadSocial("E001", "C01", "28000595011981").Codigo);
        // The company copy of the agreement keeps both extra pays, with NAV paid in month 12, and
        // has two categories for 2026.
        Assert.Equal(2, service.GetConvenioEmpresaByCodigo("E001", "C01", "28000595").PagasExtra.Count);
        Assert.Equal(12, service.GetPagaExtraConvenioEmpresa("E001", "C01", "28000595", "NAV").MesPago);
        Assert.Equal(2, service.GetCategoriasConvenioEmpresa("E001", "C01", "28000595", 2026).Count);
        // An agreement the centre lacks reads as null, but an unknown centre C99 raises
        // FaultException.
        Assert.Null(service.GetConvenioEmpresaByCodigo("E001", "C01", "99000585"));
        Assert.Throws<FaultException>(() => service.GetPagasExtraConvenioEmpresa("E001", "C99", "28000595"));
    }

    [Fact]
    public void Company_data_reads_the_centre_calendar_addresses_and_tariffs()
    {
        var service = fixture.Service;

        // The calendar entry for 2026 carries three counts: working days of the year, of the
        // previous year, and under the agreement.
        var datos = service.GetCalendarioEmpresa("E001", "C01", 2026);
        Assert.Equal(261 - 4, datos.DiasTrabajables);
        Assert.Equal(261 - 5, datos.DiasTrabajablesAnterior);
        Assert.Equal(222, datos.DiasTrabajablesConvenio);
        // Calendars come back ordered by year, 2025 before 2026.
        Assert.Equal(new[] { 2025, 2026 }, service.GetCalendariosEmpresa("E001", "C01").Select(x => x.Anyo));
        // The fiscal address belongs to the company and the social address to the centre, each
        // read back with its town or street name filled in.
        Assert.Equal("Getafe", service.GetDomicilioFiscalEmpresa("E001").Poblacion.Nombre);
        Assert.Equal("Industria", service.GetDomicilioSocialCentro("E001", "C01").NombreVia);
        Assert.Contains(service.GetTarifas("E001", "C01"), x => x.GrupoCotizacion == 5);
    }

    [Fact]
    public void A_new_company_is_added_and_its_changes_are_read_back()
    {
        var service = fixture.Service;
        // UpdateEmpresaLaboral with an unknown code creates the company and its centre; reading it
        // back supplies the Id that the later update carries.
        service.UpdateEmpresaLaboral(new EmpresaLaboralListDto
        {
            Codigo = "T4-E1", Nombre = "Prueba", NifCif = "B00000001", Idioma = "es",
            Centros = new List<CentroListDto> { new CentroListDto { Codigo = "T4-C1", Nombre = "Centro" } }
        });
        var empresa = service.GetEmpresaByCodigo("T4-E1");

        // The DTO that was read back is changed and saved again. The equal Id checked below shows
        // that this updates the same company, and the original centre T4-C1 survives alongside
        // T4-C2.
        empresa.Nombre = "Prueba cambiada";
        empresa.Centros.Add(new CentroListDto { Codigo = "T4-C2", Nombre = "Segundo" });
        service.UpdateEmpresaLaboral(empresa);
        // Only the town code 28079 is sent; the service resolves the town, which reads back with
        // the name Madrid.
        service.UpdateDomicilioFiscalEmpresa("T4-E1", new DomicilioListDto { NombreVia = "Sol", Poblacion = new PoblacionListDto { Codigo = "28079" } });

        var leida = service.GetEmpresaByCodigo("T4-E1");
        Assert.Equal(empresa.Id, leida.Id);
        Assert.Equal("Prueba cambiada", leida.Nombre);
        Assert.Equal(new[] { "T4-C1", "T4-C2" }, leida.Centros.Select(x => x.Codigo).OrderBy(x => x));
        Assert.Equal("Madrid", service.GetDomicilioFiscalEmpresa("T4-E1").Poblacion.Nombre);
        // A DTO with code E001 that carries T4-E1's centres is refused with FaultException.
        Assert.Throws<FaultException>(() => service.UpdateEmpresaLaboral(new EmpresaLaboralListDto { Codigo = "E001", Centros = empresa.Centros }));
        // Setting the fiscal address of an unknown company fails the same way.
        Assert.Throws<FaultException>(() => service.UpdateDomicilioFiscalEmpresa("NOEXISTE", new DomicilioListDto()));
    }

    [Fact]
    public void Centre_departments_accounts_and_address_are_saved_and_updated()
    {
        var service = fixture.Service;
        service.UpdateEmpresaLaboral(new EmpresaLaboralListDto
        {
            Codigo = "T4-E2", Nombre = "Prueba", Centros = new List<CentroListDto> { new CentroListDto { Codigo = "T4-C1", Nombre = "Centro" } }
        });

        // A DTO without an Id is created and comes back with one; sending that DTO again updates
        // the same row, so only one department remains.
        var departamento = service.SaveOrUpdateDepartamento("T4-E2", "T4-C1", new DepartamentoDto { Codigo = "ADM", Descripcion = "Administración" });
        departamento.Descripcion = "Administración general";
        Assert.Equal(departamento.Id, service.SaveOrUpdateDepartamento("T4-E2", "T4-C1", departamento).Id);
        Assert.Equal("Administración general", Assert.Single(service.GetDepartamentos("T4-E2", "T4-C1")).Descripcion);
        // A second new DTO that reuses code ADM is rejected.
        Assert.Throws<FaultException>(() => service.SaveOrUpdateDepartamento("T4-E2", "T4-C1", new DepartamentoDto { Codigo = "ADM" }));

        var primera = service.SaveOrUpdateCuentaBancoCentro("T4-E2", "T4-C1", new CuentaBancoCentroListDto { IBAN = "ES9121000418450200051332", TipoCuenta = TipoCuentaBanco.Pago, Principal = true });
        var segunda = service.SaveOrUpdateCuentaBancoCentro("T4-E2", "T4-C1", new CuentaBancoCentroListDto { IBAN = "ES7921000813610123456789", TipoCuenta = TipoCuentaBanco.Pago });
        var cuentas = service.GetCuentasBancariasCentro("T4-E2", "T4-C1");
        // Accounts come back in the order they were saved, and only the first, flagged Principal,
        // is principal.
        Assert.Equal(new[] { primera.Id, segunda.Id }, cuentas.Select(x => x.Id));
        Assert.Equal(primera.Id, Assert.Single(cuentas, x => x.Principal).Id);

        // The street type is given only by code AV and resolves to the description Avenida; saving
        // the returned DTO with Numero set keeps its Id.
        var domicilio = service.SaveOrUpdateDomicilioSocialCentro("T4-E2", "T4-C1", new DomicilioListDto { NombreVia = "Luna", TipoVia = new TipoViaListDto { Codigo = "AV" } });
        domicilio.Numero = "7";
        Assert.Equal(domicilio.Id, service.SaveOrUpdateDomicilioSocialCentro("T4-E2", "T4-C1", domicilio).Id);
        var leido = service.GetDomicilioSocialCentro("T4-E2", "T4-C1");
        Assert.Equal(("Avenida", "7"), (leido.TipoVia.Descripcion, leido.Numero));
        // Saving an account for a centre the company lacks raises FaultException.
        Assert.Throws<FaultException>(() => service.SaveOrUpdateCuentaBancoCentro("T4-E2", "C99", primera));
    }
}
