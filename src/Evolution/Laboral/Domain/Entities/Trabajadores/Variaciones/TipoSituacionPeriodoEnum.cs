/*
 * Kind of an incidence, and part of the key of month, kind and start date that keeps incidences
 * unique per card.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

public enum TipoSituacionPeriodoEnum
{
    IncapacidadTemporal,
    AccidenteTrabajo,
    EnfermedadProfesional,
    Maternidad,
    RiesgoEmbarazo,
    CuidadoMenorCancer
}
