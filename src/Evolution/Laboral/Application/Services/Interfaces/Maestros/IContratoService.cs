/*
 * Contract that lists every Contrato master record, with no filter.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

public interface IContratoService
{
    IEnumerable<Contrato> GetAll();
}
