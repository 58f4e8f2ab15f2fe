/*
 * FichaTrabajadorId, IncidenciaTrabajadorId and ValorAseguramientoTrabajadorId, each an int that
 * defaults to 0.
 */
namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Temporal.Variaciones;

public class PermisoVariacionTemporalDto
{
    public int FichaTrabajadorId { get; set; }
    public int IncidenciaTrabajadorId { get; set; }
    public int ValorAseguramientoTrabajadorId { get; set; }
}
