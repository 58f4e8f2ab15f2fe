/*
 * Reads salary agreements through the repository factory. Get returns the agreement with the given
 * Id, and GetAll projects every agreement into list DTOs with ProjectedAsCollection instead of
 * returning the entities.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Application.Dto;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Empresas;

public class ConvenioService : IConvenioService
{
    private readonly IRepositoryFactory repositoryFactory;

    public ConvenioService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public Convenio Get(int id)
    {
        // FirstOrDefault gives null for an unknown id instead of throwing, so callers must check
        // the result before using it.
        return repositoryFactory.GetAll<Convenio>().FirstOrDefault(x => x.Id == id);
    }

    public IList<ConvenioListDto> GetAll()
    {
        return repositoryFactory.GetAll<Convenio>().ProjectedAsCollection<Convenio, ConvenioListDto>();
    }
}
