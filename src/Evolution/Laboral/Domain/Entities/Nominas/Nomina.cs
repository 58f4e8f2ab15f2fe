using System;
using System.Collections.Generic;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;

/// <summary>
/// A calculated payslip or extra pay of one worker's record card for one month.
/// </summary>
public class Nomina : Entity
{
    public EmpresaLaboral Empresa { get; set; }
    public Trabajador Trabajador { get; set; }
    public Ficha Ficha { get; set; }
    public DateTime Periodo { get; set; }
    public TipoNomina Tipo { get; set; }
    public string CodigoPagaExtra { get; set; }
    public ICollection<LineaNomina> Lineas { get; set; } = new List<LineaNomina>();
    public decimal Bruto { get; set; }
    public decimal BaseCotizacion { get; set; }
    public decimal PorcentajeIRPF { get; set; }
    public decimal RetencionIRPF { get; set; }
    public decimal Liquido { get; set; }

    // The day-and-hour and IT variations of the month, as the lines that the payslip lists.
    public ICollection<string> Variaciones { get; set; } = new List<string>();
}
