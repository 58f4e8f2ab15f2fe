/*
 * Drives the payroll calculation for workers of E001 in 2027 and inspects the text documents it
 * returns or stores. Each test registers its own T8- worker through Alta, may add variations or
 * change the salary card through fixture.Service, then calculates through fixture.WcfService and
 * matches amounts in the UTF-8 text. Calculating stores the payslip: recalculating a month
 * replaces it, and the Get calls return the stored text without recomputing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.WCF.DataContract;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

[Collection("Service")]
public class NominasTests
{
    private static readonly DateTime Enero = new DateTime(2027, 1, 1), Febrero = new DateTime(2027, 2, 1), Marzo = new DateTime(2027, 3, 1);
    private readonly ServiceFixture fixture;

    public NominasTests(ServiceFixture fixture)
    {
        this.fixture = fixture;
    }

    /// <summary>
    /// A worker of E001 (agreement 28000595): base salary 1500, transport 100, IRPF 10 %, extra pays
    /// VER (fixed 700, June) and NAV (base salary, December).
    /// </summary>
    private void Alta(string codigo, DateTime alta)
    {
        fixture.WcfService.SaveOrUpdateTrabajador(
            new TrabajadorListDto { CodigoTrabajador = codigo, Nombre = "Nora", Apellido = "Nomina", NifCif = codigo + "N", Nacionalidad = new PaisListDto { Codigo = 724 }, Empresa = new EmpresaLaboralListDto { Codigo = "E001" } },
            new DatosIRPFListDto { PorcentajeRetencion = 10m },
            new DatosIdentificacionListDto { CentroTrabajo = new CentroListDto { Codigo = "C01" }, ConvenioColectivo = new ConvenioListDto { Codigo = "28000595" }, CategoriaConvenio = new CategoriaListDto { Codigo = 1, Anyo = 2026 } },
            new DatosContratoListDto { Contrato = new ContratoListDto { Codigo = 100 }, FechaAlta = alta },
            new DatosConceptosSalarialesTrabajadorListDto { Conceptos = new List<ConceptoSalarialTrabajadorListDto> { new ConceptoSalarialTrabajadorListDto { Codigo = 1, Importe = 1500m }, new ConceptoSalarialTrabajadorListDto { Codigo = 2, Importe = 100m } } },
            new List<PagaExtraTrabajadorListDto> { new PagaExtraTrabajadorListDto { Codigo = "VER", ImporteFijo = 700m }, new PagaExtraTrabajadorListDto { Codigo = "NAV", ClaveCalculo = ClaveCalculo.SalarioBase } },
            null);
    }

    private static string Texto(DocumentoDto documento) => Encoding.UTF8.GetString(documento.Data);

    [Fact]
    public void CalculateNominasDelMes_gives_each_worker_the_card_concepts_and_the_month_variations()
    {
        Alta("T8-01", Enero);
        // The January variations are 2 units of concept 2, a fixed 80 for concept 10, and two
        // overtime hours on 12 January; February shows they apply to that month only.
        fixture.Service.AnyadirVariacionConceptoSalarial("E001", "T8-01", Enero, 2, ClaveCalculoConceptoSalarial.ImporteFijo, null, 2m, null);
        fixture.Service.AnyadirVariacionConceptoSalarial("E001", "T8-01", Enero, 10, ClaveCalculoConceptoSalarial.ImporteFijo, 80m, null, null);
        fixture.Service.AnyadirVariacionDiaHora("E001", "T8-01", Enero, TipoDiaYHoraEnum.HorasExtra, new List<DiaVariacionDto> { new DiaVariacionDto { Fecha = new DateTime(2027, 1, 12), Horas = 2m } }, null);

        DocumentoDto enero = fixture.WcfService.CalculateNominasDelMes("E001", Enero).Single(x => x.CodigoTrabajador == "T8-01");
        DocumentoDto febrero = fixture.WcfService.CalculateNominaByCodigoTrabajadorDelMes("E001", "T8-01", Febrero).Single();

        Assert.Equal(TipoDocumentoEnum.Nomina, enero.TipoDocumento);
        Assert.Equal(Enero, enero.Periodo);
        Assert.Equal(("T8-01N", "E001", "txt"), (enero.NifCifTrabajador, enero.CodigoEmpresa, enero.Extension));
        Assert.False(string.IsNullOrEmpty(enero.NifCifEmpresa));
        string texto = Texto(enero);
        // The variation's units times the card price give the amount: 2 × 100 = 200.
        Assert.Contains("2\tPlus transporte\t2\t100.00\t200.00", texto);
        Assert.Contains("10\tHoras extraordinarias\t\t\t80.00", texto);
        Assert.Contains("Bruto: 1880.00", texto);
        // IRPF at 10 % of the 1880 bruto is 188, so the net pay is 1880 - 188 = 1692.
        Assert.Contains("Retencion IRPF (10.00 %): 188.00", texto);
        Assert.Contains("Liquido: 1692.00", texto);
        Assert.Contains("HorasExtra: 1 dias, 2 horas (12/01/2027)", texto);
        // February has no variations, so the bruto is the card alone: 1500 + 100 = 1600.
        Assert.Contains("Bruto: 1600.00", Texto(febrero));
        Assert.Throws<FaultException>(() => fixture.WcfService.CalculateNominasDelMes("NOEXISTE", Enero));
    }

    [Fact]
    public void CalculateNominaByCodigoTrabajador_skips_the_months_with_no_card_in_force()
    {
        Alta("T8-02", Marzo);

        // The worker starts in March, so of the January to March range only March yields a
        // document.
        IList<DocumentoDto> documentos = fixture.WcfService.CalculateNominaByCodigoTrabajador("E001", "T8-02", Enero, Marzo);

        Assert.Equal(Marzo, Assert.Single(documentos).Periodo);
    }

    [Fact]
    public void Recalculating_a_month_replaces_its_payslip()
    {
        Alta("T8-03", Enero);
        fixture.WcfService.CalculateNominaByCodigoTrabajadorDelMes("E001", "T8-03", Enero);
        // Concept 1 is raised to 1800 after the first calculation; recalculating January leaves
        // one stored payslip with bruto 1800 + 100 = 1900.
        fixture.Service.ModifyImporteConceptoSalarialTrabajador("E001", "T8-03", 1, 1800m, null);

        fixture.WcfService.CalculateNominaByCodigoTrabajadorDelMes("E001", "T8-03", Enero);

        Assert.Contains("Bruto: 1900.00", Texto(Assert.Single(fixture.WcfService.GetNominaDelMes("E001", "T8-03", Enero))));
    }

    [Fact]
    public void CalculatePagasExtra_pays_each_extra_pay_in_its_month()
    {
        Alta("T8-04", Enero);
        var junio = new DateTime(2027, 6, 1);

        // In May with 0 no extra pay is due; with 31 the June VER pay is brought forward and dated
        // June, and 700 less 10 % IRPF gives a net of 630.
        Assert.Empty(fixture.WcfService.CalculatePagaExtraByCodigoTrabajadorDelMes("E001", "T8-04", new DateTime(2027, 5, 1), 0));
        DocumentoDto anticipada = Assert.Single(fixture.WcfService.CalculatePagaExtraByCodigoTrabajadorDelMes("E001", "T8-04", new DateTime(2027, 5, 1), 31));
        // From June to December each extra pay comes in its own month. NAV is reckoned on the base
        // salary, so its bruto is 1500.
        IList<DocumentoDto> anyo = fixture.WcfService.CalculatePagaExtraByCodigoTrabajador("E001", "T8-04", junio, new DateTime(2027, 12, 1), 0);
        // With true, the call for June returns the ordinary payslip first and then the extra pay.
        IList<DocumentoDto> conNomina = fixture.Service.CalculateNominaByCodigoTrabajador("E001", "T8-04", junio, true, 0);

        Assert.Equal((TipoDocumentoEnum.PagaExtra, junio), (anticipada.TipoDocumento, anticipada.Periodo));
        Assert.Contains("Liquido: 630.00", Texto(anticipada));
        Assert.Equal(new[] { "PAGA EXTRA VER 06/2027", "PAGA EXTRA NAV 12/2027" }, anyo.Select(x => Texto(x).Split('\r', '\n')[0]));
        Assert.Contains("Bruto: 1500.00", Texto(anyo[1]));
        Assert.Equal("Nomina PagaExtra", string.Join(" ", conNomina.Select(x => x.TipoDocumento)));
    }

    [Fact]
    public void GetNomina_returns_the_stored_documents_without_recalculating()
    {
        Alta("T8-05", Enero);
        // Nothing is stored before the first calculation.
        Assert.Empty(fixture.WcfService.GetNominaDelMes("E001", "T8-05", Enero));
        IList<DocumentoDto> calculados = fixture.WcfService.CalculateNominaByCodigoTrabajador("E001", "T8-05", Enero, Febrero);
        // The salary is changed after calculating, so equal texts below prove that GetNomina reads
        // the stored documents instead of recalculating.
        fixture.Service.ModifyImporteConceptoSalarialTrabajador("E001", "T8-05", 1, 2000m, null);

        IList<DocumentoDto> leidos = fixture.WcfService.GetNomina("E001", "T8-05", Enero, Febrero);

        Assert.Equal(calculados.Select(Texto), leidos.Select(Texto));
        Assert.Contains(leidos[0].Periodo, fixture.WcfService.GetNominasDelMes("E001", Enero).Where(x => x.CodigoTrabajador == "T8-05").Select(x => x.Periodo));
        Assert.Throws<FaultException>(() => fixture.WcfService.GetNominasDelMes("NOEXISTE", Enero));
    }
}
