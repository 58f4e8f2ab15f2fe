/*
 * Contract for a worker's temporary variations: the PermisoVariacionTemporal entries between two
 * dates, and per ficha its VariacionTemporalPeriodoIT periods and PeriodoValoresAseguramientoDto
 * periods.
 */
using System;
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Temporal.Variaciones;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Trabajadores;

public interface IPermisoVariacionTemporalService
{
    IList<PermisoVariacionTemporal> ObtenerPermisosVariacionesTemporales(int trabajadorId, DateTime desde, DateTime hasta);
    IEnumerable<VariacionTemporalPeriodoIT> ObtenerPeriodosITPorFicha(int fichaId);
    IEnumerable<PeriodoValoresAseguramientoDto> ObtenerPeriodosValoresAsegFichaTrabajador(int fichaId);
}
