/*
 * Extra pay that PagaExtraTrabajador points to, identified here only by its Codigo.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.PagasExtra;

public class PagaExtraCentro : Entity
{
    public string Codigo { get; set; }
}
