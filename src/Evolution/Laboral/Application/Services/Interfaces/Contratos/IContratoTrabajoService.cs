namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Contratos;

public interface IContratoTrabajoService
{
}
