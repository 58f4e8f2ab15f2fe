/*
 * Declares an empty DTO class; its instances carry no data.
 */
namespace Ralrolio.Evolution.Application.Dto.Security;

public class RalrolioRoleDto
{
}
