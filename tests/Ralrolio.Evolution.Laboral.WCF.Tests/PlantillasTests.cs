/*
 * Checks the CSV import of transfer and variation templates through the WCF facade. A test
 * downloads a template, appends or rebuilds semicolon-separated rows, uploads the bytes and reads
 * the outcome back with the Get… methods. A transfer import either applies the whole file or
 * throws FaultException naming the failing row, and in that case keeps none of the file's rows. A
 * variation import instead returns the number of applied rows and the error messages. Rows are
 * numbered with the header as row 1, so the first data row is Fila 2.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;
using Ralrolio.Evolution.Laboral.WCF.DataContract;
using Unity;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

/// <summary>
/// Worker and company codes here start with T10 so they do not clash with data from the other tests
/// sharing the fixture.
/// </summary>
[Collection("Service")]
public class PlantillasTests
{
    private readonly ServiceFixture fixture;

    public PlantillasTests(ServiceFixture fixture)
    {
        this.fixture = fixture;
    }

    private ILaboralWCFService Wcf => fixture.WcfService;

    /// <summary>
    /// The downloaded template of that type with the rows appended.
    /// </summary>
    private byte[] Rellenar(TipoPlantillaTrasapasoEnum tipo, params string[] filas)
    {
        // The text is decoded and re-encoded as UTF-8. Rows are joined with CRLF, but nothing is
        // inserted before the first one, so it follows the template's last character directly.
        return Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(Wcf.GetPlantillaTraspaso(tipo).Data) + string.Join("\r\n", filas));
    }

    private void Importar(TipoPlantillaTrasapasoEnum tipo, params string[] filas)
    {
        Wcf.ImportPlantillaTraspaso(Rellenar(tipo, filas), "csv", tipo);
    }

    /// <summary>
    /// Builds one row per worker code, prefixed by the company code. All other fields are fixed,
    /// except the one built as the code plus N.
    /// </summary>
    private void AltaTrabajadores(string empresa, params string[] codigos)
    {
        Importar(TipoPlantillaTrasapasoEnum.AltaTrabajadores,
            codigos.Select(c => empresa + ";" + c + ";Ana;Prueba;;" + c + "N;1990-05-01;;;Mujer;;;1;100;2026-01-01").ToArray());
    }

    [Fact]
    public void ImportPlantillaTraspaso_creates_companies_workers_concepts_and_accumulations()
    {
        // There is one downloadable template per enum value.
        Assert.Equal(Enum.GetValues(typeof(TipoPlantillaTrasapasoEnum)).Length, Wcf.GetTiposPlantillaTraspaso().Count);
        Assert.StartsWith("CodigoEmpresa;NombreEmpresa;", Encoding.UTF8.GetString(Wcf.GetPlantillaTraspaso(TipoPlantillaTrasapasoEnum.AltaEmpresas).Data));

        Importar(TipoPlantillaTrasapasoEnum.AltaEmpresas, "T10E1;Uno SL;B10000001;C01;Central;28000595;MAD;28100000001", "T10E2;Dos SL;B10000002;C02;Sede;99000585;;");
        AltaTrabajadores("T10E1", "T10-01", "T10-02");
        // Both 1500,50 and 3.25 are read as decimals, as the reads below confirm.
        Importar(TipoPlantillaTrasapasoEnum.DatosEconomicosTrabajadores, "T10E1;T10-01;1;;1500,50", "T10E1;T10-02;2;PorDia;3.25");
        Importar(TipoPlantillaTrasapasoEnum.AcumuladoIRPF, "T10E1;T10-01;2026;10000;1500", "T10E1;T10-02;2026;8000;900");
        // A second accumulation file for the same worker and year replaces the first one: T10-01
        // ends at 12000, not 22000.
        Importar(TipoPlantillaTrasapasoEnum.AcumuladoIRPF, "T10E1;T10-01;2026;12000;1800");

        Assert.Equal("Dos SL", Wcf.GetEmpresaByCodigo("T10E2").Nombre);
        Assert.Equal("28000595", Wcf.GetConvenioEmpresaByCodigo("T10E1", "C01", "28000595").Codigo);
        Assert.Equal("C01", Wcf.GetTrabajadorByCodigo("T10E1", "T10-02", null).Ficha.CentroTrabajo.Codigo);
        Assert.Equal(1500.50m, Wcf.GetConceptoSalarialesTrabajador("T10E1", "T10-01", 1, null).Importe);
        Assert.Equal(3.25m, Wcf.GetConceptoSalarialesTrabajador("T10E1", "T10-02", 2, null).Importe);
        // Accumulations are read through the application service resolved from the Unity
        // container, in the order T10-01 then T10-02.
        var acumulados = ContainerBootstrapper.Container.Resolve<IAcumuladoIRPFService>().Obtener(Wcf.GetEmpresaByCodigo("T10E1").Id, 2026);
        Assert.Equal(new[] { 12000m, 8000m }, acumulados.Select(x => x.Percepciones));
    }

    [Fact]
    public void ImportPlantillaTraspaso_faults_on_a_row_with_unknown_codes_and_keeps_nothing_of_the_file()
    {
        // Row 2 is valid but row 3 carries an unknown code. The fault names Fila 3 and T10E3 is
        // not created, so the file is applied all or nothing.
        var error = Assert.Throws<FaultException>(() => Importar(TipoPlantillaTrasapasoEnum.AltaEmpresas, "T10E3;Tres SL;;C01;Central;28000595;;", "T10E4;Cuatro SL;;C01;Central;00000000;;"));
        Assert.Contains("Fila 3", error.Message);
        Assert.Throws<FaultException>(() => Wcf.GetEmpresaByCodigo("T10E3"));

        AltaTrabajadores("E001", "T10-03");
        Importar(TipoPlantillaTrasapasoEnum.DatosEconomicosTrabajadores, "E001;T10-03;1;;1000");
        // Row 2's 2000 is discarded together with row 3's unknown concept 99, leaving the earlier
        // 1000.
        error = Assert.Throws<FaultException>(() => Importar(TipoPlantillaTrasapasoEnum.DatosEconomicosTrabajadores, "E001;T10-03;1;;2000", "E001;T10-03;99;;5"));
        Assert.Contains("Fila 3", error.Message);
        Assert.Equal(1000m, Wcf.GetConceptoSalarialesTrabajador("E001", "T10-03", 1, null).Importe);

        // Row 3 names company T10NO, which does not exist, so T10-04 from row 2 is not kept
        // either.
        error = Assert.Throws<FaultException>(() => Importar(TipoPlantillaTrasapasoEnum.AltaTrabajadores,
            "E001;T10-04;Eva;Prueba;;;;;;;;;;;2026-01-01", "T10NO;T10-05;Eva;Prueba;;;;;;;;;;;2026-01-01"));
        Assert.Contains("Fila 3", error.Message);
        Assert.Throws<FaultException>(() => Wcf.GetTrabajadorByCodigo("E001", "T10-04", null));

        // Only csv is accepted. xlsx faults even when the template has no rows added.
        Assert.Throws<FaultException>(() => Wcf.ImportPlantillaTraspaso(Rellenar(TipoPlantillaTrasapasoEnum.AcumuladoIRPF), "xlsx", TipoPlantillaTrasapasoEnum.AcumuladoIRPF));
    }

    [Fact]
    public void ImportPlantillaVariacion_creates_the_variations_of_the_filled_rows()
    {
        Assert.Equal(new[] { "DTRAB", "HEXT", "IT" }, Wcf.GetTiposPlantillasVariacion().Select(x => x.Codigo).OrderBy(x => x));
        AltaTrabajadores("E001", "T10-V1", "T10-V2");
        var periodo = new DateTime(2026, 3, 1);

        // Each call gives T10-V1 and T10-V2 one variation from that template. The values after the
        // first five fields depend on the template.
        ImportarVariacion("HEXT", periodo, "10;;4", "10;60;");
        ImportarVariacion("DTRAB", periodo, "DiasTrabajados;2026-03-02;8", "DiasTrabajados;2026-03-03;6");
        ImportarVariacion("IT", periodo, "IncapacidadTemporal;2026-03-10;2026-03-12", "AccidenteTrabajo;2026-03-20;");

        var v1 = Wcf.GetVariacionesTrabajadorByPeriodo("E001", "T10-V1", periodo, periodo.AddMonths(1).AddDays(-1));
        Assert.Equal(4m, v1.OfType<VariacionConceptoSalarialTrabajadorDto>().Single().Unidades);
        Assert.Equal(new DateTime(2026, 3, 2), v1.OfType<VariacionDiaYHoraDto>().Single().Dias.Single().Fecha);
        Assert.Equal(new DateTime(2026, 3, 12), v1.OfType<VariacionPeriodoITDto>().Single().FechaFin);
        // T10-V2 received one variation from each of the three imports.
        Assert.Equal(3, Wcf.GetVariacionesTrabajador("E001", "T10-V2", null).Count);
    }

    /// <summary>
    /// Downloads the template of E001, fills the rows of T10-V1 and T10-V2 with the values given, and imports it.
    /// </summary>
    private void ImportarVariacion(string codigo, DateTime periodo, string v1, string v2)
    {
        string[] lineas = Encoding.UTF8.GetString(Wcf.GetPlantillaVariacion(codigo, "E001", periodo).Data).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        // Picks the line whose third field is the worker code, keeps its first five fields and
        // appends the values, so the row keeps the template's leading columns. Single requires
        // each worker to appear exactly once.
        string Fila(string trabajador, string valores) => lineas.Single(x => x.Split(';')[2] == trabajador).Split(';').Take(5).Aggregate((a, b) => a + ";" + b) + ";" + valores;
        // Only the header and the two filled rows are sent; the lines of the other workers are
        // left out.
        var resultado = Wcf.ImportPlantillaVariacion(Encoding.UTF8.GetBytes(string.Join("\r\n", lineas[0], Fila("T10-V1", v1), Fila("T10-V2", v2))), "csv", codigo);
        Assert.Empty(resultado.Errores);
        Assert.Equal(2, resultado.FilasAplicadas);
    }

    [Fact]
    public void ImportPlantillaVariacion_reports_the_rows_that_fail()
    {
        // Only the header line is kept, cut at the first CR.
        string cabecera = Encoding.UTF8.GetString(Wcf.GetPlantillaVariacion("HEXT", "E001", new DateTime(2026, 4, 1)).Data).Split('\r')[0];
        // Both rows name worker T10-NO. The single error refers to Fila 2, the row with values,
        // and no row is applied.
        var resultado = Wcf.ImportPlantillaVariacion(Encoding.UTF8.GetBytes(cabecera + "\r\n2026-04;E001;T10-NO;;;10;50;\r\n2026-04;E001;T10-NO;;;;;"), "csv", "HEXT");

        Assert.Equal(0, resultado.FilasAplicadas);
        Assert.Contains("Fila 2", resultado.Errores.Single());
        // An unknown template code faults instead of being reported in the result.
        Assert.Throws<FaultException>(() => Wcf.ImportPlantillaVariacion(Encoding.UTF8.GetBytes(cabecera), "csv", "NOEXISTE"));
    }
}
