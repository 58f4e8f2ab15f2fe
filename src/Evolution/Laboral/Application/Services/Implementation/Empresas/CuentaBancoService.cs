/*
 * Finds the bank accounts of one work centre by looking through every labour company's main centre
 * and its other centres, and returns their accounts as a list.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Empresas;

public class CuentaBancoService : ICuentaBancoService
{
    private readonly IRepositoryFactory repositoryFactory;

    public CuentaBancoService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    /// <summary>
    /// The bank accounts of the centre; an unknown centre has none.
    /// </summary>
    public IEnumerable<CuentaBanco> ObtenerBancosCentro(int centroId)
    {
        // Every company is loaded with ToList before the search. The main centre is put in front
        // of Centros, and a null main centre is dropped by the c != null test. An unknown centre
        // id matches nothing and gives an empty list.
        return repositoryFactory.GetAll<EmpresaLaboral>().ToList().SelectMany(e => new[] { e.MainCentro }.Concat(e.Centros))
            .Where(c => c != null && c.Id == centroId).SelectMany(c => c.CuentasBanco).ToList();
    }
}
