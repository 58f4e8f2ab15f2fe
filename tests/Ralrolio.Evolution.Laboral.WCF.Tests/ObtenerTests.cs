/*
 * Exercises the read-only Obtener… queries of the in-process LaboralService against two workers
 * that are created once through the WCF facade. Trabajadores and TrabajadoresConBaja build that
 * data lazily and keep the worker DTOs and card ids in static fields, so whichever test runs first
 * creates the data and the rest reuse it. Each test then reads through the casted Service property
 * and checks the results against the dates, categories, contracts and coefficients set up there.
 * Tests in the "Service" collection share one fixture, and xUnit runs them one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Dto.ListadosPlantillas;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using Ralrolio.Evolution.Laboral.WCF.Services.Implementation;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

/// <summary>
/// The in-process Obtener… methods of LaboralService, on two workers of company E001 (id 1),
/// centre C01 (id 1): T11-A full time from 2026-01-01, category 1, with a second card from
/// 2026-03-16 in category 2; T11-B part time (50) from 2026-02-01, on sick leave 10–20 March.
/// </summary>
[Collection("Service")]
public class ObtenerTests
{
    /// <summary>
    /// Company and centre ids of E001 and C01 in the fixture's data, and the process id that J30
    /// queries.
    /// </summary>
    private const int Empresa = 1, Centro = 1, Proceso = 202603001;
    /// <summary>
    /// Month used by the period queries. March holds both the split of T11-A's cards on the 16th
    /// and T11-B's sick leave.
    /// </summary>
    private static readonly DateTime Marzo = new DateTime(2026, 3, 1), FinMarzo = new DateTime(2026, 3, 31);
    /// <summary>
    /// Static so the workers are created once per run even though xUnit builds a new test instance
    /// for each fact. a also serves as the guard in Trabajadores.
    /// </summary>
    private static TrabajadorListDto a, b;
    /// <summary>
    /// Card ids: fa1 and fa2 are T11-A's first and second cards, and fb is T11-B's only card.
    /// </summary>
    private static int fa1, fa2, fb;
    private readonly ServiceFixture fixture;

    public ObtenerTests(ServiceFixture fixture)
    {
        this.fixture = fixture;
    }

    /// <summary>
    /// a is assigned last, after every card id is stored, so the early return is taken only once
    /// all static fields are filled. Cloning T11-A from 2026-03-16 closes card 1 and opens card 2
    /// in category 2, and the coefficient 50 goes on T11-B's current card. Card ids are read by
    /// index, with [0] being the earlier card.
    /// </summary>
    private void Trabajadores()
    {
        if (a != null)
            return;
        var ta = Alta("T11-A", "Luis", 1, 100, 8, new DateTime(2026, 1, 1), "ES9121000418450200051332");
        b = Alta("T11-B", "Marta", 2, 200, 5, new DateTime(2026, 2, 1), "ES7921000813610123456789");
        fixture.WcfService.CloneFichaByCambioCondicionesContratacion("E001", "T11-A", new DateTime(2026, 3, 16), 2, null, null, null);
        fixture.WcfService.ModifyCoeficienteTiempoParcial("E001", "T11-B", 50, null);
        fa1 = Service.ObtenerFichasTrabajador(ta.Id)[0].Id;
        fa2 = Service.ObtenerFichasTrabajador(ta.Id)[1].Id;
        fb = Service.ObtenerFichasTrabajador(b.Id)[0].Id;
        a = ta;
    }

    /// <summary>
    /// Checks fb's IT periods before adding the 10–20 March leave, so a second call does not add
    /// the same period again.
    /// </summary>
    private void TrabajadoresConBaja()
    {
        Trabajadores();
        if (Service.ObtenerPeriodosITPorFicha(fb).Any())
            return;
        fixture.WcfService.AnyadirVariacionIT("E001", "T11-B", Marzo, TipoSituacionPeriodoEnum.IncapacidadTemporal, new DateTime(2026, 3, 10), new DateTime(2026, 3, 20), false, null);
    }

    /// <summary>
    /// Casts the fixture's service to the concrete LaboralService to reach the Obtener… methods.
    /// </summary>
    private LaboralService Service => (LaboralService)fixture.Service;

    /// <summary>
    /// Saves a worker in E001/C01 in the given category of the 2026 table, with the given contract
    /// and tarifa, 4 hours of presence on Monday, Wednesday and Friday, and one account taking 100
    /// % of the pay. The NIF and NAF are built from the code.
    /// </summary>
    private TrabajadorListDto Alta(string codigo, string nombre, int categoria, int contrato, int tarifa, DateTime alta, string iban)
    {
        return fixture.WcfService.SaveOrUpdateTrabajador(
            new TrabajadorListDto { CodigoTrabajador = codigo, Nombre = nombre, Apellido = "Onceava", NifCif = codigo + "N", NAF = "28" + codigo, Nacionalidad = new PaisListDto { Codigo = 724 }, Empresa = new EmpresaLaboralListDto { Codigo = "E001" } },
            new DatosIRPFListDto(),
            new DatosIdentificacionListDto { CentroTrabajo = new CentroListDto { Codigo = "C01" }, CategoriaConvenio = new CategoriaListDto { Codigo = categoria, Anyo = 2026 }, CodigoCNO = new CodigoCNOListDto { Codigo = "7401" } },
            new DatosContratoListDto { Contrato = new ContratoListDto { Codigo = contrato }, Tarifa = tarifa, FechaAlta = alta, HorasDePresenciaLunes = 4, HorasDePresenciaMiercoles = 4, HorasDePresenciaViernes = 4 },
            null, null,
            new FormasPagoListDto { CuentasTrabajador = new List<CuentaBancoTrabajadorListDto> { new CuentaBancoTrabajadorListDto { IBAN = iban, PorcentajePago = 100m } } });
    }

    [Fact]
    public void J28_master_lookups_read_the_data_file_and_the_company()
    {
        // User 1 is admin. An unknown id throws NullReferenceException instead of returning null,
        // and the test pins that behaviour.
        Assert.Equal("admin", Service.ObtenerRalrolioUserById(1).UserName);
        Assert.Throws<NullReferenceException>(() => Service.ObtenerRalrolioUserById(-1));
        Assert.Contains(Service.ObtenerTodosRalrolioUser(), x => x.UserName == "consulta" && x.UserEmail == "consulta@example.com");
        Assert.Contains(Service.ObtenerTodasProvincias(), x => x.Codigo == "28" && x.Nombre == "Madrid");
        Assert.Contains(Service.ObtenerPoblacionesProvincias(1), x => x.Codigo == "28065" && x.Provincia.Codigo == "28");
        Assert.Contains(Service.ObtenerTodosPaises(), x => x.Codigo == 724);
        Assert.Contains(Service.ObtenerGruposCNO(), x => x.Codigo == "7");
        // Sorting the years makes the comparison independent of the order in which the calendars
        // are returned.
        Assert.Equal(new[] { 2025, 2026 }, Service.ObtenerCalendariosEmpresa(Empresa).Where(x => x.Codigo == "MAD").Select(x => x.Anyo).OrderBy(x => x));
        Assert.Contains(Service.ObtenerFestivos(1), x => x.Fecha == new DateTime(2026, 5, 15));
        Assert.Contains(Service.ObtenerTipoVias(), x => x.Codigo == "CL");
        Assert.Contains(Service.ObtenerContratos(), x => x.Codigo == 200);
        Assert.Equal("28000595011981", Service.ObtenerConvenio(1).CodigoRegistro);
        Assert.Contains(Service.ObtenerTodosConvenios(), x => x.Codigo == "99000585");
        Assert.Contains(Service.ObtenerEmpresasLaborales(), x => x.Codigo == "E001" && x.Centros.Any(c => c.Codigo == "C01"));
        Assert.Equal("B12345674", Service.ObtenerEmpresaLaboralPorId(Empresa).NifCif);
        Assert.Contains(Service.ObtenerCuentasCotizacion(Centro, 2026), x => x.IBAN == "28123456742" && x.TipoCuenta == TipoCuentaBanco.Cotizacion);
        // The department is written through the fixture's service and read back by its id, so
        // Obtener is checked against a row this test created.
        DepartamentoDto departamento = fixture.Service.SaveOrUpdateDepartamento("E001", "C01", new DepartamentoDto { Codigo = "T11D", Descripcion = "Taller" });
        Assert.Equal(departamento.Id, Service.Obtener(departamento.Id).Id);
    }

    [Fact]
    public void J29_worker_and_card_queries_read_the_cards()
    {
        Trabajadores();
        // Cloning T11-A from 16 March closed card 1 the day before.
        Assert.Equal(new DateTime(2026, 3, 15), Service.ObtenerFichasTrabajador(a.Id)[0].FechaBaja);
        Assert.Equal(2, Service.ObtenerCodigoFichaTrabajador(fa2));
        // Every card active in March is returned: fa1 until the 15th, fa2 from the 16th, and fb
        // from February. Subset allows cards of other workers in E001.
        Assert.Subset(new HashSet<int>(Service.ObtenerIdFichasTrabajador(Marzo, FinMarzo, Empresa)), new HashSet<int> { fa1, fa2, fb });
        // fa1 ended on 15 March, so it is absent from April.
        Assert.DoesNotContain(fa1, Service.ObtenerIdFichasTrabajador(new DateTime(2026, 4, 1), new DateTime(2026, 4, 30), Empresa));
        Assert.Equal("Onceava, Luis", Service.ObtenerTrabajador(a.Id).Nombre);
        Assert.Throws<NullReferenceException>(() => Service.ObtenerTrabajador(-1));
        Assert.Contains(Service.ObtenerFichasEmpresa(Empresa), x => x.Id == fb && x.Convenio.Codigo == "28000595");
        // On 1 February card 1 has its single account, returned as the IBAN without its first four
        // characters. On 1 April no account applies, because fa1 closed in March.
        Assert.Equal("21000418450200051332", Service.ObtenerCuentasBancoTrabajadorFecha(fa1, new DateTime(2026, 2, 1)).Single().IBAN);
        Assert.Empty(Service.ObtenerCuentasBancoTrabajadorFecha(fa1, new DateTime(2026, 4, 1)));
        Assert.Contains(Service.ObtenerListadoTrabajadoresTodos(2026, 3, Empresa, 1), x => x.TrabajadorId == b.Id && x.FechaAlta == new DateTime(2026, 2, 1));
        // Both of T11-A's cards are returned, in card order.
        Assert.Equal(new[] { fa1, fa2 }, Service.ObtenerFichasqueTengaAltaOUltimaBaja(Empresa, a.Id, 2026, Centro).Select(x => x.Id));
        // Reading the worker through one card brings back only that card.
        Assert.Equal(new[] { fa1 }, Service.ObtenerTrabajadorFicha(fa1).FichasTrabajador.Select(x => x.Id));
        // The CCC data is looked up by the worker's IBAN in centre 1. An IBAN that belongs to no
        // worker gives null.
        DatosCCCPagoListDto pago = Service.ObtenerDatosCCCPago(Centro, "ES7921000813610123456789");
        Assert.Equal(new[] { "28123456742", "es" }, new[] { pago.CuentaCotizacion, pago.IdiomaPeriodoLiquidacion });
        Assert.Null(Service.ObtenerDatosCCCPago(Centro, "ES0000000000000000000000"));
        // Category per card: 1 on fa1, and 2 on fa2 after the change of conditions.
        Assert.Equal(1, Service.ObtenerCategoriaFichaPeriodo(fa1).Codigo);
        Assert.Equal(2, Service.ObtenerCategoriaFichaPeriodo(fa2).Codigo);
        Assert.Null(Service.ObtenerCodigoCNOFichaPeriodo(-1));
        Assert.Equal(200, Service.ObtenerContratoFichaPeriodo(fb).Codigo);
        // fb is part time because of the coefficient 50 set in Trabajadores.
        Assert.True(Service.ObtenerJornadaFichaPeriodo(fb).Parcial);
        Assert.True(Service.ObtenerJornadaFechaFichaTrabajador(fa2, new DateTime(2026, 2, 1)).Completa);
        Assert.Equal("Oficial de primera", Service.ObtenerValoresAseguramientoJerarquiaOrganizativa(fa2, new DateTime(2026, 2, 1)).Single().CategoriaFunciona);
        // Over March, fa1 yields two rows, with job codes "1" and "2" in that order.
        Assert.Equal(new[] { "1", "2" }, Service.ObtenerValoresAseguramientoJerarquiaOrganizativaPeriodo(fa1, Marzo, FinMarzo).Select(x => x.CodigoPuestoTrabajo));
        var valores = Service.ObtenerValoresAseguramientoFichaTrabajadorFechaVigor(fb, Marzo);
        // On 1 March, fb's insurance values carry tarifa 5 as the contribution group and the
        // coefficient 50 as the real working day. On 15 January, before fb's start on 1 February,
        // there are none.
        Assert.Equal(new object[] { 5, 50m }, new object[] { valores.GrupoCotizacion, valores.JornadaReal });
        Assert.Null(Service.ObtenerValoresAseguramientoFichaTrabajadorFechaVigor(fb, new DateTime(2026, 1, 15)));
        DatosCalendarioDto calendario = Service.ObtenerDatosCalendarioFichaTrabajador(fb, new DateTime(2026, 6, 1));
        Assert.Equal(new[] { 153, 154, 222 }, new[] { calendario.DiasTrabajables, calendario.DiasTrabajablesAnterior, calendario.DiasTrabajablesConvenio });
    }

    [Fact]
    public void J30_sick_leave_process_and_temporary_variation_queries()
    {
        // Needs the sick leave, so the data comes from TrabajadoresConBaja.
        TrabajadoresConBaja();
        // The 10–20 March leave lies inside March and is listed as justifying. The same query over
        // April returns one entry among those that do not justify.
        var its = Service.ObtenerIncapacidadesTemporalesPorFichaTrabajador(fb, Marzo, FinMarzo);
        Assert.Equal(new DateTime(2026, 3, 10), its.Justifican.Single().FechaInicio);
        Assert.Empty(its.NoJustifican);
        Assert.Single(Service.ObtenerIncapacidadesTemporalesPorFichaTrabajador(fb, new DateTime(2026, 4, 1), new DateTime(2026, 4, 30)).NoJustifican);
        // The process is read three times so that its day count (31 for March), base date and
        // language can be checked in one assertion.
        Assert.Equal(new object[] { 31, Marzo, "es" }, new object[] { Service.ObtenerProceso(Proceso).Dias, Service.ObtenerProceso(Proceso).FechaBase, Service.ObtenerProceso(Proceso).Idioma });
        // A process id that is not in the data gives null here, whereas an id with no process
        // throws in ObtenerFichasProcesoVariacionTemporal below.
        Assert.Null(Service.ObtenerProceso(202613001));
        var permiso = Service.ObtenerPermisosVariacionesTemporales(b.Id, Marzo, FinMarzo).Single();
        // T11-B's single temporary variation in March points to fb both as its card and as its
        // insurance value id.
        Assert.Equal(new[] { fb, fb }, new[] { permiso.FichaTrabajadorId, permiso.ValorAseguramientoTrabajadorId });
        Assert.Equal(new DateTime(2026, 3, 20), Service.ObtenerPeriodosITPorFicha(fb).Single().FechaFin);
        // fa1's only insurance-value period ends together with the card, on 15 March.
        Assert.Equal(new DateTime(2026, 3, 15), Service.ObtenerPeriodosValoresAsegFichaTrabajador(fa1).Single().FechaFin);
        Assert.Subset(new HashSet<int>(Service.ObtenerFichasProcesoVariacionTemporal(Proceso)), new HashSet<int> { fa1, fa2, fb });
        Assert.Throws<NullReferenceException>(() => Service.ObtenerFichasProcesoVariacionTemporal(1));
        // fb's template row at the end of March: category 2, contract 200, group 5, and the pay
        // IBAN without its first four characters. An unknown card gives null.
        PlantillaVariacionListDto plantilla = Service.ObtenerPlantillaTrabajador(fb, 1, FinMarzo);
        Assert.Equal(new object[] { 2, 200, 5, "21000813610123456789" }, new object[] { plantilla.CodigoCategoria, plantilla.TipoContrato, plantilla.GrupoCotizacion, plantilla.CCCPagoCodigo });
        Assert.Null(Service.ObtenerPlantillaTrabajador(-1, 1, FinMarzo));
        Assert.Subset(new HashSet<int>(Service.ObtenerDatosPlantillaVariacionTemporal(Proceso).Select(x => x.FichaTrabajadorId)), new HashSet<int> { fa1, fa2, fb });
        // The work report of the leave starts on the leave's first day.
        Assert.Equal(new DateTime(2026, 3, 10), Service.ObtenerPartesDeTrabajoFichaTrabajador(fb).Single().FechaBaja);
        // Only T11-A's cards are kept. Their data entry periods split March at the card change
        // into 1–15 and 16–31, flattened as start, end, start, end.
        var periodos = Service.ObtenerPeriodosIntroduccionDatos(2026, 3, Empresa, 1).Where(x => x.FichaTrabajadorId == fa1 || x.FichaTrabajadorId == fa2);
        Assert.Equal(new[] { Marzo, new DateTime(2026, 3, 15), new DateTime(2026, 3, 16), FinMarzo }, periodos.SelectMany(x => new[] { x.FechaInicio, x.FechaFin }));
        Assert.Single(Service.ObtenerErroresPaginacion(0, 1));
        Assert.Empty(Service.ObtenerErroresPaginacion(1, null));
        // One leave is counted in March and none in May.
        Assert.Equal(new[] { 1, 0 }, new[] { Service.ObtenerCountIncapacidadesTemporales(b.Id, 2026, 3), Service.ObtenerCountIncapacidadesTemporales(b.Id, 2026, 5) });
    }

    [Fact]
    public void J31_listing_and_mass_variation_rows_are_built_from_the_cards_of_the_month()
    {
        TrabajadoresConBaja();
        // Filters on March, centre 1 and the surname both workers share, so the rows belong only
        // to T11-A and T11-B.
        var filtro = new ListadoPlantillaFiltroDto { Anyo = 2026, Mes = 3, Centros = new[] { Centro }, Trabajador = "Onceava" };
        var periodos = Service.ObtenerVariacionesSSListadoPlantilla(filtro);
        // T11-A gets one row per card: 1–15 March gives 15 days and 16–31 gives 16. Every row
        // carries its worker's number of periods, 2 for T11-A and 1 for T11-B.
        Assert.Equal(new[] { 15, 16 }, periodos.Where(x => x.TrabajadorId == a.Id).Select(x => x.TotalDias));
        Assert.All(periodos, x => Assert.Equal(x.TrabajadorId == a.Id ? 2 : 1, x.TotalPeriodos));
        // T11-B's single row spans all 31 days, with working day 50 and the centre's contribution
        // account.
        Assert.Equal(new object[] { 31, 50m, "28123456742" }, periodos.Where(x => x.TrabajadorId == b.Id).Select(x => new object[] { x.TotalDias, x.Jornada, x.CCC }).Single());
        // T11-A's header covers the whole month from 1 March and shows the category name of the
        // later card, category 2.
        var cabecera = Service.ObtenerVariacionesCabecerasListadoPlantilla(filtro).Single(x => x.TrabajadorId == a.Id);
        Assert.Equal(new object[] { 31, Marzo, "Oficial de segunda" }, new object[] { cabecera.TotalDias, cabecera.Desde, cabecera.Categoria });
        // The 10–20 March leave, counted inclusively, gives 11 days on fb.
        var di = Service.ObtenerDIsListadoPlantilla(new ListadoPlantillaFiltroDto { Anyo = 2026, Mes = 3, Centros = new[] { Centro }, TrabajadorId = b.Id }).Single();
        Assert.Equal(new object[] { fb, 11 }, new object[] { di.FichaTrabajadorId, di.Total });
        Assert.Subset(new HashSet<int>(Service.ObtenerFichasVariacionMasiva(2026, 3, 2026, 3, 0, Centro, 0, null, null, null)), new HashSet<int> { fa1, fa2, fb });
        // Filtering on category 2 keeps fb and drops fa1, whose category is 1.
        IList<int> segunda = Service.ObtenerFichasVariacionMasiva(2026, 3, 2026, 3, 0, Centro, 0, new[] { 2 }, null, null);
        Assert.Contains(fb, segunda);
        Assert.DoesNotContain(fa1, segunda);
        // Restricting to card fb gives one row, with the name written as surname, first name. A
        // card id of -1 gives no rows.
        Assert.Equal("Onceava, Marta", Service.ObtenerDatosPlantillaVariacionMasiva(2026, 3, 2026, 3, 0, Centro, 0, null, null, null, new[] { fb }).Single().ApellidoNombreTrabajador);
        Assert.Empty(Service.ObtenerDatosPlantillaVariacionMasiva(2026, 3, 2026, 3, 0, Centro, 0, null, null, null, new[] { -1 }));
    }
}
