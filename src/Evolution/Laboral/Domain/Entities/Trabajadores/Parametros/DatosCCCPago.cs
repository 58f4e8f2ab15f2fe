/*
 * One payment account entry of a card's payment settings, with its IBAN, amounts and related
 * codes.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;

public class DatosCCCPago : Entity
{
    public string CodigoIban { get; set; }
    public decimal? Importe { get; set; }
    public decimal? ImporteFijo { get; set; }
    // The 20-digit Spanish account code (CCC) inside a Spanish IBAN; null for other accounts.
    public string CCCPago => CodigoIban != null && CodigoIban.Length == 24 && CodigoIban.StartsWith("ES") ? CodigoIban.Substring(4) : null;
    public string CuentaCotizacion { get; set; }
    public string IdiomaPeriodoLiquidacion { get; set; }
    public string Origen { get; set; }
    public string TipoReferencia { get; set; }
    public bool FirmaElectronica { get; set; }
    public string Destino { get; set; }
    public string Ordenado { get; set; }
}
