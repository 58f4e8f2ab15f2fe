/*
 * Data reached through DatosContrato.DatosContratoAfiliacion; NivelFormativo is nullable, so an
 * unset level is null rather than SinEstudios, the enum's zero value.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public class DatosContratoAfiliacion : Entity
{
    public TipoNivelFormativo? NivelFormativo { get; set; }
    public string NombreObra { get; set; }
    public string DireccionObra { get; set; }
    public string NumeroRegistroContrato { get; set; }
    public string NumeroRegistroLlamamiento { get; set; }
}
