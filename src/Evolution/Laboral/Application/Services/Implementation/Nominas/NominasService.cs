/*
 * CalcularNominas and CalcularPagasExtra both walk the months from Meses and the cards from
 * Fichas. Each builds an unsaved Nomina through Nueva and hands it to Guardar, so recalculating a
 * period overwrites payslips instead of adding duplicates. Monthly payslips get one line per card
 * concept, one line per concept variation of the month, and text entries for day/hour variations
 * and incidences. Extra pays get a single line priced by CalculadoraNomina.ImportePagaExtra. Every
 * payslip goes through CalculadoraNomina.Calcular before it is stored. ObtenerNominas reads back
 * what was stored, and the listing and declaration services rely on it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MotorNominas;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Trabajadores;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.PagasExtra;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Nominas;

/// <summary>
/// Gathers for each card in force in a month its concepts and the month's variations, has the
/// payroll engine compute the payslip and stores it, replacing the one of the same company,
/// worker, card, month, kind and extra-pay code.
/// </summary>
public class NominasService : INominasService
{
    private readonly IRepositoryFactory repositoryFactory;

    public NominasService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    /// <summary>
    /// One payslip for each card in force at some day of each month.
    /// </summary>
    public IList<Nomina> CalcularNominas(EmpresaLaboral empresa, Trabajador trabajador, DateTime desde, DateTime hasta)
    {
        // ToList forces the lazy query so every payslip is calculated and saved before the list is
        // returned. A worker with two cards in force in one month gets two payslips for that
        // month.
        return Meses(desde, hasta).SelectMany(mes => Fichas(empresa, trabajador, mes).Select(ficha => Guardar(NominaDelMes(ficha, mes)))).ToList();
    }

    /// <summary>
    /// For the worker's last card in force in each month, each extra pay paid (on the last day of
    /// its agreement's MesPago) in the month or within diasAntesCobro days after it; the extra pay
    /// is stored in its payment month.
    /// </summary>
    public IList<Nomina> CalcularPagasExtra(EmpresaLaboral empresa, Trabajador trabajador, DateTime desde, DateTime hasta, int diasAntesCobro)
    {
        // Collects the extra pays produced in this call. The check before adding uses this list,
        // not the repository.
        var pagas = new List<Nomina>();
        foreach (DateTime mes in Meses(desde, hasta))
            foreach (Ficha ficha in Fichas(empresa, trabajador, mes).GroupBy(x => x.Trabajador).Select(x => x.Last()))
                foreach (PagaExtraTrabajador paga in ficha.PagasExtra)
                {
                    // The worker's extra pay is matched to the agreement's definition by the code
                    // of its centre extra pay. A card with no agreement, or with no matching code,
                    // is skipped.
                    PagaExtra definicion = ficha.Convenio?.PagasExtra.FirstOrDefault(x => x.Codigo == paga.PagaExtraCentro?.Codigo);
                    // Months outside 1 to 12 are skipped, because the DateTime constructor on the
                    // next line would otherwise throw.
                    if (definicion == null || definicion.MesPago < 1 || definicion.MesPago > 12)
                        continue;
                    // The payment day is the last day of MesPago, tried in the current year and
                    // then the next. It must fall between the start of the month and
                    // diasAntesCobro - 1 days after the start of the next month. For example, in
                    // month 6 with MesPago 7 and diasAntesCobro 31, the candidate is day 31 of
                    // month 7, which is within the window and is stored in month 7. With
                    // diasAntesCobro 0, only a payment inside the month itself qualifies.
                    DateTime? pago = new[] { mes.Year, mes.Year + 1 }.Select(x => new DateTime(x, definicion.MesPago, 1).AddMonths(1).AddDays(-1))
                        .Where(x => x >= mes && x <= mes.AddMonths(1).AddDays(diasAntesCobro - 1)).Cast<DateTime?>().FirstOrDefault();
                    if (pago == null)
                        continue;
                    // The extra pay is dated in its payment month, not in the month being walked.
                    DateTime periodo = Mes(pago.Value);
                    // With a wide diasAntesCobro, the same payment can fall inside the windows of
                    // two walked months. This check keeps one payslip per card, period and
                    // extra-pay code within a single call.
                    if (!pagas.Any(x => x.Ficha == ficha && x.Periodo == periodo && x.CodigoPagaExtra == definicion.Codigo))
                        pagas.Add(Guardar(PagaDelMes(ficha, paga, definicion, periodo)));
                }
        return pagas;
    }

    public IList<Nomina> ObtenerNominas(EmpresaLaboral empresa, Trabajador trabajador, DateTime desde, DateTime hasta)
    {
        // Both limits become the first day of their month and are compared inclusively, so any day
        // in the last month includes that whole month. A null worker means all workers of the
        // company.
        DateTime primero = Mes(desde), ultimo = Mes(hasta);
        return repositoryFactory.GetAll<Nomina>()
            .Where(x => x.Empresa == empresa && (trabajador == null || x.Trabajador == trabajador) && x.Periodo >= primero && x.Periodo <= ultimo)
            .OrderBy(x => x.Periodo).ThenBy(x => x.Trabajador.CodigoTrabajador).ThenBy(x => x.Ficha.Numero).ThenBy(x => x.Tipo).ThenBy(x => x.CodigoPagaExtra)
            .ToList();
    }

    private Nomina NominaDelMes(Ficha ficha, DateTime mes)
    {
        // The last day of the month, used to test which incidences are in force.
        DateTime fin = mes.AddMonths(1).AddDays(-1);
        // Nueva fills in company, worker, card and IRPF rate. A card with no IRPF data gets a rate
        // of 0.
        Nomina nomina = Nueva(ficha, mes, TipoNomina.Nomina, null);
        ICollection<ConceptoSalarialTrabajador> conceptos = Conceptos(ficha);
        // A card with no concept data gives an empty collection from Conceptos, so the payslip
        // starts with no fixed lines.
        foreach (ConceptoSalarialTrabajador concepto in conceptos.OrderBy(x => x.ConceptoSalarialMaestro.Codigo))
            nomina.Lineas.Add(new LineaNomina { CodigoConcepto = concepto.ConceptoSalarialMaestro.Codigo, Descripcion = concepto.ConceptoSalarialMaestro.Descripcion, Importe = concepto.ImporteInformado });

        // A variation by units is priced at the card's amount of the concept; else it is its amount.
        foreach (var variacion in ficha.VariacionesConceptoSalarial.Where(x => Mes(x.Periodo) == mes).OrderBy(x => x.ConceptoSalarial.Codigo))
            nomina.Lineas.Add(new LineaNomina
            {
                CodigoConcepto = variacion.ConceptoSalarial.Codigo,
                Descripcion = variacion.ConceptoSalarial.Descripcion,
                Unidades = variacion.Unidades,
                Precio = variacion.Unidades.HasValue ? conceptos.Where(x => x.ConceptoSalarialMaestro.Codigo == variacion.ConceptoSalarial.Codigo).Sum(x => x.ImporteInformado) : (decimal?)null,
                Importe = variacion.Importe ?? 0m
            });

        // Each day/hour variation of the month becomes one text entry with its number of days, its
        // summed hours (missing hours count as 0) and the dates in day order, all formatted with
        // the invariant culture.
        foreach (var variacion in ficha.VariacionesDiaHora.Where(x => Mes(x.Periodo) == mes).OrderBy(x => x.Tipo))
            nomina.Variaciones.Add(string.Format(CultureInfo.InvariantCulture, "{0}: {1} dias, {2:0.##} horas ({3})", variacion.Tipo, variacion.Dias.Count, variacion.Dias.Sum(x => x.Horas ?? 0m),
                string.Join(", ", variacion.Dias.OrderBy(x => x.Fecha).Select(x => x.Fecha.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)))));
        // Incidences in force at any point of the month are listed by start date. One with no end
        // date is shown as "sin alta".
        foreach (var it in ficha.Incidencias.Where(x => x.EnVigor(mes, fin)).OrderBy(x => x.FechaInicio))
            nomina.Variaciones.Add(string.Format(CultureInfo.InvariantCulture, "{0}{1}: desde {2:dd/MM/yyyy} {3}", it.Tipo, it.Recaida ? " (recaida)" : string.Empty, it.FechaInicio,
                it.FechaFin.HasValue ? it.FechaFin.Value.ToString("'hasta 'dd/MM/yyyy", CultureInfo.InvariantCulture) : "sin alta"));

        // Calcular runs on the fully built payslip, after all lines are added, so what it sets
        // reflects every line.
        CalculadoraNomina.Calcular(nomina);
        return nomina;
    }

    private Nomina PagaDelMes(Ficha ficha, PagaExtraTrabajador paga, PagaExtra definicion, DateTime periodo)
    {
        Nomina nomina = Nueva(ficha, periodo, TipoNomina.PagaExtra, definicion.Codigo);
        // Concept amounts are summed per code into a dictionary that ImportePagaExtra uses with
        // the worker's ClaveCalculo. Its other input is the worker's fixed amount, ImporteFijo.
        var conceptos = Conceptos(ficha).GroupBy(x => x.ConceptoSalarialMaestro.Codigo).ToDictionary(x => x.Key, x => x.Sum(y => y.ImporteInformado));
        // The single line has no concept code, so reports by concept group it under a null code.
        nomina.Lineas.Add(new LineaNomina { Descripcion = definicion.Descripcion, Importe = CalculadoraNomina.ImportePagaExtra(paga.ImporteFijo, paga.ClaveCalculo, conceptos) });
        CalculadoraNomina.Calcular(nomina);
        return nomina;
    }

    private static Nomina Nueva(Ficha ficha, DateTime periodo, TipoNomina tipo, string codigoPagaExtra)
    {
        return new Nomina
        {
            Empresa = ficha.Trabajador.Empresa, Trabajador = ficha.Trabajador, Ficha = ficha, Periodo = periodo, Tipo = tipo,
            CodigoPagaExtra = codigoPagaExtra, PorcentajeIRPF = ficha.DatosIRPF?.PorcentajeRetencion ?? 0m
        };
    }

    private Nomina Guardar(Nomina nomina)
    {
        // A payslip matches when all six keys are equal. Normal payslips have a null extra-pay
        // code, and null == null holds, so they match each other on that key.
        foreach (Nomina anterior in repositoryFactory.GetAll<Nomina>().Where(x => x.Empresa == nomina.Empresa && x.Trabajador == nomina.Trabajador && x.Ficha == nomina.Ficha
                                                                               && x.Periodo == nomina.Periodo && x.Tipo == nomina.Tipo && x.CodigoPagaExtra == nomina.CodigoPagaExtra))
        {
            // The old payslip's lines are removed along with it, so no line is left behind from an
            // earlier calculation.
            foreach (LineaNomina linea in anterior.Lineas)
                repositoryFactory.Remove(linea);
            repositoryFactory.Remove(anterior);
        }
        // New lines are added before their payslip. The same instance is returned so callers get
        // the stored object.
        foreach (LineaNomina linea in nomina.Lineas)
            repositoryFactory.Add(linea);
        repositoryFactory.Add(nomina);
        return nomina;
    }

    private IEnumerable<Ficha> Fichas(EmpresaLaboral empresa, Trabajador trabajador, DateTime mes)
    {
        // A card counts when EnVigor accepts the span from the first to the last day of the month.
        // Cards come ordered by worker code and then by card number.
        DateTime fin = mes.AddMonths(1).AddDays(-1);
        return repositoryFactory.GetAll<Trabajador>().Where(x => x.Empresa == empresa && (trabajador == null || x == trabajador)).OrderBy(x => x.CodigoTrabajador)
            .SelectMany(x => x.Fichas.Where(f => f.EnVigor(mes, fin)).OrderBy(f => f.Numero)).ToList();
    }

    private static ICollection<ConceptoSalarialTrabajador> Conceptos(Ficha ficha)
    {
        // Returns an empty list when the card has no concept data, so callers never get null.
        return ficha.DatosConceptosSalariales?.ConceptosSalarialesTrabajador ?? new List<ConceptoSalarialTrabajador>();
    }

    private static IEnumerable<DateTime> Meses(DateTime desde, DateTime hasta)
    {
        // Yields the first day of each month from desde's month to hasta's month. Nothing is
        // yielded when hasta's month comes before desde's.
        for (DateTime mes = Mes(desde); mes <= Mes(hasta); mes = mes.AddMonths(1))
            yield return mes;
    }

    /// <summary>
    /// Drops the day and the time of day, so two dates in the same month compare equal.
    /// </summary>
    private static DateTime Mes(DateTime fecha) => new DateTime(fecha.Year, fecha.Month, 1);
}
