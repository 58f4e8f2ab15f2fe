/*
 * Parameters of a Liquidacion process: Id, Dias, FechaBase and FechaEfecto, which may be null,
 * Idioma, a Provisional flag and Tipo as a string.
 */
using System;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Procesos.Liquidacion;

public class ProcesoLiquidacionDto
{
    public int Id { get; set; }
    public int Dias { get; set; }
    public DateTime? FechaBase { get; set; }
    public DateTime? FechaEfecto { get; set; }
    public string Idioma { get; set; }
    public bool Provisional { get; set; }
    public string Tipo { get; set; }
}
