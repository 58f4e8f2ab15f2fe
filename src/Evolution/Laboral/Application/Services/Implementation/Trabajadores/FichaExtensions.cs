using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Trabajadores;

/// <summary>
/// What the worker services read from the record cards: the cards of every worker, whether a card
/// or an IT variation is in force in a period, and the insurance values and working day that a
/// card holds (one of each per card, with the card's Id).
/// </summary>
internal static class FichaExtensions
{
    public static IEnumerable<Ficha> Fichas(this IRepositoryFactory repositoryFactory)
    {
        return repositoryFactory.GetAll<Trabajador>().ToList().SelectMany(x => x.Fichas);
    }

    public static Ficha Ficha(this IRepositoryFactory repositoryFactory, int fichaId)
    {
        return repositoryFactory.Fichas().FirstOrDefault(x => x.Id == fichaId);
    }

    public static bool EnVigor(this Ficha ficha, DateTime desde, DateTime hasta)
    {
        return ficha.FechaAlta.Date <= hasta.Date && (ficha.FechaBaja == null || ficha.FechaBaja.Value.Date >= desde.Date);
    }

    public static bool EnVigor(this IncidenciaTrabajador incidencia, DateTime desde, DateTime hasta)
    {
        return incidencia.FechaInicio?.Date <= hasta.Date && (incidencia.FechaFin == null || incidencia.FechaFin.Value.Date >= desde.Date);
    }

    /// <summary>
    /// Days from the later start to the earlier end, both counted (an open end counts to hasta).
    /// </summary>
    public static int Dias(DateTime? inicio, DateTime? fin, DateTime desde, DateTime hasta)
    {
        DateTime a = inicio > desde ? inicio.Value : desde;
        DateTime b = fin < hasta ? fin.Value : hasta;
        return (b.Date - a.Date).Days + 1;
    }

    public static ValorAseguramientoTrabajador ValorAseguramiento(this Ficha ficha)
    {
        Categoria categoria = ficha.DatosIdentificacion?.CategoriaConvenio;
        return new ValorAseguramientoTrabajador
        {
            Id = ficha.Id,
            CategoriaFunciona = categoria?.Descripcion,
            CodigoPuestoTrabajo = categoria?.Codigo.ToString(),
            CodigoCNO = ficha.DatosIdentificacion?.CodigoCNO?.Codigo,
            Desde = ficha.FechaAlta,
            Hasta = ficha.FechaBaja,
            GrupoCotizacion = ficha.DatosContrato?.Tarifa ?? 0,
            JornadaReal = ficha.DatosContrato?.CoeficienteTiempoParcial,
            NumeroPago = 1
        };
    }

    public static Jornada Jornada(this Ficha ficha)
    {
        bool parcial = ficha.DatosContrato?.ContratoTiempoParcial == true;
        return new Jornada { Id = ficha.Id, Completa = !parcial, Parcial = parcial };
    }
}
