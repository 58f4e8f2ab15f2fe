/*
 * Address entity made of string parts, from NombreVia to Movil; Numero and Piso are strings too.
 * TipoVia, Provincia and Poblacion are linked entities, so ApplicationInitializer walks into them
 * when it loads data.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Domain.Entities.Maestros;

public class Domicilio : Entity
{
    public TipoVia TipoVia { get; set; }
    public string NombreVia { get; set; }
    public string Numero { get; set; }
    public string Escalera { get; set; }
    public string Piso { get; set; }
    public string Puerta { get; set; }
    public Provincia Provincia { get; set; }
    public Poblacion Poblacion { get; set; }
    public string CodigoPostal { get; set; }
    public string Email { get; set; }
    public string Telefono { get; set; }
    public string Movil { get; set; }
}
