using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

public class IncidenciaTrabajador : Entity
{
}
