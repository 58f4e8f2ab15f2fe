/*
 * Salary concept variation of one card for one period, with calculation key and optional amount
 * and units. LaboralService allows one per concept and month and sets ConceptoSalarial from the
 * card's agreement.
 */
using System;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

public class VariacionConceptoSalarial : Entity
{
    public Ficha Ficha { get; set; }
    public DateTime Periodo { get; set; }
    public ConceptoSalarial ConceptoSalarial { get; set; }
    public ClaveCalculoConceptoSalarial ClaveCalculo { get; set; }
    public decimal? Importe { get; set; }
    public decimal? Unidades { get; set; }
}
