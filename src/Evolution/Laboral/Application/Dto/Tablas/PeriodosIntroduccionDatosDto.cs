using System;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Tablas;

/// <summary>
/// The days of a month in which a record card is in force, so data can be entered for it.
/// </summary>
public class PeriodosIntroduccionDatosDto
{
    public int FichaTrabajadorId { get; set; }
    public DateTime FechaInicio { get; set; }
    public DateTime FechaFin { get; set; }
}
