/*
 * Whether an amount is Bruto or Neto; Bruto is 0.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;

public enum BrutoNetoTrabajador
{
    Bruto,
    Neto
}
