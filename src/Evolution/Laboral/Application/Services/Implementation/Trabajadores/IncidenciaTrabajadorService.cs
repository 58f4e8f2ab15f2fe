using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Binders.Interfaces;
using Ralrolio.Evolution.Laboral.Application.Dto.ListadosPlantillas;
using Ralrolio.Evolution.Laboral.Application.Dto.Tablas;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Temporal.Variaciones;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Trabajadores;

/// <summary>
/// Queries over the IT (sick-leave) variations of the record cards (Ficha.Incidencias).
/// </summary>
public class IncidenciaTrabajadorService : IIncidenciaTrabajadorService
{
    private readonly IRepositoryFactory repositoryFactory;
    private readonly IVariacionesBinder variacionesBinder;

    public IncidenciaTrabajadorService(IRepositoryFactory repositoryFactory, IVariacionesBinder variacionesBinder)
    {
        this.repositoryFactory = repositoryFactory;
        this.variacionesBinder = variacionesBinder;
    }

    /// <summary>
    /// The card's IT variations: those in force at some day of the period justify the absence in
    /// it, the others do not. An unknown card fails.
    /// </summary>
    public VariacionPeriodoITListadoDto ObtenerIncapacidadesTemporalesPorFichaTrabajador(int fichaTrabajadorId, DateTime fechaDesde, DateTime fechaHasta)
    {
        var its = repositoryFactory.Ficha(fichaTrabajadorId).Incidencias.OrderBy(x => x.FechaInicio).ToLookup(x => x.EnVigor(fechaDesde, fechaHasta), variacionesBinder.ToDto);
        return new VariacionPeriodoITListadoDto { Justifican = its[true].ToList(), NoJustifican = its[false].ToList() };
    }

    /// <summary>
    /// The workers of the company with a card in force in the month.
    /// </summary>
    public IQueryable<Trabajador> ObtenerTrabajadoresParaRetrocesoFecha(int anyo, int mes, int empresaLaboralId, int numGeneracion)
    {
        return FichasDelMes(anyo, mes, empresaLaboralId).Select(x => x.Trabajador).Distinct().AsQueryable();
    }

    /// <summary>
    /// For each card of the company in force in the month, the days of the month it covers.
    /// </summary>
    public IList<PeriodosIntroduccionDatosDto> ObtenerPeriodosIntroduccionDatos(int anyo, int mes, int empresaLaboralId, int numGeneracion)
    {
        DateTime desde = new DateTime(anyo, mes, 1), hasta = desde.AddMonths(1).AddDays(-1);
        return FichasDelMes(anyo, mes, empresaLaboralId).Select(x => new PeriodosIntroduccionDatosDto
        {
            FichaTrabajadorId = x.Id,
            FechaInicio = x.FechaAlta > desde ? x.FechaAlta : desde,
            FechaFin = x.FechaBaja < hasta ? x.FechaBaja.Value : hasta
        }).ToList();
    }

    /// <summary>
    /// The worker's IT variations in force at some day of the year, or of its month when one is given.
    /// </summary>
    public int ObtenerCountIncapacidadesTemporales(int trabajadorId, int anyo, int? mes)
    {
        DateTime desde = new DateTime(anyo, mes ?? 1, 1), hasta = mes.HasValue ? desde.AddMonths(1).AddDays(-1) : new DateTime(anyo, 12, 31);
        return repositoryFactory.Fichas().Where(x => x.Trabajador.Id == trabajadorId).SelectMany(x => x.Incidencias).Count(x => x.EnVigor(desde, hasta));
    }

    /// <summary>
    /// The cards in force at some day of the year that match the centre, agreement and worker
    /// given (0: any).
    /// </summary>
    public IEnumerable<Ficha> ObtenerFichaTrabajadorParaDIs(int anyo, int centroId, int convenioId, int generacion, int trabajadorId)
    {
        return repositoryFactory.Fichas().Where(x => x.EnVigor(new DateTime(anyo, 1, 1), new DateTime(anyo, 12, 31))
                                                     && (centroId <= 0 || x.DatosIdentificacion?.CentroTrabajo?.Id == centroId)
                                                     && (convenioId <= 0 || x.Convenio?.Id == convenioId)
                                                     && (trabajadorId <= 0 || x.Trabajador.Id == trabajadorId)).ToList();
    }

    /// <summary>
    /// A row for each IT variation of those cards in force in the period, with its days in it.
    /// </summary>
    public IEnumerable<DIListadoDto> ObtenerDIsListadosPlantilla(IList<int> fichasTrabajadorIds, DateTime fechaDesde, DateTime fechaHasta)
    {
        return repositoryFactory.Fichas().Where(x => fichasTrabajadorIds.Contains(x.Id))
            .SelectMany(x => x.Incidencias.Where(i => i.EnVigor(fechaDesde, fechaHasta)).OrderBy(i => i.FechaInicio), (x, i) => new DIListadoDto
            {
                CodigoIT = ((int)i.Tipo).ToString(),
                DescripcionIT = i.Tipo.ToString(),
                BajaIT = i.Recaida ? "Recaida" : "Baja",
                FechaInicioIncidencia = i.FechaInicio,
                FechaFinIncidencia = i.FechaFin,
                Total = FichaExtensions.Dias(i.FechaInicio, i.FechaFin, fechaDesde, fechaHasta),
                Convenio = x.Convenio?.Codigo,
                ApellidosNombre = x.Nombre,
                NumSegSoc = x.NumSeguridadSocial,
                TrabajadorId = x.Trabajador.Id,
                FichaTrabajadorId = x.Id,
                NumeroGeneracion = 1,
                Generacion = 1,
                Anyo = fechaDesde.Year,
                Mes = fechaDesde.Month
            }).ToList();
    }

    private IEnumerable<Ficha> FichasDelMes(int anyo, int mes, int empresaLaboralId)
    {
        DateTime desde = new DateTime(anyo, mes, 1);
        return repositoryFactory.Fichas().Where(x => x.Trabajador.Empresa?.Id == empresaLaboralId && x.EnVigor(desde, desde.AddMonths(1).AddDays(-1))).ToList();
    }
}
