/*
 * Contract listing every Calendario and building the DatosCalendarioDto of a worker's ficha on a
 * given date.
 */
using System;
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

public interface ICalendarioService
{
    IEnumerable<Calendario> GetAll();
    DatosCalendarioDto ObtenerDatosCalendarioFichaTrabajador(int fichaTrabajadorId, DateTime fecha);
}
