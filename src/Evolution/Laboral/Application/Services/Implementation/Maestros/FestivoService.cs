/*
 * Returns every holiday held by the repository factory as a list made with ToList, with no
 * filtering by date, region or company and no ordering.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;

public class FestivoService : IFestivoService
{
    private readonly IRepositoryFactory repositoryFactory;

    public FestivoService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IEnumerable<Festivo> GetAll()
    {
        return repositoryFactory.GetAll<Festivo>().ToList();
    }
}
