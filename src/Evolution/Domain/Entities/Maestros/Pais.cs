/*
 * Entity whose Codigo is an integer, unlike the string codes elsewhere.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Domain.Entities.Maestros;

public class Pais : Entity
{
    public int Codigo { get; set; }
    public string Nombre { get; set; }
}
