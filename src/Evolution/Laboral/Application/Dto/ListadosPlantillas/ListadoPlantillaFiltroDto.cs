/*
 * Filter for template listings: required FechaDesde and FechaHasta, optional Anyo, Mes,
 * TrabajadorId and Convenio, and id collections for Centros, Categoria, CNO and Contrato. The
 * collections are null unless set.
 */
using System;
using System.Collections.Generic;

namespace Ralrolio.Evolution.Laboral.Application.Dto.ListadosPlantillas;

public class ListadoPlantillaFiltroDto
{
    public DateTime FechaDesde { get; set; }
    public DateTime FechaHasta { get; set; }
    public int? Anyo { get; set; }
    public int? Mes { get; set; }
    public int? TrabajadorId { get; set; }
    public int? Convenio { get; set; }
    public IEnumerable<int> Centros { get; set; }
    public int Generacion { get; set; }
    public string Trabajador { get; set; }
    public IList<int> Categoria { get; set; }
    public IList<int> CNO { get; set; }
    public IList<int> Contrato { get; set; }
}
