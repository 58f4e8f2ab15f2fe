/*
 * The three payslip kinds; Nomina is 0 and the default.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;

public enum TipoNomina
{
    Nomina,
    PagaExtra,
    Finiquito
}
