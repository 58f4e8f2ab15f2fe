/*
 * One worker's row in a template: centre, ficha and worker ids, name, convenio, category, CNO
 * code, contract type, GrupoCotizacion, payment date and number, ComplementoSalarial, CCC payment
 * code, PorcentajeIT and page numbers. PaginaRLC may be null, while PaginaRNT defaults to 0.
 */
using System;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

public class PlantillaTrabajadorDto
{
    public int CentroId { get; set; }
    public int FichaTrabajadorId { get; set; }
    public int TrabajadorId { get; set; }
    public string ApellidoNombreTrabajador { get; set; }
    public string CodigoConvenio { get; set; }
    public DateTime? FechaBajaFicha { get; set; }
    public int? CodigoCategoria { get; set; }
    public string CodigoCNO { get; set; }
    public int? TipoContrato { get; set; }
    public int GrupoCotizacion { get; set; }
    public DateTime? FechaPago { get; set; }
    public int NumeroPago { get; set; }
    public decimal? ComplementoSalarial { get; set; }
    public string CCCPagoCodigo { get; set; }
    public decimal? PorcentajeIT { get; set; }
    public int? PaginaRLC { get; set; }
    public int PaginaRNT { get; set; }
}
