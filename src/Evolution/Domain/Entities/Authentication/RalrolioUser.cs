/*
 * User entity with UserName, Mail and a stored PasswordHash. Its Permissions collection starts as
 * an empty list, so a new user has no permissions.
 */
using System.Collections.Generic;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Authorization;

namespace Ralrolio.Evolution.Domain.Entities.Authentication;

public class RalrolioUser : Entity
{
    public string UserName { get; set; }
    public string Mail { get; set; }
    public string PasswordHash { get; set; }
    public ICollection<RalrolioPermission> Permissions { get; set; } = new List<RalrolioPermission>();
}
