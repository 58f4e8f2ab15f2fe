/*
 * Returns the towns of one province, found by reading all towns through the repository factory and
 * keeping those whose Provincia matches the given id.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;

public class PoblacionService : IPoblacionService
{
    private readonly IRepositoryFactory repositoryFactory;

    public PoblacionService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IEnumerable<Poblacion> GetForProvincia(int idProvincia)
    {
        // Towns with no Provincia are skipped by the null test instead of failing on Provincia.Id.
        // An unknown province id gives an empty list.
        return repositoryFactory.GetAll<Poblacion>().Where(x => x.Provincia != null && x.Provincia.Id == idProvincia).ToList();
    }
}
