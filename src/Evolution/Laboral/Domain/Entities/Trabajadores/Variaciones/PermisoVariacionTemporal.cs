/*
 * Links a card with one IncidenciaTrabajador and one ValorAseguramientoTrabajador; the three
 * references are independent and may be null.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

public class PermisoVariacionTemporal : Entity
{
    public Ficha FichaTrabajador { get; set; }
    public IncidenciaTrabajador IncidenciaTrabajador { get; set; }
    public ValorAseguramientoTrabajador ValorAseguramientoTrabajador { get; set; }
}
