/*
 * Variation kinds; ConceptoSalarial is the zero value, and the values follow declaration order.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

public enum TipoConceptoSalarialEnum
{
    ConceptoSalarial,
    DiaYHora,
    IncapacidadTemporal
}
