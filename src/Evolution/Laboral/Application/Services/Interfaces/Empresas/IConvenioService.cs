/*
 * Contract for reading one Convenio by id, or every convenio as ConvenioListDto rows.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;

public interface IConvenioService
{
    Convenio Get(int id);
    IList<ConvenioListDto> GetAll();
}
