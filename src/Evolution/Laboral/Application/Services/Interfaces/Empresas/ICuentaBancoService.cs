/*
 * Contract listing the CuentaBanco entries of a centre given by its id.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Domain.Entities.Bancos;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;

public interface ICuentaBancoService
{
    IEnumerable<CuentaBanco> ObtenerBancosCentro(int centroId);
}
