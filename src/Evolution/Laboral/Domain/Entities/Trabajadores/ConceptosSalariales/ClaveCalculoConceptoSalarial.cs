/*
 * How a worker concept is calculated; ImporteFijo is 0 and the default.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;

public enum ClaveCalculoConceptoSalarial
{
    ImporteFijo,
    PorDia,
    PorHora,
    Porcentaje
}
