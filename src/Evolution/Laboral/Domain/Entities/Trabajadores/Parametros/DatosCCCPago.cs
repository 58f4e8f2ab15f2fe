using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;

public class DatosCCCPago : Entity
{
    public string CodigoIban { get; set; }
    public decimal? Importe { get; set; }
    public decimal? ImporteFijo { get; set; }
    public string CCCPago { get; set; }
    public string CuentaCotizacion { get; set; }
    public string IdiomaPeriodoLiquidacion { get; set; }
    public string Origen { get; set; }
    public string TipoReferencia { get; set; }
    public bool FirmaElectronica { get; set; }
    public string Destino { get; set; }
    public string Ordenado { get; set; }
}
