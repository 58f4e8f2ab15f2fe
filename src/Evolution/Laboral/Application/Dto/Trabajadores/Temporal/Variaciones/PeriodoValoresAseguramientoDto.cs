/*
 * FechaInicio and FechaFin, which may be null, for the record identified by
 * ValorAseguramientoTrabajadorId.
 */
using System;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Temporal.Variaciones;

public class PeriodoValoresAseguramientoDto
{
    public DateTime? FechaInicio { get; set; }
    public DateTime? FechaFin { get; set; }
    public int ValorAseguramientoTrabajadorId { get; set; }
}
