/*
 * Builds payroll reports as Informe tables from payslips that have already been stored.
 * ObtenerNominas picks the payslips through INominasService, and the report methods group the list
 * they are given by worker, department or salary concept. Each report ends with a TOTAL row taken
 * from the whole list, so a caller can pass the same list to several reports and get matching
 * totals. An empty list gives a report with only the TOTAL row, with zero sums and zero workers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Informes;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Listados;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Listados;

/// <summary>
/// Payroll listings computed from the stored payslips.
/// </summary>
public class ListadoService : IListadoService
{
    private readonly INominasService nominasService;

    public ListadoService(INominasService nominasService)
    {
        this.nominasService = nominasService;
    }

    /// <summary>
    /// The company's stored payslips of the kinds asked, of the months from desde's to hasta's, by worker.
    /// </summary>
    public IList<Nomina> ObtenerNominas(EmpresaLaboral empresa, DateTime desde, DateTime hasta, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito)
    {
        // Passing null as the worker asks for every worker of the company. Normal payslips are
        // kept when incluirNomina is set and extra pays when incluirPagaExtra is set. Any other
        // kind falls to incluirFiniquito. LINQ's OrderBy is stable, so the period order from
        // INominasService still holds within each worker.
        return nominasService.ObtenerNominas(empresa, null, desde, hasta)
            .Where(x => x.Tipo == TipoNomina.Nomina ? incluirNomina : x.Tipo == TipoNomina.PagaExtra ? incluirPagaExtra : incluirFiniquito)
            .OrderBy(x => x.Trabajador.CodigoTrabajador).ToList();
    }

    public Informe ResumenNomina(IList<Nomina> nominas)
    {
        var informe = new Informe("Resumen de nómina", "Código", "Trabajador", "NIF", "Bruto", "Retención IRPF", "Líquido");
        // Groups come out in the order each worker first appears in the list. One row gives each
        // worker's summed gross pay, IRPF withholding and net pay across all their payslips in the
        // list.
        foreach (IGrouping<Trabajador, Nomina> g in nominas.GroupBy(x => x.Trabajador))
            informe.Fila(g.Key.CodigoTrabajador, g.Key.NombreCompleto, g.Key.NifCif, g.Sum(x => x.Bruto), g.Sum(x => x.RetencionIRPF), g.Sum(x => x.Liquido));
        // The worker count uses Distinct over Trabajador references, so a worker with several
        // payslips counts once.
        informe.Fila("TOTAL", nominas.Select(x => x.Trabajador).Distinct().Count() + " trabajadores", "", nominas.Sum(x => x.Bruto), nominas.Sum(x => x.RetencionIRPF), nominas.Sum(x => x.Liquido));
        return informe;
    }

    public Informe DetalleNomina(IList<Nomina> nominas)
    {
        var informe = new Informe("Detalle de nómina", "Código", "Trabajador", "Tipo", "Concepto", "Descripción", "Unidades", "Precio", "Importe");
        // For each worker, every line of every payslip becomes a row. The Tipo column shows the
        // extra-pay code when there is one, otherwise the name of the payslip kind. Three rows
        // then follow with the worker's summed gross, withholding and net pay, with the unit and
        // price cells left null.
        foreach (IGrouping<Trabajador, Nomina> g in nominas.GroupBy(x => x.Trabajador))
        {
            foreach (Nomina nomina in g)
                foreach (LineaNomina linea in nomina.Lineas)
                    informe.Fila(g.Key.CodigoTrabajador, g.Key.NombreCompleto, nomina.CodigoPagaExtra ?? nomina.Tipo.ToString(), linea.CodigoConcepto, linea.Descripcion, linea.Unidades, linea.Precio, linea.Importe);
            informe.Fila(g.Key.CodigoTrabajador, g.Key.NombreCompleto, "", "", "Bruto", null, null, g.Sum(x => x.Bruto));
            informe.Fila(g.Key.CodigoTrabajador, g.Key.NombreCompleto, "", "", "Retención IRPF", null, null, g.Sum(x => x.RetencionIRPF));
            informe.Fila(g.Key.CodigoTrabajador, g.Key.NombreCompleto, "", "", "Líquido", null, null, g.Sum(x => x.Liquido));
        }
        return informe;
    }

    /// <summary>
    /// The gross pay of each payslip goes in equal parts to the departments of its card (to "no
    /// department" when it has none), so the total is the gross pay of all payslips.
    /// </summary>
    public Informe GastosDepartamentos(IList<Nomina> nominas)
    {
        var informe = new Informe("Gastos por departamento", "Departamento", "Descripción", "Trabajadores", "Bruto");
        // Reparto splits each payslip into department shares. After flattening, one worker can
        // appear in several department groups and in several shares of the same group.
        var partes = nominas.SelectMany(Reparto).ToList();
        // OrderBy on Key == null sorts false before true, so the "Sin departamento" group comes
        // last and the others follow department code.
        foreach (var g in partes.GroupBy(x => x.Departamento).OrderBy(x => x.Key == null).ThenBy(x => x.Key?.Codigo))
            informe.Fila(g.Key?.Codigo ?? "", g.Key?.Descripcion ?? "Sin departamento", g.Select(x => x.Trabajador).Distinct().Count(), g.Sum(x => x.Importe));
        informe.Fila("TOTAL", "", nominas.Select(x => x.Trabajador).Distinct().Count(), nominas.Sum(x => x.Bruto));
        return informe;
    }

    public Informe CuadroConceptosSalariales(IList<Nomina> nominas)
    {
        var informe = new Informe("Cuadro de conceptos salariales", "Concepto", "Descripción", "Trabajadores", "Importe");
        // Each line is paired with its payslip's worker so each concept row can count distinct
        // workers. Lines with no concept code, such as the single line of an extra pay, form one
        // group with a null key, and the default string order puts that group first.
        var lineas = nominas.SelectMany(n => n.Lineas.Select(l => new { n.Trabajador, Linea = l })).ToList();
        foreach (var g in lineas.GroupBy(x => x.Linea.CodigoConcepto).OrderBy(x => x.Key))
            informe.Fila(g.Key, g.First().Linea.Descripcion, g.Select(x => x.Trabajador).Distinct().Count(), g.Sum(x => x.Linea.Importe));
        informe.Fila("TOTAL", "", nominas.Select(x => x.Trabajador).Distinct().Count(), lineas.Sum(x => x.Linea.Importe));
        return informe;
    }

    private static IEnumerable<(Departamento Departamento, Trabajador Trabajador, decimal Importe)> Reparto(Nomina nomina)
    {
        // A payslip with no card, or a card with no departments, gets an empty list, and the whole
        // gross pay goes to the null department.
        List<Departamento> departamentos = nomina.Ficha?.Departamentos.OrderBy(x => x.Codigo).ToList() ?? new List<Departamento>();
        if (departamentos.Count == 0)
            yield return (null, nomina.Trabajador, nomina.Bruto);
        // Each department except the last gets the gross pay divided by the department count,
        // rounded to 2 decimals with Math.Round's default banker's rounding. The last gets what is
        // left so the shares add up exactly. For example, a gross of 100 over 3 departments gives
        // 33.33, 33.33 and 100 - 33.33 * 2 = 33.34.
        decimal parte = departamentos.Count == 0 ? 0 : Math.Round(nomina.Bruto / departamentos.Count, 2);
        for (int i = 0; i < departamentos.Count; i++)
            yield return (departamentos[i], nomina.Trabajador, i < departamentos.Count - 1 ? parte : nomina.Bruto - parte * i);
    }
}
