/*
 * Returns every province held by the repository factory as a list made with ToList, with no
 * filtering or ordering, for callers that fill province choices.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;

public class ProvinciaService : IProvinciaService
{
    private readonly IRepositoryFactory repositoryFactory;

    public ProvinciaService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IEnumerable<Provincia> GetAllProvincias()
    {
        return repositoryFactory.GetAll<Provincia>().ToList();
    }
}
