/*
 * Empty interface: implementing it requires no members at all.
 */
namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Siltra.LecturaFicheros;

public interface ILecturaFicheroINSSEmpresaService
{
}
