/*
 * Integration tests drive the laboral WCF service through the shared ServiceFixture. Each test
 * first registers a worker with Alta under its own code. It then works on that worker's salary
 * concepts or monthly variations (concept, day-and-hour and IT period) through add,
 * save-or-update, list, period-filter and remove calls. The tests assert on the returned DTOs, and
 * on FaultException for requests the service rejects. All variation periods are built from Marzo,
 * and every test uses a different worker code, so the workers never collide in the shared service
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

/// <summary>
/// Joining the "Service" xUnit collection gives the class the collection's shared fixture and keeps
/// its tests from running in parallel with the other classes in that collection.
/// </summary>
[Collection("Service")]
public class VariacionesTests
{
    /// <summary>
    /// First day of March 2026, the period the variations are keyed by; offsets such as AddDays(30)
    /// (31 March) stay inside that month.
    /// </summary>
    private static readonly DateTime Marzo = new DateTime(2026, 3, 1);
    private readonly ServiceFixture fixture;

    public VariacionesTests(ServiceFixture fixture)
    {
        this.fixture = fixture;
    }

    /// <summary>
    /// Reads the fixture's service on each use instead of holding its own copy.
    /// </summary>
    private ILaboralWCFService Wcf => fixture.WcfService;

    /// <summary>
    /// A worker of company E001 (centre C01, agreement 28000595: concepts 1, 2, 10) with concept 1.
    /// </summary>
    private void Alta(string codigo)
    {
        // Only concept 1 at 1500 is given at registration, so later adds of 2 or 10 succeed, while
        // adding 1 again is expected to fault.
        Wcf.SaveOrUpdateTrabajador(
            new TrabajadorListDto { CodigoTrabajador = codigo, Nombre = "Luis", Apellido = "Prueba", NifCif = codigo + "X", Nacionalidad = new PaisListDto { Codigo = 724 }, Empresa = new EmpresaLaboralListDto { Codigo = "E001" } },
            null,
            new DatosIdentificacionListDto { CentroTrabajo = new CentroListDto { Codigo = "C01" } },
            new DatosContratoListDto { Contrato = new ContratoListDto { Codigo = 100 }, FechaAlta = new DateTime(2026, 1, 1) },
            new DatosConceptosSalarialesTrabajadorListDto { Conceptos = new List<ConceptoSalarialTrabajadorListDto> { new ConceptoSalarialTrabajadorListDto { Codigo = 1, Importe = 1500m } } },
            null, null);
    }

    [Fact]
    public void Conceptos_of_the_worker_are_added_changed_listed_and_removed()
    {
        Alta("T6-01");
        Wcf.AnyadirConceptoSalarialTrabajador("E001", "T6-01", 2, ClaveCalculoConceptoSalarial.PorDia, 5m, null);
        Wcf.ModifyImporteConceptoSalarialTrabajador("E001", "T6-01", 2, 6m, null);
        ConceptoSalarialTrabajadorDto nuevo = Wcf.SaveOrUpdateConceptoSalarialTrabajador("E001", "T6-01",
            new ConceptoSalarialTrabajadorDto { Codigo = 10, Importe = 20m, ClaveCalculo = ClaveCalculoConceptoSalarial.PorHora }, null);
        ConceptoSalarialTrabajadorDto basico = Wcf.GetConceptoSalarialesTrabajador("E001", "T6-01", 1, null);
        basico.Importe = 1600m;
        Wcf.SaveOrUpdateConceptoSalarialTrabajador("E001", "T6-01", basico, null);

        Assert.True(nuevo.Id > 0);
        // The description is not sent in the DTO, so it must come from the service's concept data
        // for code 10.
        Assert.Equal("Horas extraordinarias", nuevo.Descripcion);
        Assert.Equal(6m, Wcf.GetConceptoSalarialesTrabajador("E001", "T6-01", 2, 1).Importe);
        // Assert.Equal on sequences checks order too, so codes are expected to come back sorted 1,
        // 2, 10.
        Assert.Equal(new[] { 1, 2, 10 }, Wcf.GetConceptosSalarialesTrabajador("E001", "T6-01", null).Select(x => x.Codigo));
        Assert.Equal(1600m, Wcf.GetConceptoSalarialesTrabajador("E001", "T6-01", 1, null).Importe);

        Wcf.RemoveConceptoSalarialTrabajador("E001", "T6-01", 2, null);

        Assert.Equal(new[] { 1, 10 }, Wcf.GetConceptosSalarialesTrabajador("E001", "T6-01", null).Select(x => x.Codigo));
    }

    [Fact]
    public void Concepto_the_agreement_lacks_or_given_twice_is_a_fault()
    {
        Alta("T6-02");

        Assert.Throws<FaultException>(() => Wcf.AnyadirConceptoSalarialTrabajador("E001", "T6-02", 99, ClaveCalculoConceptoSalarial.ImporteFijo, 1m, null));
        // Code 99 fails because the agreement lacks it, and code 1 fails as a duplicate;
        // Assert.Single then confirms neither call left a concept behind.
        Assert.Throws<FaultException>(() => Wcf.AnyadirConceptoSalarialTrabajador("E001", "T6-02", 1, ClaveCalculoConceptoSalarial.ImporteFijo, 1m, null));
        Assert.Single(Wcf.GetConceptosSalarialesTrabajador("E001", "T6-02", null));
    }

    [Fact]
    public void Variaciones_of_each_kind_are_added_listed_and_removed()
    {
        Alta("T6-03");
        Wcf.AnyadirVariacionConceptoSalarial("E001", "T6-03", Marzo.AddDays(14), 10, ClaveCalculoConceptoSalarial.PorHora, null, 5m, null);
        Wcf.AnyadirVariacionDiaHora("E001", "T6-03", Marzo, TipoDiaYHoraEnum.HorasExtra,
            new List<DiaVariacionDto> { new DiaVariacionDto { Fecha = Marzo.AddDays(2), Horas = 2m }, new DiaVariacionDto { Fecha = Marzo.AddDays(3), Horas = 3m } }, null);
        Wcf.AnyadirVariacionIT("E001", "T6-03", Marzo, TipoSituacionPeriodoEnum.IncapacidadTemporal, Marzo.AddDays(9), Marzo.AddDays(19), false, null);

        IList<VariacionBaseDto> variaciones = Wcf.GetVariacionesTrabajador("E001", "T6-03", null);

        Assert.Equal(3, variaciones.Count);
        Assert.All(variaciones, x => Assert.Equal(Marzo, x.Periodo));
        var concepto = Assert.Single(variaciones.OfType<VariacionConceptoSalarialTrabajadorDto>());
        Assert.Equal(10, concepto.CodigoConceptoSalarial);
        Assert.Equal(5m, concepto.Unidades);
        // The two days carry 2 and 3 hours, which sum to 5.
        Assert.Equal(5m, Assert.Single(variaciones.OfType<VariacionDiaYHoraDto>()).Dias.Sum(x => x.Horas));
        Assert.Equal(Marzo.AddDays(19), Assert.Single(variaciones.OfType<VariacionPeriodoITDto>()).FechaFin);

        Wcf.RemoveVariacionConceptoSalarialTrabajador("E001", "T6-03", Marzo, 10, null);
        Wcf.RemoveVariacionConceptoDiaHora("E001", "T6-03", Marzo, TipoDiaYHoraEnum.HorasExtra, null);
        // The IT removal is keyed by its start date (10 March) as well as its period and type.
        Wcf.RemoveVariacionIT("E001", "T6-03", Marzo, TipoSituacionPeriodoEnum.IncapacidadTemporal, Marzo.AddDays(9), null);

        Assert.Empty(Wcf.GetVariacionesTrabajador("E001", "T6-03", null));
    }

    [Fact]
    public void SaveOrUpdate_adds_new_changes_by_id_and_ByPeriodo_filters_months()
    {
        Alta("T6-04");
        var it = Wcf.SaveOrUpdateVariacionIT("E001", "T6-04",
            new VariacionPeriodoITDto { Periodo = Marzo, Tipo = TipoSituacionPeriodoEnum.AccidenteTrabajo, FechaInicio = Marzo.AddDays(4) }, null);
        var dia = Wcf.SaveOrUpdateVariacionDiaHora("E001", "T6-04",
            new VariacionDiaYHoraDto { Periodo = Marzo.AddMonths(1), Tipo = TipoDiaYHoraEnum.DiasVacaciones, Dias = { new DiaVariacionDto { Fecha = Marzo.AddMonths(1) } } }, null);
        var concepto = Wcf.SaveOrUpdateVariacionConceptoSalarial("E001", "T6-04",
            new VariacionConceptoSalarialTrabajadorDto { Periodo = Marzo, CodigoConceptoSalarial = 2, Importe = 40m }, null);

        it.FechaFin = Marzo.AddDays(30);
        concepto.Importe = 45m;
        // An unchanged Id shows that saving a DTO with an existing Id updates the variation
        // instead of inserting a new one.
        Assert.Equal(it.Id, Wcf.SaveOrUpdateVariacionIT("E001", "T6-04", it, null).Id);
        Assert.Equal(45m, Wcf.SaveOrUpdateVariacionConceptoSalarial("E001", "T6-04", concepto, null).Importe);
        concepto.Id = 999999;
        // An Id that matches no stored variation faults instead of being inserted.
        Assert.Throws<FaultException>(() => Wcf.SaveOrUpdateVariacionConceptoSalarial("E001", "T6-04", concepto, null));

        // The range 11 to 21 March picks up the two March variations but not the April
        // day-and-hour one, giving a count of 2.
        IList<VariacionBaseDto> marzo = Wcf.GetVariacionesTrabajadorByPeriodo("E001", "T6-04", Marzo.AddDays(10), Marzo.AddDays(20));
        Assert.Equal(2, marzo.Count);
        Assert.Equal(Marzo.AddDays(30), marzo.OfType<VariacionPeriodoITDto>().Single().FechaFin);
        Assert.Equal(dia.Id, Assert.Single(Wcf.GetVariacionesTrabajadorByPeriodo("E001", "T6-04", Marzo.AddMonths(1), Marzo.AddMonths(2))).Id);
        // Three in total confirms that the two updates above added no rows.
        Assert.Equal(3, Wcf.GetVariacionesTrabajador("E001", "T6-04", null).Count);
    }

    [Fact]
    public void Removing_a_variation_that_does_not_exist_is_a_fault()
    {
        Alta("T6-05");

        // Alta creates no variations, so each of these removals targets something absent and must
        // fault.
        Assert.Throws<FaultException>(() => Wcf.RemoveVariacionConceptoSalarialTrabajador("E001", "T6-05", Marzo, 1, null));
        Assert.Throws<FaultException>(() => Wcf.RemoveVariacionConceptoDiaHora("E001", "T6-05", Marzo, TipoDiaYHoraEnum.HorasExtra, null));
        Assert.Throws<FaultException>(() => Wcf.RemoveVariacionIT("E001", "T6-05", Marzo, TipoSituacionPeriodoEnum.IncapacidadTemporal, Marzo, null));
    }
}
