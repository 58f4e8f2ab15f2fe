/*
 * Keeps imported IRPF totals, meaning perceptions and withholdings per worker and fiscal year.
 * Obtener lists the totals of one company's workers for a year, and Guardar replaces a worker's
 * total for a year. DeclaracionService reads these totals and shows them beside the sums taken
 * from payslips.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Nominas;

public class AcumuladoIRPFService : IAcumuladoIRPFService
{
    private readonly IRepositoryFactory repositoryFactory;

    public AcumuladoIRPFService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IList<AcumuladoIRPF> Obtener(int empresaLaboralId, int ejercicio)
    {
        // Totals whose worker has no company are left out by the Empresa null test. The list is
        // ordered by worker code.
        return repositoryFactory.GetAll<AcumuladoIRPF>(x => x.Trabajador)
            .Where(x => x.Ejercicio == ejercicio && x.Trabajador.Empresa != null && x.Trabajador.Empresa.Id == empresaLaboralId)
            .OrderBy(x => x.Trabajador.CodigoTrabajador)
            .ToList();
    }

    public AcumuladoIRPF Guardar(Trabajador trabajador, int ejercicio, decimal percepciones, decimal retenciones)
    {
        // At most one earlier total per worker and year is found and removed, then a new total is
        // added in its place. The return value is that earlier total, or null when there was none,
        // not the new one.
        AcumuladoIRPF anterior = repositoryFactory.GetAll<AcumuladoIRPF>().FirstOrDefault(x => x.Trabajador == trabajador && x.Ejercicio == ejercicio);
        if (anterior != null)
            repositoryFactory.Remove(anterior);
        repositoryFactory.Add(new AcumuladoIRPF { Trabajador = trabajador, Ejercicio = ejercicio, Percepciones = percepciones, Retenciones = retenciones });
        return anterior;
    }
}
