/*
 * Holds a card's salary concepts (Ficha.DatosConceptosSalariales); the list starts empty, so it is
 * null only if a caller assigns null.
 */
using System.Collections.Generic;
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;

public class DatosConceptosSalarialesTrabajador : Entity
{
    public ICollection<ConceptoSalarialTrabajador> ConceptosSalarialesTrabajador { get; set; } = new List<ConceptoSalarialTrabajador>();
}
