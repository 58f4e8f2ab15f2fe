/*
 * Account entity with IBAN, a Principal flag and TipoCuenta, which defaults to Cotizacion.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Domain.Entities.Bancos;

public class CuentaBanco : Entity
{
    public string IBAN { get; set; }
    public bool Principal { get; set; }
    public TipoCuentaBanco TipoCuenta { get; set; }
}
