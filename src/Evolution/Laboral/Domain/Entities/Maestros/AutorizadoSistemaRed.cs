/*
 * An authorisation holder's key and name, plus two directory paths: one for the Siltra
 * installation and one for AFI files.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

public class AutorizadoSistemaRed : Entity
{
    public string ClaveAutorizacion { get; set; }
    public string NombreTitularAutorizacion { get; set; }
    public string DirectorioInstalacionSiltra { get; set; }
    public string DirectorioFicherosAfi { get; set; }
}
