/*
 * An occupation code with its description, grouped under a GrupoCNO.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

public class CodigoCNO : Entity
{
    public string Codigo { get; set; }
    public string Descripcion { get; set; }
    public GrupoCNO GrupoCNO { get; set; }
}
