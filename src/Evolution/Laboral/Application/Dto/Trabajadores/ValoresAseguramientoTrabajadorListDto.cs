/*
 * Four fields also found on ValorAseguramientoTrabajadorListDto, without an Id, dates or totals.
 */
namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores;

public class ValoresAseguramientoTrabajadorListDto
{
    public string CategoriaFunciona { get; set; }
    public string CodigoCNO { get; set; }
    public string CodigoPuestoTrabajo { get; set; }
    public decimal? ComplementoSalarial { get; set; }
}
