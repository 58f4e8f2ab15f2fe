using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;

public interface IAcumuladoIRPFService
{
    /// <summary>
    /// The accumulations of the year of the company's workers.
    /// </summary>
    IList<AcumuladoIRPF> Obtener(int empresaLaboralId, int ejercicio);

    /// <summary>
    /// Stores the worker's accumulation of the year, replacing the one it had; returns the one replaced (null if none).
    /// </summary>
    AcumuladoIRPF Guardar(Trabajador trabajador, int ejercicio, decimal percepciones, decimal retenciones);
}
