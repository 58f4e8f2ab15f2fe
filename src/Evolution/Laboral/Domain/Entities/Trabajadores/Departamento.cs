/*
 * Department with a code and a description; a Ficha lists any number of them.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public class Departamento : Entity
{
    public string Codigo { get; set; }
    public string Descripcion { get; set; }
}
