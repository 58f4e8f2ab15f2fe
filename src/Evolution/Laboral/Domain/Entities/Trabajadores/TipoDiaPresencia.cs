/*
 * Day type for each weekday in DatosContrato; Laborable is 0, so it is the default.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public enum TipoDiaPresencia
{
    Laborable,
    Festivo,
    Descanso
}
