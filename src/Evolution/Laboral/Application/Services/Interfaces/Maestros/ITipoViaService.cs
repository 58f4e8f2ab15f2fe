/*
 * Contract that lists every TipoVia, with no filter.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Domain.Entities.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

public interface ITipoViaService
{
    IEnumerable<TipoVia> GetAll();
}
