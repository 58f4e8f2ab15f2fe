/*
 * Declares an empty DTO class with no members of its own.
 */
namespace Ralrolio.Evolution.Application.Dto.Empresas;

public class EmpresaSelectableDto
{
}
