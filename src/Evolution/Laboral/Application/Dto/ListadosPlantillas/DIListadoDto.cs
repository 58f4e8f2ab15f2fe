/*
 * Flat row of a DI listing: worker and convenio labels, IT code and description, incidence dates
 * and phases, generation and period numbers, and the nullable BaseReguladora amounts and
 * PorcentajeBaseReg. Integer fields default to 0 and nullable ones to null, so missing data
 * appears as 0 or null. BajaIT, FaseAccidente and Origen are strings.
 */
using System;

namespace Ralrolio.Evolution.Laboral.Application.Dto.ListadosPlantillas;

public class DIListadoDto
{
    public string CodigoIT { get; set; }
    public string Convenio { get; set; }
    public string ApellidosNombre { get; set; }
    public string NumSegSoc { get; set; }
    public string BajaIT { get; set; }
    public string DescripcionIT { get; set; }
    public string FaseAccidente { get; set; }
    public DateTime? FechaInicioIncidencia { get; set; }
    public DateTime? FechaFinIncidencia { get; set; }
    public int NumeroGeneracion { get; set; }
    public int TrabajadorId { get; set; }
    public int Total { get; set; }
    public int FichaTrabajadorId { get; set; }
    public int Mes { get; set; }
    public int Generacion { get; set; }
    public int Anyo { get; set; }
    public decimal? BaseReguladora { get; set; }
    public decimal? BaseReguladoraIncidencia { get; set; }
    public string FaseIncidencia { get; set; }
    public string NumeroParte { get; set; }
    public string Observaciones { get; set; }
    public string Origen { get; set; }
    public decimal? PorcentajeBaseReg { get; set; }
}
