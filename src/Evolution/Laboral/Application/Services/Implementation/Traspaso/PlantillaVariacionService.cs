/*
 * Supplies the pieces of a bulk variation template: stored templates by code, the CSV header for a
 * template's type, and the fichas in force for a company in a month. The header is the five common
 * columns followed by the type's own columns. One ficha per worker is returned, ordered by worker
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Traspaso;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Traspaso;

public class PlantillaVariacionService : IPlantillaVariacionService
{
    private static readonly string[] Comunes = { "Periodo", "CodigoEmpresa", "CodigoTrabajador", "NumeroFicha", "Trabajador" };

    /// <summary>
    /// These are the known types and their extra columns. The lookup is case-sensitive, and a type
    /// missing here makes Cabecera throw.
    /// </summary>
    private static readonly Dictionary<string, string[]> ColumnasTipo = new Dictionary<string, string[]>
    {
        ["ConceptoSalarial"] = new[] { "CodigoConcepto", "Importe", "Unidades" },
        ["DiaYHora"] = new[] { "Tipo", "Fecha", "Horas" },
        ["IncapacidadTemporal"] = new[] { "Tipo", "FechaBaja", "FechaAlta" }
    };

    private readonly IRepositoryFactory repositoryFactory;

    public PlantillaVariacionService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IList<PlantillaVariacionMasiva> ObtenerPlantillas()
    {
        return repositoryFactory.GetAll<PlantillaVariacionMasiva>().OrderBy(x => x.Codigo).ToList();
    }

    public PlantillaVariacionMasiva ObtenerPlantilla(string codigo)
    {
        return repositoryFactory.GetAll<PlantillaVariacionMasiva>().FirstOrDefault(x => x.Codigo == codigo)
            ?? throw new InvalidOperationException(string.Format("No existe la plantilla de variación {0}", codigo));
    }

    public string[] Cabecera(PlantillaVariacionMasiva plantilla)
    {
        // Null is checked first because TryGetValue throws on a null key. DiaYHora, for example,
        // gives eight columns: the five common ones, then Tipo, Fecha and Horas.
        if (plantilla.Tipo == null || !ColumnasTipo.TryGetValue(plantilla.Tipo, out string[] columnas))
            throw new InvalidOperationException(string.Format("La plantilla {0} tiene un tipo desconocido: {1}", plantilla.Codigo, plantilla.Tipo));
        return Comunes.Concat(columnas).ToArray();
    }

    public IList<Ficha> ObtenerFichasEnVigor(EmpresaLaboral empresa, DateTime periodo)
    {
        // desde is day 1 of periodo's month and hasta is its last day, so a 30-day month gives
        // days 1 to 30. For each worker, the ficha with a contract overlapping that range and the
        // highest Numero is kept; workers with none are dropped.
        var desde = new DateTime(periodo.Year, periodo.Month, 1);
        DateTime hasta = desde.AddMonths(1).AddDays(-1);
        return repositoryFactory.GetAll<Trabajador>(x => x.Fichas)
            .Where(x => x.Empresa == empresa)
            .Select(x => x.Fichas.Where(f => f.DatosContrato != null && f.FechaAlta <= hasta && (f.FechaBaja == null || f.FechaBaja >= desde))
                .OrderByDescending(f => f.Numero).FirstOrDefault())
            .Where(f => f != null)
            .OrderBy(f => f.Trabajador.CodigoTrabajador)
            .ToList();
    }
}
