/*
 * Tests worker maintenance through the WCF facade on the fixture's company E001. It covers
 * creation and update with SaveOrUpdateTrabajador, lookup by code and NIF, cloning and deleting
 * cards, and the accounts, departments and working time kept on a card. Each test creates its own
 * worker with Alta under a distinct T5 code, calls one operation and reads the result back.
 * Unknown companies, centres, workers or codes surface as FaultException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.WCF.DataContract;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

[Collection("Service")]
public class TrabajadoresTests
{
    private readonly ServiceFixture fixture;

    public TrabajadoresTests(ServiceFixture fixture)
    {
        this.fixture = fixture;
    }

    /// <summary>
    /// Creates a worker in the data file's company E001 (centre C01, agreement 28000595) from 2026-01-01.
    /// </summary>
    private TrabajadorListDto Alta(string codigo, string empresa = "E001")
    {
        // When codigo is null, the NIF becomes T5-AUTOX and the service picks the worker code.
        // Every worker starts with concept 1 at 1500, extra payments VER and NAV, and one transfer
        // account at 100 %.
        return fixture.WcfService.SaveOrUpdateTrabajador(
            new TrabajadorListDto { CodigoTrabajador = codigo, Nombre = "Ana", Apellido = "Prueba", NifCif = (codigo ?? "T5-AUTO") + "X", Nacionalidad = new PaisListDto { Codigo = 724 }, Empresa = new EmpresaLaboralListDto { Codigo = empresa } },
            new DatosIRPFListDto(),
            new DatosIdentificacionListDto { CentroTrabajo = new CentroListDto { Codigo = "C01" }, ConvenioColectivo = new ConvenioListDto { Codigo = "28000595" }, CategoriaConvenio = new CategoriaListDto { Codigo = 1, Anyo = 2026 } },
            new DatosContratoListDto { Contrato = new ContratoListDto { Codigo = 100 }, FechaAlta = new DateTime(2026, 1, 1), HorasDePresenciaLunes = 8 },
            new DatosConceptosSalarialesTrabajadorListDto { Conceptos = new List<ConceptoSalarialTrabajadorListDto> { new ConceptoSalarialTrabajadorListDto { Codigo = 1, Importe = 1500m } } },
            new List<PagaExtraTrabajadorListDto> { new PagaExtraTrabajadorListDto { Codigo = "VER" }, new PagaExtraTrabajadorListDto { Codigo = "NAV" } },
            new FormasPagoListDto { FormaDePago = MetodoPagoEnum.Transferencia, CuentasTrabajador = new List<CuentaBancoTrabajadorListDto> { new CuentaBancoTrabajadorListDto { IBAN = "ES9121000418450200051332", PorcentajePago = 100m } } });
    }

    [Fact]
    public void SaveOrUpdateTrabajador_creates_the_worker_with_card_1()
    {
        TrabajadorListDto creado = Alta("T5-01");

        // The Id is assigned by the service. The first card is number 1 and carries the contract,
        // agreement and centre from the request.
        Assert.True(creado.Id > 0);
        Assert.Equal("E001", creado.Empresa.Codigo);
        Assert.Equal(1, creado.Ficha.Numero);
        Assert.Equal(new DateTime(2026, 1, 1), creado.Ficha.FechaAlta);
        Assert.Equal(100, creado.Ficha.Contrato.Codigo);
        Assert.Equal("28000595", creado.Ficha.Convenio.Codigo);
        Assert.Equal("C01", creado.Ficha.CentroTrabajo.Codigo);
        // The one account sent at creation is stored for the worker.
        Assert.Single(fixture.Service.GetCuentasBancariasTrabajador("E001", "T5-01", null));
    }

    [Fact]
    public void SaveOrUpdateTrabajador_updates_an_existing_worker_and_its_last_card()
    {
        TrabajadorListDto creado = Alta("T5-02");
        creado.Nombre = "Eva";

        // The worker DTO with its Id updates the existing worker. The new contract changes the
        // last card in place instead of adding a card, so the worker still has one card.
        TrabajadorListDto cambiado = fixture.WcfService.SaveOrUpdateTrabajador(creado, null, null,
            new DatosContratoListDto { Contrato = new ContratoListDto { Codigo = 402 }, FechaAlta = new DateTime(2026, 2, 1) }, null, null, null);

        Assert.Equal(creado.Id, cambiado.Id);
        Assert.Equal("Eva", cambiado.Nombre);
        Assert.Equal(402, cambiado.Ficha.Contrato.Codigo);
        Assert.Single(fixture.Service.GetFichasTrabajador("E001", "T5-02"));
    }

    [Fact]
    public void SaveOrUpdateTrabajador_gives_a_code_when_none_is_sent()
    {
        TrabajadorListDto creado = Alta(null);

        // The code the service generates is six digits.
        Assert.Matches("^[0-9]{6}$", creado.CodigoTrabajador);
    }

    [Fact]
    public void SaveOrUpdateTrabajador_faults_on_an_unknown_company_or_centre()
    {
        // An unknown company faults. Below, a centre code that is not in E001 faults as well.
        Assert.Throws<FaultException>(() => Alta("T5-03", "T5-NOEXISTE"));
        var trabajador = new TrabajadorListDto { CodigoTrabajador = "T5-04", Nacionalidad = new PaisListDto { Codigo = 724 }, Empresa = new EmpresaLaboralListDto { Codigo = "E001" } };
        Assert.Throws<FaultException>(() => fixture.WcfService.SaveOrUpdateTrabajador(trabajador, null,
            new DatosIdentificacionListDto { CentroTrabajo = new CentroListDto { Codigo = "T5-X" } }, new DatosContratoListDto { FechaAlta = new DateTime(2026, 1, 1) }, null, null, null));
    }

    [Fact]
    public void Worker_is_read_back_by_code_nif_and_company()
    {
        TrabajadorListDto creado = Alta("T5-05");

        // GetTrabajadorId takes the NIF, not the worker code.
        Assert.Equal(creado.Id, fixture.WcfService.GetTrabajadorByCodigo("E001", "T5-05", null).Id);
        Assert.Equal("T5-05", fixture.WcfService.GetTrabajadorByNif("T5-05X").CodigoTrabajador);
        Assert.Equal(creado.Id, fixture.WcfService.GetTrabajadorId("E001", "T5-05X"));
        Assert.Contains(fixture.WcfService.GetTrabajadoresByCodigoEmpresa("E001"), x => x.CodigoTrabajador == "T5-05");
        Assert.Contains(fixture.WcfService.GetTrabajadores(), x => x.Id == creado.Id);
        Assert.Throws<FaultException>(() => fixture.WcfService.GetTrabajadorByCodigo("E001", "T5-NOEXISTE", null));
    }

    [Fact]
    public void GetTrabajadorByCodigo_gives_the_card_asked_else_the_last()
    {
        Alta("T5-06");
        // Card 1 closes on 31 March and card 2 starts on 1 April.
        fixture.WcfService.CloneFicha("E001", "T5-06", new DateTime(2026, 3, 31), new DateTime(2026, 4, 1), RazonDuplicacionEnum.Recontratacion);

        // Asking for card 1 gives card 1; null gives the last card, number 2.
        Assert.Equal(1, fixture.WcfService.GetTrabajadorByCodigo("E001", "T5-06", 1).Ficha.Numero);
        Assert.Equal(2, fixture.WcfService.GetTrabajadorByCodigo("E001", "T5-06", null).Ficha.Numero);
    }

    [Fact]
    public void CloneFicha_closes_the_last_card_and_opens_the_next()
    {
        Alta("T5-07");

        // Leaves April uncovered, between card 1's end and card 2's start.
        TrabajadorListDto clonado = fixture.WcfService.CloneFicha("E001", "T5-07", new DateTime(2026, 3, 31), new DateTime(2026, 5, 1), RazonDuplicacionEnum.Recontratacion);

        Assert.Equal(2, clonado.Ficha.Numero);
        Assert.Equal(RazonDuplicacionEnum.Recontratacion, clonado.Ficha.RazonDuplicacion);
        Assert.Equal(new DateTime(2026, 5, 1), clonado.Ficha.FechaAlta);
        Assert.Equal(new DateTime(2026, 3, 31), fixture.WcfService.GetFichaTrabajador("E001", "T5-07", 1).FechaBaja);
        // The account is carried over to the new card.
        Assert.Single(fixture.Service.GetCuentasBancariasTrabajador("E001", "T5-07", 2));
        Assert.Equal(1, fixture.WcfService.GetFichaDelPeriodo("E001", "T5-07", new DateTime(2026, 3, 1), new DateTime(2026, 3, 31)).Numero);
        Assert.Equal(2, fixture.WcfService.GetFichaDelPeriodo("E001", "T5-07", new DateTime(2026, 5, 1), new DateTime(2026, 5, 31)).Numero);
        // No card covers April, so the period lookup gives null.
        Assert.Null(fixture.WcfService.GetFichaDelPeriodo("E001", "T5-07", new DateTime(2026, 4, 1), new DateTime(2026, 4, 30)));
    }

    [Fact]
    public void CloneFichaByCambioCondicionesContratacion_changes_only_what_is_given()
    {
        Alta("T5-08");

        // With null arguments, card 2 keeps category 1 and contract 100. Cloning from 1 June
        // closes card 1 on 31 May.
        FichaListDto sinCambios = fixture.WcfService.CloneFichaByCambioCondicionesContratacion("E001", "T5-08", new DateTime(2026, 6, 1), null, null, null, null).Ficha;
        // Card 3, from 1 July, takes category 2, contract 200, tarifa 5 and coefficient 500.
        FichaListDto conCambios = fixture.WcfService.CloneFichaByCambioCondicionesContratacion("E001", "T5-08", new DateTime(2026, 7, 1), 2, 200, 5, 500).Ficha;

        Assert.Equal(2, sinCambios.Numero);
        Assert.Equal(1, sinCambios.Categoria.Codigo);
        Assert.Equal(100, sinCambios.Contrato.Codigo);
        Assert.Equal(new DateTime(2026, 5, 31), fixture.WcfService.GetFichaTrabajador("E001", "T5-08", 1).FechaBaja);
        Assert.Equal(3, conCambios.Numero);
        Assert.Equal(RazonDuplicacionEnum.CambioCondicionesContratacion, conCambios.RazonDuplicacion);
        Assert.Equal(2, conCambios.Categoria.Codigo);
        Assert.Equal(200, conCambios.Contrato.Codigo);
        Assert.Equal(5, conCambios.Tarifa);
        Assert.Equal(500m, conCambios.CoeficienteTiempoParcial);
        // Category 99 is unknown and faults.
        Assert.Throws<FaultException>(() => fixture.WcfService.CloneFichaByCambioCondicionesContratacion("E001", "T5-08", new DateTime(2026, 8, 1), 99, null, null, null));
    }

    [Fact]
    public void DeleteUltimaFicha_and_DeleteTrabajador_remove_cards_and_worker()
    {
        Alta("T5-09");
        fixture.WcfService.CloneFicha("E001", "T5-09", new DateTime(2026, 3, 31), new DateTime(2026, 4, 1), RazonDuplicacionEnum.Recontratacion);

        // Removing card 2 leaves card 1 as the last card. A second removal faults, because only
        // card 1 remains.
        fixture.WcfService.DeleteUltimaFicha("E001", "T5-09");
        Assert.Equal(1, fixture.WcfService.GetUltimaFichaTrabajador("E001", "T5-09").Numero);
        Assert.Throws<FaultException>(() => fixture.WcfService.DeleteUltimaFicha("E001", "T5-09"));

        // Once the worker is deleted, reading its cards faults.
        fixture.WcfService.DeleteTrabajador("E001", "T5-09");
        Assert.Throws<FaultException>(() => fixture.WcfService.GetFichasTrabajador("E001", "T5-09"));
    }

    [Fact]
    public void Accounts_are_added_updated_and_removed_on_the_card()
    {
        Alta("T5-10");

        // The account is created with no card number and then updated on card 1 through the Id
        // that was returned.
        CuentaBancoTrabajadorListDto cuenta = fixture.WcfService.SaveOrUpdateCuentaBancoTrabajador("E001", "T5-10", new CuentaBancoTrabajadorListDto { IBAN = "ES7620770024003102575766", ImporteFijoPago = 200m }, null);
        cuenta.ImporteFijoPago = 300m;
        fixture.WcfService.SaveOrUpdateCuentaBancoTrabajador("E001", "T5-10", cuenta, 1);

        Assert.Contains(fixture.WcfService.GetCuentasBancariasTrabajador("E001", "T5-10", null), x => x.Id == cuenta.Id && x.ImporteFijoPago == 300m);
        fixture.WcfService.RemoveCuentaBancoTrabajador("E001", "T5-10", cuenta);
        Assert.DoesNotContain(fixture.WcfService.GetCuentasBancariasTrabajador("E001", "T5-10", null), x => x.Id == cuenta.Id);
        // Removing an account that is already removed faults.
        Assert.Throws<FaultException>(() => fixture.WcfService.RemoveCuentaBancoTrabajador("E001", "T5-10", cuenta));
    }

    [Fact]
    public void Departments_of_the_company_are_associated_and_removed()
    {
        Alta("T5-12");
        // The department must exist in the company's centre before it can be associated with a
        // worker.
        fixture.WcfService.SaveOrUpdateDepartamento("E001", "C01", new DepartamentoDto { Codigo = "T5-D1", Descripcion = "Taller" });

        DepartamentoAsociadoDto asociado = fixture.WcfService.SaveOrUpdateDepartamentoTrabajador("E001", "T5-12", new DepartamentoAsociadoDto { CodigoDepartamento = "T5-D1" }, null);

        // The worker has a single card, so card 1 and the last card are the same here.
        Assert.Equal("Taller", Assert.Single(fixture.WcfService.GetDepartamentosTrabajador("E001", "T5-12", 1)).Descripcion);
        fixture.WcfService.RemoveDepartamentoTrabajador("E001", "T5-12", asociado);
        Assert.Empty(fixture.WcfService.GetDepartamentosTrabajador("E001", "T5-12", null));
        // An unknown department code faults.
        Assert.Throws<FaultException>(() => fixture.WcfService.SaveOrUpdateDepartamentoTrabajador("E001", "T5-12", new DepartamentoAsociadoDto { CodigoDepartamento = "T5-NO" }, null));
    }

    [Fact]
    public void Working_time_changes_on_the_card()
    {
        Alta("T5-11");

        // The changes target the last card (null) or card 1, which are the same card for this
        // worker.
        fixture.WcfService.ModifyHorasJornadaLaboral("E001", "T5-11", DiaSemanaEnum.Martes, 6.5m, null);
        fixture.WcfService.ModifyTipoDiaPresenciaJornadaLaboral("E001", "T5-11", DiaSemanaEnum.Sabado, TipoDiaPresencia.Descanso, 1);
        fixture.WcfService.ModifyCoeficienteTiempoParcial("E001", "T5-11", 750m, null);

        FichaListDto ficha = fixture.WcfService.GetUltimaFichaTrabajador("E001", "T5-11");
        Assert.Equal(6.5m, ficha.DatosContrato.HorasDePresenciaMartes);
        Assert.Equal(TipoDiaPresencia.Descanso, ficha.DatosContrato.TipoDiaPresenciaSabado);
        Assert.Equal(750m, ficha.CoeficienteTiempoParcial);
        // With coefficient 750, the card reports a part-time contract.
        Assert.True(ficha.ContratoTiempoParcial);
    }
}
