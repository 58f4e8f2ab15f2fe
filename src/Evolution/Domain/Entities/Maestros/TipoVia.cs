/*
 * Catalogue entity with just a Codigo and a Descripcion.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Domain.Entities.Maestros;

public class TipoVia : Entity
{
    public string Codigo { get; set; }
    public string Descripcion { get; set; }
}
