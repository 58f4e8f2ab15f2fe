/*
 * An extra payment of a convenio, with a code, a description and the MesPago month number.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

public class PagaExtra : Entity
{
    public string Codigo { get; set; }
    public string Descripcion { get; set; }
    public int MesPago { get; set; }
}
