// Stand-in for the maker's shared framework (Ralrolio.Core): application principal.
using System.Security.Principal;

namespace Ralrolio.Core.Application.Authentication;

public class Principal<TPermission, TAmbit, TPermissionDto, TAmbitDto, TRoleDto> : IPrincipal
{
    public IIdentity Identity { get; } = new GenericIdentity(string.Empty);

    public bool IsInRole(string role)
    {
        return false;
    }
}
