/*
 * Calculation mode of a card; Normal is 0, the value a new Ficha starts with.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public enum TipoCalculoTrabajador
{
    Normal,
    Manual
}
