/*
 * Four calculation keys valued 0 to 3; SalarioBase is the default.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

public enum ClaveCalculo
{
    SalarioBase,
    SalarioBaseMasAntiguedad,
    ImporteFijo,
    DiasSalario
}
