using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Procesos;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Procesos;

/// <summary>
/// Payroll processes are not stored: the process of a company and month is built when asked.
/// Its id is yyyyMM × 1000 + the company's id (202603001: company 1, March 2026).
/// </summary>
public class ProcesoLiquidacionService : IProcesoLiquidacionService
{
    private readonly IRepositoryFactory repositoryFactory;

    public ProcesoLiquidacionService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    /// <summary>
    /// The process of that id, or null when its company or month does not exist.
    /// </summary>
    public ProcesoLiquidacion Get(int id)
    {
        int anyo = id / 100000, mes = id / 1000 % 100;
        EmpresaLaboral empresa = repositoryFactory.GetAll<EmpresaLaboral>().FirstOrDefault(x => x.Id == id % 1000);
        if (empresa == null || anyo < 1 || mes < 1 || mes > 12)
            return null;
        DateTime inicio = new DateTime(anyo, mes, 1);
        return new ProcesoLiquidacion
        {
            Id = id,
            EmpresaLaboral = empresa,
            Dias = DateTime.DaysInMonth(anyo, mes),
            FechaBase = inicio,
            FechaEfecto = inicio.AddMonths(1).AddDays(-1),
            Idioma = empresa.MainCentro?.Idioma,
            Tipo = "Nomina"
        };
    }

    public RangoPeriodos ObtenerPeriodoProceso(int procesoId)
    {
        ProcesoLiquidacion proceso = Get(procesoId);
        return proceso == null ? null : new RangoPeriodos { FechaInicio = proceso.FechaBase.Value, FechaFin = proceso.FechaEfecto.Value, EmpresaLaboral = proceso.EmpresaLaboral };
    }

    /// <summary>
    /// The page numbers of the RNT and of the RLC (when given) must be positive.
    /// </summary>
    public IList<string> ObtenerErroresPaginacion(int paginaRNT, int? paginaRLC)
    {
        var errores = new List<string>();
        if (paginaRNT < 1)
            errores.Add(string.Format("La página de la RNT ({0}) debe ser mayor que cero", paginaRNT));
        if (paginaRLC < 1)
            errores.Add(string.Format("La página del RLC ({0}) debe ser mayor que cero", paginaRLC));
        return errores;
    }
}
