/*
 * Returns every country held by the repository factory as a list made with ToList, unfiltered and
 * in the order the repository yields them.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;

public class PaisService : IPaisService
{
    private readonly IRepositoryFactory repositoryFactory;

    public PaisService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IEnumerable<Pais> GetAll()
    {
        return repositoryFactory.GetAll<Pais>().ToList();
    }
}
