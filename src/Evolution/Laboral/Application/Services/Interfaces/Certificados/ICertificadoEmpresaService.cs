namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Certificados;

public interface ICertificadoEmpresaService
{
}
