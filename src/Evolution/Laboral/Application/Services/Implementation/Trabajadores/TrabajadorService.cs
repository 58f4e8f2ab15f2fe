using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Dto.ListadosPlantillas;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Trabajadores;

/// <summary>
/// Queries over the workers and their record cards. An unknown card or worker id gives null
/// where the result is one object; the lists of an unknown one fail.
/// </summary>
public class TrabajadorService : ITrabajadorService
{
    private readonly IRepositoryFactory repositoryFactory;

    public TrabajadorService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IList<int> ObtenerIdFichasTrabajadorEmpresaLaboral(DateTime fechaDesde, DateTime fechaHasta, int empresaLaboralId)
    {
        return ObtenerFichasEmpresa(empresaLaboralId).Where(x => x.EnVigor(fechaDesde, fechaHasta)).Select(x => x.Id).ToList();
    }

    public Ficha ObtenerFicha(int fichaId)
    {
        return repositoryFactory.Ficha(fichaId);
    }

    public Trabajador ObtenerTrabajador(int trabajadorId)
    {
        return repositoryFactory.GetAll<Trabajador>().FirstOrDefault(x => x.Id == trabajadorId);
    }

    public IEnumerable<Ficha> ObtenerFichasEmpresa(int empresaId)
    {
        return repositoryFactory.GetAll<Trabajador>().ToList().Where(x => x.Empresa?.Id == empresaId).SelectMany(x => x.Fichas).ToList();
    }

    public IEnumerable<Ficha> ObtenerFichasTrabajador(int trabajadorId)
    {
        return ObtenerTrabajador(trabajadorId).Fichas;
    }

    /// <summary>
    /// The worker's cards (in that centre when one is given) in force at some day of the year;
    /// when none is, the one that ended last.
    /// </summary>
    public IEnumerable<Ficha> ObtenerFichasqueTengaAltaOUltimaBaja(int empresaLaboralId, int trabajadorId, int anyo, int centroId)
    {
        var fichas = ObtenerFichasEmpresa(empresaLaboralId)
            .Where(x => x.Trabajador.Id == trabajadorId && (centroId <= 0 || x.DatosIdentificacion?.CentroTrabajo?.Id == centroId)).ToList();
        var enAlta = fichas.Where(x => x.EnVigor(new DateTime(anyo, 1, 1), new DateTime(anyo, 12, 31))).ToList();
        return enAlta.Any() ? enAlta : fichas.Where(x => x.FechaBaja != null).OrderByDescending(x => x.FechaBaja).Take(1).ToList();
    }

    /// <summary>
    /// The cards in force between the month of entry and the month of the variation (either may
    /// come first) that match the centre, agreement, category, CNO code and contract ids given
    /// (0 or an empty list: any).
    /// </summary>
    public IList<Ficha> ObtenerFichasTrabajadorVariacionMasiva(int anyoIntro, int mesIntro, int anyo, int mes, int generacion, int centroId, int convenioId, IList<int> categorias, IList<int> codigosCNO, IList<int> contratos)
    {
        DateTime a = new DateTime(anyo, mes, 1), b = anyoIntro > 0 ? new DateTime(anyoIntro, mesIntro, 1) : a;
        DateTime desde = a < b ? a : b, hasta = (a < b ? b : a).AddMonths(1).AddDays(-1);
        return repositoryFactory.Fichas().Where(x => x.EnVigor(desde, hasta) && Cumple(x, centroId, convenioId, categorias, codigosCNO, contratos)).ToList();
    }

    /// <summary>
    /// The payment accounts of the card when it is in force on that date; none otherwise.
    /// </summary>
    public IList<DatosCCCPago> ObtenerCuentasBancoTrabajadorFechaVigor(int fichaId, DateTime fecha)
    {
        Ficha ficha = ObtenerFicha(fichaId);
        return ficha.EnVigor(fecha, fecha) && ficha.DatosParametros?.FormasPago != null
            ? ficha.DatosParametros.FormasPago.DatosCCCPago.ToList()
            : new List<DatosCCCPago>();
    }

    public PlantillaTrabajadorDto ObtenerPlantillaVariacionMasivaTemporalde(int fichaId, int numGeneracion, DateTime fechaFin)
    {
        Ficha ficha = ObtenerFicha(fichaId);
        return ficha == null ? null : Plantilla(ficha, numGeneracion, fechaFin);
    }

    /// <summary>
    /// A row for each card of the process's company in force in its period.
    /// </summary>
    public IList<PlantillaTrabajadorDto> ObtenerPlantillaVariacionMasivaTemporal(ProcesoLiquidacion proceso)
    {
        DateTime desde = proceso.FechaBase.Value, hasta = proceso.FechaEfecto.Value;
        return ObtenerFichasEmpresa(proceso.EmpresaLaboral.Id).Where(x => x.EnVigor(desde, hasta)).Select(x => Plantilla(x, 1, hasta)).ToList();
    }

    /// <summary>
    /// A row for each card of the filter's list, or, without a list, for each card of the month
    /// that matches the filter.
    /// </summary>
    public IList<PlantillaTrabajadorDto> ObtenerPlantillaVariacionMasiva(FichaMasivaFiltro filtro)
    {
        IList<int> ids = filtro.IdFichasTrabajadores ?? ObtenerFichasTrabajadorVariacionMasiva(0, 0, filtro.Anyo, filtro.Mes, filtro.NumGeneracion,
            filtro.CentroId, filtro.ConvenioId, filtro.Categorias, filtro.CodigosCNO, filtro.Contratos).Select(x => x.Id).ToList();
        DateTime fecha = new DateTime(filtro.Anyo, filtro.Mes, DateTime.DaysInMonth(filtro.Anyo, filtro.Mes));
        return repositoryFactory.Fichas().Where(x => ids.Contains(x.Id)).Select(x => Plantilla(x, filtro.NumGeneracion, fecha)).ToList();
    }

    /// <summary>
    /// A sick-leave report for each IT variation of the card.
    /// </summary>
    public IList<ParteTrabajoDto> ObtenerPartesDeTrabajoFichaTrabajador(int fichaTrabajadorId)
    {
        return ObtenerFicha(fichaTrabajadorId).Incidencias.OrderBy(x => x.FechaInicio)
            .Select(x => new ParteTrabajoDto { IncidenciaTrabajadorId = x.Id, FechaBaja = x.FechaInicio, FechaAlta = x.FechaFin }).ToList();
    }

    /// <summary>
    /// The insurance values of the worker's cards in force on that date.
    /// </summary>
    public IList<ValorAseguramientoTrabajador> ObtenerValoresAseguramientoJerarquiaOrganizativa(int fichaId, DateTime fecha)
    {
        return ObtenerValoresAseguramientoJerarquiaOrganizativaPeriodo(fichaId, fecha, fecha);
    }

    public IList<ValorAseguramientoTrabajador> ObtenerValoresAseguramientoJerarquiaOrganizativaPeriodo(int fichaId, DateTime fechaDesde, DateTime fechaHasta)
    {
        return ObtenerFicha(fichaId).Trabajador.Fichas.Where(x => x.EnVigor(fechaDesde, fechaHasta)).OrderBy(x => x.Numero)
            .Select(x => x.ValorAseguramiento()).ToList();
    }

    public ValorAseguramientoTrabajador ObtenerValoresAseguramientoTrabajadorFechaVigor(int fichaId, DateTime fecha)
    {
        Ficha ficha = ObtenerFicha(fichaId);
        return ficha != null && ficha.EnVigor(fecha, fecha) ? ficha.ValorAseguramiento() : null;
    }

    public Categoria ObtenerCategoriaFichaPeriodo(int fichaId)
    {
        return ObtenerFicha(fichaId)?.DatosIdentificacion?.CategoriaConvenio;
    }

    public CodigoCNO ObtenerCodigoCNOVigenteFichaPeriodo(int fichaId)
    {
        return ObtenerFicha(fichaId)?.DatosIdentificacion?.CodigoCNO;
    }

    public Contrato ObtenerContratoFichaPeriodo(int fichaId)
    {
        return ObtenerFicha(fichaId)?.DatosContrato?.Contrato;
    }

    public Jornada ObtenerJornadaFichaPeriodo(int fichaId)
    {
        return ObtenerFicha(fichaId)?.Jornada();
    }

    /// <summary>
    /// The working day of the worker's card in force on that date.
    /// </summary>
    public Jornada ObtenerJornadaFechaFichaTrabajador(int fichaId, DateTime fecha)
    {
        return ObtenerFicha(fichaId)?.Trabajador.Fichas.FirstOrDefault(x => x.EnVigor(fecha, fecha))?.Jornada();
    }

    /// <summary>
    /// The workers with a card in force between the filter's dates that matches it, and whose
    /// name holds the filter's text.
    /// </summary>
    public IList<int> ObtenerTrabajadoresMasivoSeguridadSocial(FichaMasivaFiltro filtro)
    {
        DateTime desde = DateTime.Parse(filtro.FechaInicial), hasta = DateTime.Parse(filtro.FechaFinal);
        return repositoryFactory.Fichas()
            .Where(x => x.EnVigor(desde, hasta) && Cumple(x, filtro.CentroId, filtro.ConvenioId, filtro.Categorias, filtro.CodigosCNO, filtro.Contratos)
                        && (string.IsNullOrEmpty(filtro.Trabajador) || x.Nombre.IndexOf(filtro.Trabajador, StringComparison.OrdinalIgnoreCase) >= 0))
            .Select(x => x.Trabajador.Id).Distinct().ToList();
    }

    /// <summary>
    /// A row for each card of those workers in force in the period, with the days of the period it
    /// covers and the number of such periods of its worker.
    /// </summary>
    public IEnumerable<ValorAseguramientoListadoDto> ObtenerValoresAseguramientosListadoPlantillasVariacionSS(IList<int> trabajadores, DateTime fechaDesde, DateTime fechaHasta)
    {
        var filas = repositoryFactory.GetAll<Trabajador>().Where(x => trabajadores.Contains(x.Id)).ToList()
            .SelectMany(x => x.Fichas.Where(f => f.EnVigor(fechaDesde, fechaHasta)).OrderBy(f => f.Numero))
            .Select(x => Fila(x, fechaDesde, fechaHasta)).ToList();
        foreach (var trabajador in filas.GroupBy(x => x.TrabajadorId))
            foreach (var fila in trabajador)
                fila.TotalPeriodos = trabajador.Count();
        return filas;
    }

    /// <summary>
    /// One row per worker: the values of its last period, from its first day to its last, with
    /// the days of all its periods.
    /// </summary>
    public IEnumerable<ValorAseguramientoListadoDto> ObtenerValoresAseguramientosListadoPlantillasVariacionCabecerasSS(IList<int> trabajadores, DateTime fechaDesde, DateTime fechaHasta)
    {
        return ObtenerValoresAseguramientosListadoPlantillasVariacionSS(trabajadores, fechaDesde, fechaHasta).GroupBy(x => x.TrabajadorId).Select(x =>
        {
            var cabecera = x.Last();
            cabecera.Desde = x.First().Desde;
            cabecera.Total = x.Sum(y => y.Total);
            return cabecera;
        }).ToList();
    }

    private static bool Cumple(Ficha ficha, int centroId, int convenioId, IList<int> categorias, IList<int> codigosCNO, IList<int> contratos)
    {
        DatosIdentificacion datos = ficha.DatosIdentificacion;
        return (centroId <= 0 || datos?.CentroTrabajo?.Id == centroId) && (convenioId <= 0 || ficha.Convenio?.Id == convenioId)
               && En(categorias, datos?.CategoriaConvenio?.Id) && En(codigosCNO, datos?.CodigoCNO?.Id) && En(contratos, ficha.DatosContrato?.Contrato?.Id);
    }

    private static bool En(IList<int> ids, int? id)
    {
        return ids == null || ids.Count == 0 || id.HasValue && ids.Contains(id.Value);
    }

    private static PlantillaTrabajadorDto Plantilla(Ficha ficha, int numGeneracion, DateTime fecha)
    {
        ValorAseguramientoTrabajador valor = ficha.ValorAseguramiento();
        return new PlantillaTrabajadorDto
        {
            CentroId = ficha.DatosIdentificacion?.CentroTrabajo?.Id ?? 0,
            FichaTrabajadorId = ficha.Id,
            TrabajadorId = ficha.Trabajador.Id,
            ApellidoNombreTrabajador = ficha.Nombre,
            CodigoConvenio = ficha.Convenio?.Codigo,
            FechaBajaFicha = ficha.FechaBaja,
            CodigoCategoria = ficha.DatosIdentificacion?.CategoriaConvenio?.Codigo,
            CodigoCNO = valor.CodigoCNO,
            TipoContrato = ficha.DatosContrato?.Contrato?.Codigo,
            GrupoCotizacion = valor.GrupoCotizacion,
            FechaPago = fecha,
            NumeroPago = numGeneracion,
            ComplementoSalarial = valor.ComplementoSalarial,
            CCCPagoCodigo = ficha.DatosParametros?.FormasPago?.DatosCCCPago.FirstOrDefault()?.CCCPago
        };
    }

    private static ValorAseguramientoListadoDto Fila(Ficha ficha, DateTime desde, DateTime hasta)
    {
        ValorAseguramientoTrabajador valor = ficha.ValorAseguramiento();
        Centro centro = ficha.DatosIdentificacion?.CentroTrabajo;
        Ficha siguiente = ficha.Trabajador.Fichas.FirstOrDefault(x => x.Numero == ficha.Numero + 1);
        DateTime inicio = ficha.FechaAlta > desde ? ficha.FechaAlta : desde;
        return new ValorAseguramientoListadoDto
        {
            Total = FichaExtensions.Dias(ficha.FechaAlta, ficha.FechaBaja, desde, hasta),
            TotalPeriodos = 1,
            Desde = inicio,
            Hasta = ficha.FechaBaja < hasta ? ficha.FechaBaja : hasta,
            TrabajadorId = ficha.Trabajador.Id,
            Trabajador = ficha.Nombre,
            NumSS = ficha.NumSeguridadSocial,
            GrupoCotizacion = valor.GrupoCotizacion,
            CategoriaFunciona = valor.CategoriaFunciona,
            CodigoPuestoTrabajo = valor.CodigoPuestoTrabajo,
            NumGeneracion = valor.NumeroPago,
            BajaMotivo = ficha.FechaBaja <= hasta ? siguiente?.RazonDuplicacion?.ToString() ?? "Baja" : null,
            CodigoContrato = ficha.DatosContrato?.Contrato?.Codigo,
            GrupoCNO = ficha.DatosIdentificacion?.CodigoCNO?.GrupoCNO?.Codigo,
            CentroId = centro?.Id ?? 0,
            CentroNombre = centro?.Nombre,
            CCC = centro?.CuentasCotizacion.FirstOrDefault(x => x.Anyo == inicio.Year)?.Codigo,
            Convenio = ficha.Convenio?.Codigo,
            ComplementoSalarial = valor.ComplementoSalarial,
            Jornada = valor.JornadaReal
        };
    }
}
