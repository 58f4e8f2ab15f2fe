/*
 * Contract fetching one Departamento by its id.
 */
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;

public interface IDepartamentoService
{
    Departamento Get(int id);
}
