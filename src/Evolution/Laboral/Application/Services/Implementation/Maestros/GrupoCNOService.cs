/*
 * Returns every CNO group held by the repository factory, copied into a list by ToList so the
 * caller enumerates it without going back to the repository.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;

public class GrupoCNOService : IGrupoCNOService
{
    private readonly IRepositoryFactory repositoryFactory;

    public GrupoCNOService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IEnumerable<GrupoCNO> GetAll()
    {
        return repositoryFactory.GetAll<GrupoCNO>().ToList();
    }
}
