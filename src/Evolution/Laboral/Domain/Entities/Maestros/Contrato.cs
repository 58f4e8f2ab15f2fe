/*
 * A master contract type: an int Codigo and a description.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

public class Contrato : Entity
{
    public int Codigo { get; set; }
    public string Descripcion { get; set; }
}
