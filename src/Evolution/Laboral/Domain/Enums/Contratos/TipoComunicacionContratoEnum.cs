/*
 * Kinds of contract communication; Contrato is the zero value.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Enums.Contratos;

public enum TipoComunicacionContratoEnum
{
    Contrato,
    LlamamientoFijoDiscontinuo,
    BajaLlamamientoFijoDiscontinuo
}
