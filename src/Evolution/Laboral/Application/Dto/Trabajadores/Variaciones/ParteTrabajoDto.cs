using System;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

/// <summary>
/// A sick-leave report of a record card: one per IT variation (leave and return dates).
/// </summary>
public class ParteTrabajoDto
{
    public int IncidenciaTrabajadorId { get; set; }
    public DateTime? FechaBaja { get; set; }
    public DateTime? FechaAlta { get; set; }
}
