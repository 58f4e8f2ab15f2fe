/*
 * Two ways to spread extra payments; NoProrrateada is 0 and the default.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

public enum DistribucionPagasExtra
{
    NoProrrateada,
    Prorrateada
}
