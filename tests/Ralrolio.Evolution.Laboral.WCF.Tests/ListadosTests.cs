/*
 * Checks the payroll reports, tax documents, bank remittance file and FIE file that the service
 * builds from payslips stored for company E001 in 2028. The constructor registers two workers and
 * calculates their March payslips and T9-01's June extra pay; a static flag limits this to one
 * run. Each test then reads the stored Nomina entities straight from the repository through
 * Nominas. It compares report lines built with Fila, or tax boxes matched with Casilla, against
 * figures summed from those entities, so the expected values follow whatever the calculation
 * produced.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using Ralrolio.Core.Domain;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.WCF.DataContract;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using Unity;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

[Collection("Service")]
public class ListadosTests
{
    /// <summary>
    /// All payslips here fall in 2028, while NominasTests writes E001 payslips in 2027, so the
    /// period filters in Nominas keep those rows out of these sums.
    /// </summary>
    private static readonly DateTime Marzo = new DateTime(2028, 3, 1), Junio = new DateTime(2028, 6, 1);
    private const string Nombre = "Listado, Luis";
    /// <summary>
    /// xUnit builds a new instance for every test, so this static flag is what limits the data
    /// setup to the first constructor call; later tests reuse the payslips already stored in the
    /// shared fixture.
    /// </summary>
    private static bool preparado;
    private readonly ILaboralWCFService S;

    public ListadosTests(ServiceFixture fixture)
    {
        S = fixture.WcfService;
        if (preparado)
            return;
        preparado = true;
        // T9-01: 2000 a month, IRPF 15 %, department T9D, paid 200 fixed to one account and the rest to another.
        Alta("T9-01", 2000m, 15m, new FormasPagoListDto { CuentasTrabajador = new List<CuentaBancoTrabajadorListDto> {
            new CuentaBancoTrabajadorListDto { IBAN = "ES9121000418450200051332", ImporteFijoPago = 200m },
            new CuentaBancoTrabajadorListDto { IBAN = "ES1000492352082414205416", PorcentajePago = 100m } } });
        // T9-02 earns 1200 with IRPF at 2 % and has no payment methods, which is what makes the
        // remittance warn about a missing account.
        Alta("T9-02", 1200m, 2m, null);
        S.SaveOrUpdateDepartamento("E001", "C01", new DepartamentoDto { Codigo = "T9D", Descripcion = "Taller T9" });
        // Department T9D is created in centre C01 and assigned to T9-01 before any calculation,
        // and the department expenses report later shows that payslip under it.
        S.SaveOrUpdateDepartamentoTrabajador("E001", "T9-01", new DepartamentoAsociadoDto { CodigoDepartamento = "T9D" }, null);
        S.CalculateNominaByCodigoTrabajadorDelMes("E001", "T9-01", Marzo);
        S.CalculateNominaByCodigoTrabajadorDelMes("E001", "T9-02", Marzo);
        // Only the extra pay is calculated in June, so T9-01 has no ordinary payslip that month;
        // the kind-filter test relies on this.
        S.CalculatePagaExtraByCodigoTrabajadorDelMes("E001", "T9-01", Junio, 0);
    }

    /// <summary>
    /// Registers a worker of E001 in centre C01 under agreement 28000595, category 1 of 2026, with
    /// contract 100 and a start date of 1 January 2028. Concept 1 is set to salario and VER is a
    /// fixed 600. The NIF is the code plus L, and reports show the name as Listado, Luis.
    /// </summary>
    private void Alta(string codigo, decimal salario, decimal irpf, FormasPagoListDto formasPago)
    {
        S.SaveOrUpdateTrabajador(
            new TrabajadorListDto { CodigoTrabajador = codigo, Nombre = "Luis", Apellido = "Listado", NifCif = codigo + "L", Nacionalidad = new PaisListDto { Codigo = 724 }, Empresa = new EmpresaLaboralListDto { Codigo = "E001" } },
            new DatosIRPFListDto { PorcentajeRetencion = irpf },
            new DatosIdentificacionListDto { CentroTrabajo = new CentroListDto { Codigo = "C01" }, ConvenioColectivo = new ConvenioListDto { Codigo = "28000595" }, CategoriaConvenio = new CategoriaListDto { Codigo = 1, Anyo = 2026 } },
            new DatosContratoListDto { Contrato = new ContratoListDto { Codigo = 100 }, FechaAlta = new DateTime(2028, 1, 1) },
            new DatosConceptosSalarialesTrabajadorListDto { Conceptos = new List<ConceptoSalarialTrabajadorListDto> { new ConceptoSalarialTrabajadorListDto { Codigo = 1, Importe = salario } } },
            new List<PagaExtraTrabajadorListDto> { new PagaExtraTrabajadorListDto { Codigo = "VER", ImporteFijo = 600m } },
            formasPago);
    }

    /// <summary>
    /// Reads payslips from the repository resolved through the Unity container, bypassing the WCF
    /// service. Both period bounds are inclusive, and a null worker code takes every worker of
    /// E001.
    /// </summary>
    private static List<Nomina> Nominas(DateTime desde, DateTime hasta, string trabajador = null) =>
        ContainerBootstrapper.Container.Resolve<IRepositoryFactory>().GetAll<Nomina>()
            .Where(x => x.Empresa.Empresa.Codigo == "E001" && x.Periodo >= desde && x.Periodo <= hasta && (trabajador == null || x.Trabajador.CodigoTrabajador == trabajador)).ToList();

    private static string[] Lineas(DocumentoDto documento) => Encoding.UTF8.GetString(documento.Data).Split('\n');

    /// <summary>
    /// Builds one report line: values joined by ';', decimals with two places and a dot whatever
    /// the current culture, and other values through ToString. For example, Fila("T9-01", 200m)
    /// gives T9-01;200.00.
    /// </summary>
    private static string Fila(params object[] valores) =>
        string.Join(";", valores.Select(x => x is decimal d ? d.ToString("0.00", CultureInfo.InvariantCulture) : x.ToString()));

    /// <summary>
    /// Passes when some line has the box label in brackets, such as [02], and ends with a space,
    /// the value as Fila renders it and a newline. The label goes into the pattern unescaped.
    /// </summary>
    private static void Casilla(DocumentoDto documento, string casilla, object valor) =>
        Assert.Matches(@"\[" + casilla + @"\][^\n]* " + Regex.Escape(Fila(valor)) + "\n", Encoding.UTF8.GetString(documento.Data));

    [Fact]
    public void Listados_show_the_figures_of_the_stored_payslips()
    {
        Nomina nomina = Nominas(Marzo, Marzo, "T9-01").Single();
        List<Nomina> mes = Nominas(Marzo, Marzo);

        DocumentoDto resumen = S.GetListadoResumenNomina(Marzo, "E001", true, true, true);
        DocumentoDto detalle = S.GetListadoDetalleNomina(Marzo, "E001", true, true, true);
        DocumentoDto gastos = S.GetListadoGastosDepartamentos(Marzo, "E001", true, true, true);
        DocumentoDto cuadro = S.GetListadoCuadroConceptosSalariales(Marzo, "E001", true, true, true);

        // Each report's TipoDocumento is its kind name, listed in the order of the four calls.
        Assert.Equal("ResumenNomina DetalleNomina GastoPorDepartamento CuadroConceptoSalarial", string.Join(" ", new[] { resumen, detalle, gastos, cuadro }.Select(x => x.TipoDocumento)));
        Assert.Contains(Fila("T9-01", Nombre, "T9-01L", nomina.Bruto, nomina.RetencionIRPF, nomina.Liquido), Lineas(resumen));
        // The total line counts distinct workers with a March payslip, leaves the NIF column
        // empty, and sums bruto, IRPF and net over all of them.
        Assert.Contains(Fila("TOTAL", mes.Select(x => x.Trabajador).Distinct().Count() + " trabajadores", "", mes.Sum(x => x.Bruto), mes.Sum(x => x.RetencionIRPF), mes.Sum(x => x.Liquido)), Lineas(resumen));
        // Each payslip line appears in the detail report, prefixed by worker, name, kind Nomina,
        // concept code and description, with the amount as the last column.
        foreach (LineaNomina linea in nomina.Lineas)
            Assert.Contains(Lineas(detalle), x => x.StartsWith(Fila("T9-01", Nombre, "Nomina", linea.CodigoConcepto, linea.Descripcion)) && x.EndsWith(Fila(linea.Importe)));
        Assert.Contains(Fila("T9D", "Taller T9", 1, nomina.Bruto), Lineas(gastos));
        // For concept 1 the concepts table gives its description, the number of March payslips
        // that contain it, and its total amount.
        Assert.Contains(Fila(1, nomina.Lineas.Single(x => x.CodigoConcepto == 1).Descripcion, mes.Count(x => x.Lineas.Any(l => l.CodigoConcepto == 1)),
            mes.SelectMany(x => x.Lineas).Where(x => x.CodigoConcepto == 1).Sum(x => x.Importe)), Lineas(cuadro));
    }

    [Fact]
    public void Listados_count_only_the_kinds_asked()
    {
        Nomina paga = Nominas(Junio, Junio, "T9-01").Single(x => x.Tipo == TipoNomina.PagaExtra);

        // The three flags choose kinds of payslip. With only the second flag set, the June extra
        // pay is listed; with the first and third set, T9-01 has no row at all.
        DocumentoDto pagas = S.GetListadoResumenNomina(Junio, "E001", false, true, false);
        DocumentoDto nominas = S.GetListadoResumenNomina(Junio, "E001", true, false, true);

        Assert.Contains(Fila("T9-01", Nombre, "T9-01L", paga.Bruto, paga.RetencionIRPF, paga.Liquido), Lineas(pagas));
        Assert.DoesNotContain(Lineas(nominas), x => x.StartsWith("T9-01;"));
    }

    [Fact]
    public void Tax_documents_sum_the_quarter_and_the_year()
    {
        List<Nomina> trimestre = Nominas(new DateTime(2028, 1, 1), Marzo);
        List<Nomina> anyo = Nominas(new DateTime(2028, 1, 1), new DateTime(2028, 12, 1), "T9-01");
        Nomina marzo = trimestre.Single(x => x.Trabajador.CodigoTrabajador == "T9-01");
        var acumulados = ContainerBootstrapper.Container.Resolve<IAcumuladoIRPFService>();
        // Stores accumulated amounts of 1000 and 150 for T9-01 in 2028. The certificate adds them
        // to the payslip sums, so box 05 is the year's bruto plus 1000 and box 06 is the year's
        // IRPF plus 150.
        acumulados.Guardar(marzo.Trabajador, 2028, 1000m, 150m);

        DocumentoDto modelo = S.GetListadoModelo111("E001", 2028, TipoPeriodoEnum.PrimerTrimestre);
        DocumentoDto certificado = S.GetCertificadoRetencionTrabajador("E001", "T9-01", 2028);
        DocumentoDto retenciones = S.GetListadoRetenciones("E001", 2028, TipoPeriodoEnum.PrimerTrimestre);

        Assert.Equal(TipoDocumentoEnum.ListadoModelo111, modelo.TipoDocumento);
        // Model 111 boxes 01 to 03 hold the number of distinct workers, the bruto and the IRPF of
        // the quarter's payslips.
        Casilla(modelo, "01", trimestre.Select(x => x.Trabajador).Distinct().Count());
        Casilla(modelo, "02", trimestre.Sum(x => x.Bruto));
        Casilla(modelo, "03", trimestre.Sum(x => x.RetencionIRPF));
        Assert.Equal("T9-01", certificado.CodigoTrabajador);
        // Box A2 equals the sum of Percepciones over the accumulated amounts held for the company
        // in 2028.
        Casilla(modelo, "A2", acumulados.Obtener(marzo.Empresa.Id, 2028).Sum(x => x.Percepciones));
        Casilla(certificado, "05", anyo.Sum(x => x.Bruto) + 1000m);
        Casilla(certificado, "06", anyo.Sum(x => x.RetencionIRPF) + 150m);
        Assert.Contains(Fila("T9-01", Nombre, "T9-01L", marzo.Bruto, marzo.RetencionIRPF), Lineas(retenciones));
        // A period value outside the enum raises FaultException.
        Assert.Throws<FaultException>(() => S.GetListadoModelo111("E001", 2028, (TipoPeriodoEnum)7));
    }

    [Fact]
    public void GetFicheroRemesa_splits_the_net_pay_warns_without_account_and_can_be_removed()
    {
        Nomina nomina = Nominas(Marzo, Marzo, "T9-01").Single();

        // Only the first flag is set; documents without Data carry per-worker warnings instead of
        // a file.
        IList<DocumentoDto> documentos = S.GetFicheroRemesa(Marzo, "E001", true, false, false);

        string[] fichero = Lineas(documentos.Single(x => x.Data != null));
        // The first line of the file is the ORD line, which starts with this account.
        Assert.StartsWith("ORD;ES7921000813610123456789;", fichero[0]);
        // T9-01's net pay is split: the fixed 200 goes to the first account, and the net minus 200
        // goes to the account taking 100 % of the rest. A net of 1500, for example, would give 200
        // and 1300.
        Assert.Contains(Fila("TRF;ES9121000418450200051332;T9-01L;Listado, Luis", 200m), fichero);
        Assert.Contains(Fila("TRF;ES1000492352082414205416;T9-01L;Listado, Luis", nomina.Liquido - 200m), fichero);
        Assert.Equal("El trabajador T9-02 no tiene cuenta bancaria", documentos.Single(x => x.CodigoTrabajador == "T9-02").Warning);
        // Informacion of the first document holds the remittance id as text; removing the same id
        // a second time raises FaultException.
        int remesaId = int.Parse(documentos[0].Informacion);
        S.RemoveRemesa(remesaId);
        Assert.Throws<FaultException>(() => S.RemoveRemesa(remesaId));
    }

    [Fact]
    public void ProcesarFicherosFIE_keeps_the_stored_file_unless_forced()
    {
        DateTime abril = new DateTime(2028, 4, 1);
        // Only T9-01 has an April payslip when the first FIE file is built.
        S.CalculateNominaByCodigoTrabajadorDelMes("E001", "T9-01", abril);
        // Each company code gets its own document, in order; an unknown code yields a document
        // with Error text rather than a fault.
        IList<DocumentoDto> primero = S.ProcesarFicherosFIE(abril, new List<string> { "E001", "T9-NOEXISTE" }, false);
        S.CalculateNominaByCodigoTrabajadorDelMes("E001", "T9-02", abril);
        // After T9-02's April payslip is added, an unforced call returns the file stored by the
        // first call, and only the forced call rebuilds it with T9-02's line.
        DocumentoDto guardado = S.ProcesarFicherosFIE(abril, new List<string> { "E001" }, false).Single();
        DocumentoDto forzado = S.ProcesarFicherosFIE(abril, new List<string> { "E001" }, true).Single();

        Nomina nomina = Nominas(abril, abril, "T9-02").Single();
        // The expected TRA line for T9-02 holds the literal as written, the worker's NAF, NIF and
        // name, and the contribution base with two decimals.
        string linea = Fila("TRA;28123456742;" + nomina.Trabajador.NAF + ";T9-02L;Listado, Luis", nomina.BaseCotizacion);
        Assert.Equal(TipoDocumentoEnum.FIE, primero[0].TipoDocumento);
        Assert.Equal("No existe la empresa T9-NOEXISTE", primero[1].Error);
        Assert.Equal(primero[0].Data, guardado.Data);
        Assert.DoesNotContain(linea, Lineas(guardado));
        Assert.Contains(linea, Lineas(forzado));
    }
}
