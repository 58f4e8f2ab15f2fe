namespace Ralrolio.Evolution.Laboral.Application.Binders.Interfaces;

public interface IVariacionesBinder
{
}
