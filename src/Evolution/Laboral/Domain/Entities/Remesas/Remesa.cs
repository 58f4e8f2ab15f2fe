using System;
using System.Collections.Generic;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Remesas;

/// <summary>
/// A bank remittance of the net pay of a period's payslips.
/// </summary>
public class Remesa : Entity
{
    public EmpresaLaboral Empresa { get; set; }
    public DateTime Periodo { get; set; }
    public DateTime Fecha { get; set; }
    public decimal Importe { get; set; }
    public ICollection<Nomina> Nominas { get; set; } = new List<Nomina>();
}
