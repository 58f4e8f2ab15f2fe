namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Remesas;

public interface IRemesaService
{
}
