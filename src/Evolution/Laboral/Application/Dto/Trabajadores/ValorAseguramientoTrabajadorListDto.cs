/*
 * Carries every field of ValorAseguramientoListadoDto except Total, with Contrato in place of
 * CodigoContrato. It adds Id, CodigoCNO, JornadaReal, NumeroPago, TotalDias, Categoria and
 * PuestoTrabajo. JornadaReal and Jornada are separate nullable decimals, and Desde and Hasta may
 * be null.
 */
using System;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores;

public class ValorAseguramientoTrabajadorListDto
{
    public int Id { get; set; }
    public string CategoriaFunciona { get; set; }
    public string CodigoCNO { get; set; }
    public string CodigoPuestoTrabajo { get; set; }
    public decimal? ComplementoSalarial { get; set; }
    public DateTime? Desde { get; set; }
    public DateTime? Hasta { get; set; }
    public int GrupoCotizacion { get; set; }
    public decimal? JornadaReal { get; set; }
    public int NumeroPago { get; set; }
    public int TotalDias { get; set; }
    public int TotalPeriodos { get; set; }
    public int TrabajadorId { get; set; }
    public string Trabajador { get; set; }
    public string NumSS { get; set; }
    public string Categoria { get; set; }
    public string PuestoTrabajo { get; set; }
    public int NumGeneracion { get; set; }
    public string BajaMotivo { get; set; }
    public int? Contrato { get; set; }
    public string GrupoCNO { get; set; }
    public int CentroId { get; set; }
    public string CentroNombre { get; set; }
    public string CCC { get; set; }
    public string Convenio { get; set; }
    public decimal? Jornada { get; set; }
}
