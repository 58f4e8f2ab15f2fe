namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Traspaso;

public interface IPlantillaVariacionService
{
}
