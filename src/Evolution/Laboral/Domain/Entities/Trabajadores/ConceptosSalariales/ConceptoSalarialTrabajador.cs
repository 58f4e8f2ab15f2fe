/*
 * A worker's own salary concept: the master ConceptoSalarial, an entered amount, an optional
 * calculation key and Bruto/Neto choice, and nested associated concepts of the same type. The
 * nullable enums keep "unset" distinct from value 0.
 */
using System.Collections.Generic;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;

public class ConceptoSalarialTrabajador : Entity
{
    public ConceptoSalarial ConceptoSalarialMaestro { get; set; }
    public decimal ImporteInformado { get; set; }
    public ClaveCalculoConceptoSalarial? ClaveCalculo { get; set; }
    public BrutoNetoTrabajador? BrutoNetoTrabajador { get; set; }
    public ICollection<ConceptoSalarialTrabajador> ConceptosAsociados { get; set; } = new List<ConceptoSalarialTrabajador>();
}
