/*
 * A contribution group number with its description.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

public class LimiteGrupoTarifa : Entity
{
    public int GrupoCotizacion { get; set; }
    public string Descripcion { get; set; }
}
