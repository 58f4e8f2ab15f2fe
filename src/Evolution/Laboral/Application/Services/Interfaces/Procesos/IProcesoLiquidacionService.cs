/*
 * Contract fetching a ProcesoLiquidacion and its RangoPeriodos by process id, and a list of
 * strings for an RNT page and an optional RLC page.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Procesos;

public interface IProcesoLiquidacionService
{
    ProcesoLiquidacion Get(int id);
    RangoPeriodos ObtenerPeriodoProceso(int procesoId);
    IList<string> ObtenerErroresPaginacion(int paginaRNT, int? paginaRLC);
}
