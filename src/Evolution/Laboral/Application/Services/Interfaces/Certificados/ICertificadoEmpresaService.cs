using Ficheros.Contratos;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Certificados;

public interface ICertificadoEmpresaService
{
    /// <summary>
    /// The unemployment certificate of a card with a leave date.
    /// </summary>
    CertificadoEmpresa ObtenerCertificadoCese(Ficha ficha);
}
