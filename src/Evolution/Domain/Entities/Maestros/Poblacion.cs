/*
 * Entity with a string Codigo, a Nombre and a reference to its Provincia.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Domain.Entities.Maestros;

public class Poblacion : Entity
{
    public string Codigo { get; set; }
    public string Nombre { get; set; }
    public Provincia Provincia { get; set; }
}
