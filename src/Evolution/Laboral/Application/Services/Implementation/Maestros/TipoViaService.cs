/*
 * Returns every street type held by the repository factory as a list made with ToList, unfiltered
 * and in the order the repository yields them.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;

public class TipoViaService : ITipoViaService
{
    private readonly IRepositoryFactory repositoryFactory;

    public TipoViaService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IEnumerable<TipoVia> GetAll()
    {
        return repositoryFactory.GetAll<TipoVia>().ToList();
    }
}
