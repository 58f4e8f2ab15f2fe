/*
 * Flat row for a worker listing: TrabajadorId, Nombre, NumSeguridadSocial and three dates that may
 * be null. Sexo defaults to Hombre, the enum's zero value.
 */
using System;
using Ralrolio.Evolution.Domain.Entities.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Listados;

public class TrabajadorListadoDto
{
    public int TrabajadorId { get; set; }
    public string Nombre { get; set; }
    public string NumSeguridadSocial { get; set; }
    public DateTime? FechaAlta { get; set; }
    public DateTime? FechaBaja { get; set; }
    public DateTime? FechaAntiguedad { get; set; }
    public TipoSexo Sexo { get; set; }
}
