/*
 * Checks the files the service builds for a worker: contract and call-up communications, the
 * unemployment certificate and the AFI affiliation movement. Each test registers its own worker
 * code through Alta, so tests sharing the fixture's service do not clash. The returned bytes are
 * decoded as UTF-8 and searched for whole "FIELD: value" lines. A problem with the worker's data
 * comes back in the document's Error with no Data. An unknown company or worker instead raises a
 * FaultException.
 */
using System;
using System.ServiceModel;
using System.Text;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Enums.Contratos;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

[Collection("Service")]
public class DocumentosTests
{
    private readonly ServiceFixture fixture;

    public DocumentosTests(ServiceFixture fixture)
    {
        this.fixture = fixture;
    }

    /// <summary>
    /// A full-time worker of E001 (centre C01, category 1, contract 100, 8 hours Monday to Friday) from 2026-01-01.
    /// </summary>
    private void Alta(string codigo)
    {
        // The NIF is the code plus N and the NAF is 28 plus the code; the tests look for both in
        // the rendered files. Concept 1 at 1500 is the only salary concept.
        fixture.WcfService.SaveOrUpdateTrabajador(
            new TrabajadorListDto { CodigoTrabajador = codigo, Nombre = "Luis", Apellido = "Documento", NifCif = codigo + "N", NAF = "28" + codigo, Nacionalidad = new PaisListDto { Codigo = 724 }, Empresa = new EmpresaLaboralListDto { Codigo = "E001" } },
            null,
            new DatosIdentificacionListDto { CentroTrabajo = new CentroListDto { Codigo = "C01" }, ConvenioColectivo = new ConvenioListDto { Codigo = "28000595" }, CategoriaConvenio = new CategoriaListDto { Codigo = 1, Anyo = 2026 } },
            new DatosContratoListDto { Contrato = new ContratoListDto { Codigo = 100 }, FechaAlta = new DateTime(2026, 1, 1), Tarifa = 8, HorasDePresenciaLunes = 8, HorasDePresenciaMartes = 8, HorasDePresenciaMiercoles = 8, HorasDePresenciaJueves = 8, HorasDePresenciaViernes = 8 },
            new DatosConceptosSalarialesTrabajadorListDto { Conceptos = new[] { new ConceptoSalarialTrabajadorListDto { Codigo = 1, Importe = 1500m } } },
            null, null);
    }

    /// <summary>
    /// Lines end in a bare \n, so the assertions include it to match a whole field rather than a
    /// prefix.
    /// </summary>
    private static string Texto(DocumentoDto documento) => Encoding.UTF8.GetString(documento.Data);

    [Fact]
    public void Contract_and_call_up_documents_carry_the_card_and_the_worker()
    {
        Alta("T7-01");

        DocumentoDto contrato = fixture.WcfService.GetFicheroContratoOrLLamamientoFijoDiscontinuo("E001", "T7-01", TipoComunicacionContratoEnum.Contrato, false, null);
        // The call-up passes true, which appears below as INCORPORACION_ACTIVIDAD: S.
        DocumentoDto llamamiento = fixture.WcfService.GetFicheroContratoOrLLamamientoFijoDiscontinuo("E001", "T7-01", TipoComunicacionContratoEnum.LlamamientoFijoDiscontinuo, true, 1);

        Assert.Equal(TipoDocumentoEnum.Contrato, contrato.TipoDocumento);
        Assert.Equal("T7-01N", contrato.NifCifTrabajador);
        // The company NIF and the CCC below belong to E001 in the fixture's data, not to anything
        // Alta sets.
        Assert.Equal("B12345674", contrato.NifCifEmpresa);
        Assert.Equal("txt", contrato.Extension);
        Assert.Contains("NIF_TRABAJADOR: T7-01N\n", Texto(contrato));
        Assert.Contains("CODIGO_CONTRATO: 100\n", Texto(contrato));
        Assert.Contains("FECHA_INICIO: 2026-01-01\n", Texto(contrato));
        // 40.00 is 8 hours on each of the five weekdays set in Alta, written with two decimals.
        Assert.Contains("HORAS_SEMANALES: 40.00\n", Texto(contrato));
        Assert.Contains("CCC: 28123456742\n", Texto(contrato));
        Assert.Equal(TipoDocumentoEnum.LLamamiento, llamamiento.TipoDocumento);
        Assert.Contains("INCORPORACION_ACTIVIDAD: S\n", Texto(llamamiento));
    }

    [Fact]
    public void Unemployment_certificate_of_a_closed_card_has_its_days_and_payslip_bases()
    {
        Alta("T7-02");
        // Closing card 1 on 2026-02-15 gives the certificate a closed card. The payroll run from
        // January to February produces the monthly bases it lists.
        fixture.WcfService.CloneFicha("E001", "T7-02", new DateTime(2026, 2, 15), new DateTime(2026, 3, 1), RazonDuplicacionEnum.Recontratacion);
        fixture.WcfService.CalculateNominaByCodigoTrabajador("E001", "T7-02", new DateTime(2026, 1, 1), new DateTime(2026, 2, 1));

        DocumentoDto certificado = fixture.WcfService.GetFicheroCertificadoEmpresaDesempleo("E001", "T7-02", 1);

        Assert.Equal(TipoDocumentoEnum.CertificadoCese, certificado.TipoDocumento);
        // The certificate's period is the closed card's end date.
        Assert.Equal(new DateTime(2026, 2, 15), certificado.Periodo);
        Assert.Null(certificado.Error);
        Assert.Null(certificado.Warning);
        Assert.Contains("NAF: 28T7-02\n", Texto(certificado));
        // 46 days are 1 January to 15 February inclusive, 31 plus 15, the same split as the two
        // BASE lines.
        Assert.Contains("DIAS_TRABAJADOS: 46\n", Texto(certificado));
        // The amount only has to start with a non-zero digit, so any positive base passes.
        Assert.Matches(@"BASE: 2026-01 31 [1-9][0-9.]*\n", Texto(certificado));
        Assert.Matches(@"BASE: 2026-02 15 [1-9][0-9.]*\n", Texto(certificado));
    }

    [Fact]
    public void Unemployment_certificate_of_an_open_card_gives_an_error_and_no_data()
    {
        Alta("T7-03");

        // With null, the error names card 1, the worker's only card, which has no end date.
        DocumentoDto certificado = fixture.WcfService.GetFicheroCertificadoEmpresaDesempleo("E001", "T7-03", null);

        Assert.Equal("La ficha 1 del trabajador T7-03 no tiene fecha de baja", certificado.Error);
        Assert.Null(certificado.Data);
        // Unlike the open card, an unknown worker code is not reported in Error but raised as a
        // FaultException.
        Assert.Throws<FaultException>(() => fixture.WcfService.GetFicheroCertificadoEmpresaDesempleo("E001", "T7-NOEXISTE", null));
    }

    [Fact]
    public void AFI_modification_is_a_modification_of_the_alta_signed_by_the_authorised_user()
    {
        Alta("T7-04");
        var autorizado = new AutorizadoSistemaRedListDto { ClaveAutorizacion = "1234567", NombreTitularAutorizacion = "Gestoría Laboral Ejemplo" };

        DocumentoDto afi = fixture.WcfService.GetFicheroAFIAltaBajaModificacionEliminacion("E001", "T7-04", TipoMovimientoAFIEnum.Modificacion, autorizado, null);

        Assert.Equal(TipoDocumentoEnum.MovimientoAfiliacionModificacionAlta, afi.TipoDocumento);
        Assert.Contains("ACCION: MODIFICACION\n", Texto(afi));
        // The key and the holder's name must appear as two consecutive lines in this order.
        Assert.Contains("CLAVE_AUTORIZACION: 1234567\nNOMBRE_AUTORIZADO: Gestoría Laboral Ejemplo\n", Texto(afi));
        Assert.Contains("IPF: T7-04N\n", Texto(afi));
        // For a modification, FECHA_REAL is the card's start date from Alta.
        Assert.Contains("FECHA_REAL: 2026-01-01\n", Texto(afi));
        // An unknown company code alone, with a worker code that exists, is enough to raise a
        // FaultException.
        Assert.Throws<FaultException>(() => fixture.WcfService.GetFicheroAFIAltaBajaModificacionEliminacion("T7-NOEXISTE", "T7-04", TipoMovimientoAFIEnum.Alta, autorizado, null));
    }
}
