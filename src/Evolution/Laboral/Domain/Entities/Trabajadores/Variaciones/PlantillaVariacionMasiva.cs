/*
 * Template with a code, a name and a Tipo that is free text rather than an enum.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

public class PlantillaVariacionMasiva : Entity
{
    public string Codigo { get; set; }
    public string Nombre { get; set; }
    public string Tipo { get; set; }
}
