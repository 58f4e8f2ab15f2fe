/*
 * Kind of a VariacionDiaHora; together with the month it forms that variation's uniqueness key.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

public enum TipoDiaYHoraEnum
{
    DiasTrabajados,
    HorasExtra,
    HorasComplementarias,
    DiasVacaciones
}
