/*
 * Payroll side of a shared Empresa, with its centres and a MainCentro kept apart from the Centros
 * list.
 */
using System.Collections.Generic;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Empresas;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

public class EmpresaLaboral : Entity
{
    public Empresa Empresa { get; set; }
    public ICollection<Centro> Centros { get; set; } = new List<Centro>();
    public Centro MainCentro { get; set; }
}
