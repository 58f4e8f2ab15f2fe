/*
 * Used nullable in DatosFormasPago.FormaDePago, so unset means null there rather than
 * Transferencia.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public enum MetodoPagoEnum
{
    Transferencia,
    Cheque,
    Efectivo
}
