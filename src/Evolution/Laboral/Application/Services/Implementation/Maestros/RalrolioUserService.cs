/*
 * Reads application users through the repository factory. Get returns the user with the given Id,
 * or null when none matches. GetAll returns every user as a list made with ToList.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Authentication;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;

public class RalrolioUserService : IRalrolioUserService
{
    private readonly IRepositoryFactory repositoryFactory;

    public RalrolioUserService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public RalrolioUser Get(int id)
    {
        return repositoryFactory.GetAll<RalrolioUser>().FirstOrDefault(x => x.Id == id);
    }

    public IEnumerable<RalrolioUser> GetAll()
    {
        return repositoryFactory.GetAll<RalrolioUser>().ToList();
    }
}
