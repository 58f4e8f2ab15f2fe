/*
 * A yearly calendar of Festivo days; calendars with no Empresa are the only ones AltaEmpresa will
 * pick by code.
 */
using System.Collections.Generic;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

public class Calendario : Entity
{
    public string Codigo { get; set; }
    public int Anyo { get; set; }
    public string Descripcion { get; set; }
    public ICollection<Festivo> Festivos { get; set; } = new List<Festivo>();
    public EmpresaLaboral Empresa { get; set; }
}
