/*
 * Same data as DIListadoDto, but five members carry other names: Codigo, CodigoConvenio,
 * Trabajador, NumSeg and TipoBajaIT stand where that class has CodigoIT, Convenio,
 * ApellidosNombre, NumSegSoc and BajaIT. Every other member matches in both name and type.
 */
using System;

namespace Ralrolio.Evolution.Laboral.Application.Dto.ListadosPlantillas;

public class DIsListadoPlantillaDto
{
    public string Codigo { get; set; }
    public string CodigoConvenio { get; set; }
    public string Trabajador { get; set; }
    public string NumSeg { get; set; }
    public string TipoBajaIT { get; set; }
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
