/*
 * Entity that pairs a permission Name with an Empresa held in Ambit.
 */
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Empresas;

namespace Ralrolio.Evolution.Domain.Entities.Authorization;

public class RalrolioPermission : Entity
{
    public string Name { get; set; }
    public Empresa Ambit { get; set; }
}
