/*
 * Returns every employment contract held by the repository factory, copied into a list by ToList,
 * with no filtering or ordering applied.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Maestros;

public class ContratoService : IContratoService
{
    private readonly IRepositoryFactory repositoryFactory;

    public ContratoService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IEnumerable<Contrato> GetAll()
    {
        return repositoryFactory.GetAll<Contrato>().ToList();
    }
}
