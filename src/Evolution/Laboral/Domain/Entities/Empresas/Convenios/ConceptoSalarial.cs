/*
 * Master salary concept: an int code with its description.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

public class ConceptoSalarial : Entity
{
    public int Codigo { get; set; }
    public string Descripcion { get; set; }
}
