/*
 * Two values; Hombre is 0, so it is the default value.
 */
namespace Ralrolio.Evolution.Domain.Entities.Maestros;

public enum TipoSexo
{
    Hombre,
    Mujer
}
