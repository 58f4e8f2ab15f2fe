/*
 * Data reached through DatosContrato.DatosBaja; it holds only the
 * NoCalcularVacacionesNoDisfrutadas flag.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public class DatosBaja : Entity
{
    public bool NoCalcularVacacionesNoDisfrutadas { get; set; }
}
