/*
 * Two account kinds; Cotizacion is 0 and so is the default value.
 */
namespace Ralrolio.Evolution.Domain.Entities.Bancos;

public enum TipoCuentaBanco
{
    Cotizacion,
    Pago
}
