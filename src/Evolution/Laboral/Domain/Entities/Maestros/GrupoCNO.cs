/*
 * A CNO group: a string code with its description.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

public class GrupoCNO : Entity
{
    public string Codigo { get; set; }
    public string Descripcion { get; set; }
}
