namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Siltra;

public interface IMovimientoAfiliacionService
{
}
