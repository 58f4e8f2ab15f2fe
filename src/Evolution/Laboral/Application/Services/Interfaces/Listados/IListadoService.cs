namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Listados;

public interface IListadoService
{
}
