namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;

public interface IAcumuladoIRPFService
{
}
