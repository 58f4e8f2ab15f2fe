/*
 * Quarters with explicit values 6, 9, 12 and 15; casting to int yields those values, not 0 to 3.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

public enum TipoPeriodoEnum
{
    PrimerTrimestre = 6,
    SegundoTrimestre = 9,
    TercerTrimestre = 12,
    CuartoTrimestre = 15
}
