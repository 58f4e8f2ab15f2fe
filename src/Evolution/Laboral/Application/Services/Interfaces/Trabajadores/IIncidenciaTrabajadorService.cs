/*
 * Contract for a worker's incidents: the IncapacidadesTemporales of a ficha between two dates and
 * their count by worker, year and optional month. It also offers lookups by year, month, company
 * and generation for data-entry periods, fichas and DI listings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Evolution.Laboral.Application.Dto.ListadosPlantillas;
using Ralrolio.Evolution.Laboral.Application.Dto.Tablas;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Temporal.Variaciones;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Trabajadores;

public interface IIncidenciaTrabajadorService
{
    VariacionPeriodoITListadoDto ObtenerIncapacidadesTemporalesPorFichaTrabajador(int fichaTrabajadorId, DateTime fechaDesde, DateTime fechaHasta);
    /// <summary>
    /// Returns IQueryable, so callers can compose further and the query runs only when enumerated.
    /// </summary>
    IQueryable<Trabajador> ObtenerTrabajadoresParaRetrocesoFecha(int anyo, int mes, int empresaLaboralId, int numGeneracion);
    IList<PeriodosIntroduccionDatosDto> ObtenerPeriodosIntroduccionDatos(int anyo, int mes, int empresaLaboralId, int numGeneracion);
    int ObtenerCountIncapacidadesTemporales(int trabajadorId, int anyo, int? mes);
    IEnumerable<Ficha> ObtenerFichaTrabajadorParaDIs(int anyo, int centroId, int convenioId, int generacion, int trabajadorId);
    IEnumerable<DIListadoDto> ObtenerDIsListadosPlantilla(IList<int> fichasTrabajadorIds, DateTime fechaDesde, DateTime fechaHasta);
}
