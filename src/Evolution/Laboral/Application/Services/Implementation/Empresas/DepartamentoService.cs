/*
 * Looks up one department by Id through the repository factory with FirstOrDefault, so a missing
 * Id gives null rather than an exception.
 */
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Empresas;

public class DepartamentoService : IDepartamentoService
{
    private readonly IRepositoryFactory repositoryFactory;

    public DepartamentoService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public Departamento Get(int id)
    {
        return repositoryFactory.GetAll<Departamento>().FirstOrDefault(x => x.Id == id);
    }
}
