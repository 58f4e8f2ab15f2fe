using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Temporal.Variaciones;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Trabajadores;

/// <summary>
/// The temporary variations of a worker: its IT variations, each with the card it is on and
/// that card's insurance values. Nothing is stored; they are read from the cards.
/// </summary>
public class PermisoVariacionTemporalService : IPermisoVariacionTemporalService
{
    private readonly IRepositoryFactory repositoryFactory;

    public PermisoVariacionTemporalService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IList<PermisoVariacionTemporal> ObtenerPermisosVariacionesTemporales(int trabajadorId, DateTime desde, DateTime hasta)
    {
        return repositoryFactory.Fichas().Where(x => x.Trabajador.Id == trabajadorId).OrderBy(x => x.Numero)
            .SelectMany(x => x.Incidencias.Where(i => i.EnVigor(desde, hasta)).OrderBy(i => i.FechaInicio), (x, i) => new PermisoVariacionTemporal
            {
                FichaTrabajador = x,
                IncidenciaTrabajador = i,
                ValorAseguramientoTrabajador = x.ValorAseguramiento()
            }).ToList();
    }

    public IEnumerable<VariacionTemporalPeriodoIT> ObtenerPeriodosITPorFicha(int fichaId)
    {
        return repositoryFactory.Ficha(fichaId).Incidencias.OrderBy(x => x.FechaInicio)
            .Select(x => new VariacionTemporalPeriodoIT { IncidenciaTrabajadorId = x.Id, FechaInicio = x.FechaInicio, FechaFin = x.FechaFin }).ToList();
    }

    /// <summary>
    /// A card holds one set of insurance values, in force from its start to its end.
    /// </summary>
    public IEnumerable<PeriodoValoresAseguramientoDto> ObtenerPeriodosValoresAsegFichaTrabajador(int fichaId)
    {
        Ficha ficha = repositoryFactory.Ficha(fichaId);
        return new[] { new PeriodoValoresAseguramientoDto { ValorAseguramientoTrabajadorId = ficha.Id, FechaInicio = ficha.FechaAlta, FechaFin = ficha.FechaBaja } };
    }
}
