/*
 * Filter for bulk work over fichas: Anyo, Mes, centre, convenio and generation ids, FechaInicial
 * and FechaFinal as strings, and a Trabajador text. The optional id lists are null unless set.
 */
using System.Collections.Generic;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

public class FichaMasivaFiltro
{
    public int Anyo { get; set; }
    public int Mes { get; set; }
    public int CentroId { get; set; }
    public int ConvenioId { get; set; }
    public int NumGeneracion { get; set; }
    public string FechaInicial { get; set; }
    public string FechaFinal { get; set; }
    public string Trabajador { get; set; }
    public IList<int> Categorias { get; set; }
    public IList<int> CodigosCNO { get; set; }
    public IList<int> Contratos { get; set; }
    public IList<int> IdFichasTrabajadores { get; set; }
}
