/*
 * Ninguno and NoExisteDuplicacion share the value 0, so they compare equal.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public enum RazonDuplicacionEnum
{
    Ninguno = 0,
    NoExisteDuplicacion = 0,
    CambioCondicionesContratacion = 1,
    Recontratacion = 2
}
