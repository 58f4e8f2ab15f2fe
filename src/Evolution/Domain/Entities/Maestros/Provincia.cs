/*
 * Entity with Codigo and Nombre. Its Poblaciones collection starts as an empty list, not null.
 */
using System.Collections.Generic;
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Domain.Entities.Maestros;

public class Provincia : Entity
{
    public string Codigo { get; set; }
    public string Nombre { get; set; }
    public ICollection<Poblacion> Poblaciones { get; set; } = new List<Poblacion>();
}
