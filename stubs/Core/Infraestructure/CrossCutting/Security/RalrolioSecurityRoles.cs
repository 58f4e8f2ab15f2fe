// Stand-in for the maker's shared framework (Ralrolio.Core): security role names.
namespace Ralrolio.Core.Infraestructure.CrossCutting.Security;

public enum RalrolioSecurityRoles
{
    AccesoEmpresas
}
