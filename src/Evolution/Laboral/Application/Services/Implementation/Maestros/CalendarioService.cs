using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;

public class CalendarioService : ICalendarioService
{
    private readonly IRepositoryFactory repositoryFactory;

    public CalendarioService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    /// <summary>
    /// The calendars of the companies: every year of the calendar each centre uses, given with
    /// the company (Empresa) it is read for.
    /// </summary>
    public IEnumerable<Calendario> GetAll()
    {
        var calendarios = repositoryFactory.GetAll<Calendario>().ToList();
        return repositoryFactory.GetAll<EmpresaLaboral>().ToList().SelectMany(e =>
        {
            var codigos = new[] { e.MainCentro }.Concat(e.Centros).Where(c => c?.Calendario != null).Select(c => c.Calendario.Codigo).ToList();
            return calendarios.Where(c => codigos.Contains(c.Codigo)).Select(c => new Calendario
            {
                Id = c.Id, Codigo = c.Codigo, Anyo = c.Anyo, Descripcion = c.Descripcion, Festivos = c.Festivos, Empresa = e
            });
        }).ToList();
    }

    /// <summary>
    /// Working days of the year of fecha and of the year before for the card: the weekdays with
    /// presence hours (Monday to Friday when it has none) that are not holidays of its centre's
    /// calendar; and the agreement's working days.
    /// </summary>
    public DatosCalendarioDto ObtenerDatosCalendarioFichaTrabajador(int fichaTrabajadorId, DateTime fecha)
    {
        Ficha ficha = repositoryFactory.GetAll<Trabajador>().SelectMany(x => x.Fichas).FirstOrDefault(x => x.Id == fichaTrabajadorId);
        return new DatosCalendarioDto
        {
            DiasTrabajables = DiasTrabajables(ficha, fecha.Year),
            DiasTrabajablesAnterior = DiasTrabajables(ficha, fecha.Year - 1),
            DiasTrabajablesConvenio = ficha.Convenio?.DiasTrabajables ?? 0
        };
    }

    private int DiasTrabajables(Ficha ficha, int anyo)
    {
        string codigo = ficha.DatosIdentificacion?.CentroTrabajo?.Calendario?.Codigo;
        var festivos = repositoryFactory.GetAll<Calendario>().Where(x => x.Codigo == codigo && x.Anyo == anyo)
            .SelectMany(x => x.Festivos).Select(x => x.Fecha.Date).ToList();
        DatosContrato c = ficha.DatosContrato;
        decimal[] horas = { c.HorasDePresenciaDomingo, c.HorasDePresenciaLunes, c.HorasDePresenciaMartes, c.HorasDePresenciaMiercoles,
            c.HorasDePresenciaJueves, c.HorasDePresenciaViernes, c.HorasDePresenciaSabado };
        bool conHoras = horas.Any(h => h > 0);
        DateTime inicio = new DateTime(anyo, 1, 1);
        return Enumerable.Range(0, DateTime.IsLeapYear(anyo) ? 366 : 365).Select(d => inicio.AddDays(d))
            .Count(d => (conHoras ? horas[(int)d.DayOfWeek] > 0 : d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday)
                        && !festivos.Contains(d));
    }
}
