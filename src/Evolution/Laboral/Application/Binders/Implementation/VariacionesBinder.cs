/*
 * Converts the three kinds of variation held on a Ficha into DTOs: salary-concept variations,
 * day-and-hour variations and IncidenciaTrabajador records. ToDtos merges all three into one list.
 * The ToEntity overloads never create the variation; the caller passes an existing entity, and
 * only the overload's editable fields are overwritten. The injected repository factory is used
 * only while rebuilding the days of a day-and-hour variation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Binders.Interfaces;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Binders.Implementation;

/// <summary>
/// Variation DTOs to entities and back. The period is kept as the first day of its month; the
/// days of a day-and-hour variation are its own entities, replaced in the repository on change.
/// </summary>
public class VariacionesBinder : IVariacionesBinder
{
    private readonly IRepositoryFactory repositoryFactory;

    public VariacionesBinder(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IList<VariacionBaseDto> ToDtos(Ficha ficha)
    {
        // The cast gives Concat a shared element type, VariacionBaseDto. Equal periods are ordered
        // by Id, so two variations of the same month with Ids 7 and 3 list 3 first.
        return ficha.VariacionesConceptoSalarial.Select(x => (VariacionBaseDto)ToDto(x))
            .Concat(ficha.VariacionesDiaHora.Select(ToDto))
            .Concat(ficha.Incidencias.Select(ToDto))
            .OrderBy(x => x.Periodo).ThenBy(x => x.Id).ToList();
    }

    public VariacionConceptoSalarialTrabajadorDto ToDto(VariacionConceptoSalarial variacion)
    {
        // A variation without a Ficha gets NumeroFicha 0. ConceptoSalarial is read without a null
        // check, so it must be set.
        return new VariacionConceptoSalarialTrabajadorDto
        {
            Id = variacion.Id, NumeroFicha = variacion.Ficha?.Numero ?? 0, Periodo = variacion.Periodo,
            CodigoConceptoSalarial = variacion.ConceptoSalarial.Codigo, Descripcion = variacion.ConceptoSalarial.Descripcion,
            ClaveCalculo = variacion.ClaveCalculo, Importe = variacion.Importe, Unidades = variacion.Unidades
        };
    }

    public VariacionDiaYHoraDto ToDto(VariacionDiaHora variacion)
    {
        // Days are listed in date order, whatever order the entity's collection holds them in.
        return new VariacionDiaYHoraDto
        {
            Id = variacion.Id, NumeroFicha = variacion.Ficha?.Numero ?? 0, Periodo = variacion.Periodo, Tipo = variacion.Tipo,
            Dias = variacion.Dias.OrderBy(x => x.Fecha).Select(x => new DiaVariacionDto { Fecha = x.Fecha, Horas = x.Horas }).ToList()
        };
    }

    public VariacionPeriodoITDto ToDto(IncidenciaTrabajador variacion)
    {
        // Id and IncidenciaTrabajadorId both carry the entity's Id. TipoInvalidezCodigo is the
        // member name of the Tipo enum. A missing Ficha gives 0 for both NumeroFicha and
        // FichaTrabajadorId.
        return new VariacionPeriodoITDto
        {
            Id = variacion.Id, IncidenciaTrabajadorId = variacion.Id, NumeroFicha = variacion.Ficha?.Numero ?? 0,
            FichaTrabajadorId = variacion.Ficha?.Id ?? 0, Periodo = variacion.Periodo, Tipo = variacion.Tipo,
            TipoInvalidezCodigo = variacion.Tipo.ToString(), FechaInicio = variacion.FechaInicio, FechaFin = variacion.FechaFin,
            Recaida = variacion.Recaida
        };
    }

    /// <summary>
    /// Only Periodo, ClaveCalculo, Importe and Unidades are copied; ConceptoSalarial and Ficha keep
    /// their current values.
    /// </summary>
    public void ToEntity(VariacionConceptoSalarialTrabajadorDto dto, VariacionConceptoSalarial variacion)
    {
        variacion.Periodo = Mes(dto.Periodo);
        variacion.ClaveCalculo = dto.ClaveCalculo;
        variacion.Importe = dto.Importe;
        variacion.Unidades = dto.Unidades;
    }

    public void ToEntity(VariacionDiaYHoraDto dto, VariacionDiaHora variacion)
    {
        variacion.Periodo = Mes(dto.Periodo);
        variacion.Tipo = dto.Tipo;
        // The old days must be removed from the repository before Clear, because after Clear the
        // collection no longer lists them.
        foreach (DiaVariacion dia in variacion.Dias)
            repositoryFactory.Remove(dia);
        variacion.Dias.Clear();
        // A null Dias list in the DTO leaves the variation with no days at all.
        foreach (DiaVariacionDto dia in dto.Dias ?? new List<DiaVariacionDto>())
        {
            // The time of day is dropped, and each new day is registered with the repository as
            // well as attached to the variation.
            var nuevo = new DiaVariacion { Fecha = dia.Fecha.Date, Horas = dia.Horas };
            repositoryFactory.Add(nuevo);
            variacion.Dias.Add(nuevo);
        }
    }

    public void ToEntity(VariacionPeriodoITDto dto, IncidenciaTrabajador variacion)
    {
        variacion.Periodo = Mes(dto.Periodo);
        variacion.Tipo = dto.Tipo;
        // Null dates stay null; other dates lose their time part.
        variacion.FechaInicio = dto.FechaInicio?.Date;
        variacion.FechaFin = dto.FechaFin?.Date;
        variacion.Recaida = dto.Recaida;
    }

    /// <summary>
    /// Keeps the year and month and sets the day to 1 at midnight, so the 17th at 15:30 becomes the
    /// 1st at 00:00. The result's DateTimeKind is Unspecified.
    /// </summary>
    private static DateTime Mes(DateTime fecha)
    {
        return new DateTime(fecha.Year, fecha.Month, 1);
    }
}
