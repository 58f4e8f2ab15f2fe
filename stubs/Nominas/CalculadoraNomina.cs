// Stand-in for the payroll engine: it computes a payslip from the data it is given (lines, gross, IRPF retention, net); the project's service gathers the card's concepts and the month's variations and stores the result.
using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;

namespace MotorNominas;

public static class CalculadoraNomina
{
    public const int ConceptoSalarioBase = 1;
    public const int ConceptoAntiguedad = 3;

    /// <summary>
    /// A line with units is worth units × price; the gross is the sum of the lines, the IRPF
    /// retention the payslip's rate (percent) of the gross, the net the gross less the retention.
    /// </summary>
    public static void Calcular(Nomina nomina)
    {
        foreach (LineaNomina linea in nomina.Lineas.Where(x => x.Unidades.HasValue))
            linea.Importe = Redondear(linea.Unidades.Value * (linea.Precio ?? 0m));
        nomina.Bruto = nomina.Lineas.Sum(x => x.Importe);
        nomina.BaseCotizacion = nomina.Bruto;
        nomina.RetencionIRPF = Redondear(nomina.Bruto * nomina.PorcentajeIRPF / 100m);
        nomina.Liquido = nomina.Bruto - nomina.RetencionIRPF;
    }

    /// <summary>
    /// An extra pay is its fixed amount when it has one; else its key takes from the card's
    /// concepts (code -> amount): SalarioBase concept 1, SalarioBaseMasAntiguedad concepts 1 and 3
    /// (seniority), DiasSalario 30 days of salary (every concept of the month), ImporteFijo with no
    /// amount 0. No key counts as SalarioBase.
    /// </summary>
    public static decimal ImportePagaExtra(decimal? importeFijo, ClaveCalculo? clave, IDictionary<int, decimal> conceptos)
    {
        if (importeFijo.HasValue)
            return importeFijo.Value;
        decimal Concepto(int codigo) => conceptos.TryGetValue(codigo, out decimal importe) ? importe : 0m;
        switch (clave ?? ClaveCalculo.SalarioBase)
        {
            case ClaveCalculo.SalarioBase: return Concepto(ConceptoSalarioBase);
            case ClaveCalculo.SalarioBaseMasAntiguedad: return Concepto(ConceptoSalarioBase) + Concepto(ConceptoAntiguedad);
            case ClaveCalculo.DiasSalario: return conceptos.Values.Sum();
            default: return 0m;
        }
    }

    private static decimal Redondear(decimal importe) => Math.Round(importe, 2, MidpointRounding.AwayFromZero);
}
