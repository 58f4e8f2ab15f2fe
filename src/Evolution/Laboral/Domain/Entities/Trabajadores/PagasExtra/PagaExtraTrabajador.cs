/*
 * A card's extra pay: the PagaExtraCentro it follows plus optional distribution, fixed amount and
 * calculation key, each null when not set.
 */
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.PagasExtra;

public class PagaExtraTrabajador : Entity
{
    public PagaExtraCentro PagaExtraCentro { get; set; }
    public DistribucionPagasExtra? DistribucionPagasExtra { get; set; }
    public decimal? ImporteFijo { get; set; }
    public ClaveCalculo? ClaveCalculo { get; set; }
}
