/*
 * List row of CCC payment data: Id, CuentaCotizacion, six text fields, and FirmaElectronica as the
 * only flag.
 */
namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores;

public class DatosCCCPagoListDto
{
    public int Id { get; set; }
    public string CuentaCotizacion { get; set; }
    public string IdiomaPeriodoLiquidacion { get; set; }
    public string Origen { get; set; }
    public string TipoReferencia { get; set; }
    public bool FirmaElectronica { get; set; }
    public string Destino { get; set; }
    public string Ordenado { get; set; }
}
