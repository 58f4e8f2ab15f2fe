using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

public class Centro : Entity
{
    public string Codigo { get; set; }
    public string Nombre { get; set; }
    public string Idioma { get; set; }
    public Convenio Convenio { get; set; }
}
