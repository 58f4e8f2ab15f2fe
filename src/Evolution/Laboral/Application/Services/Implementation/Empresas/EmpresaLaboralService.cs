using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Tablas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Empresas;

public class EmpresaLaboralService : IEmpresaLaboralService
{
    private readonly IRepositoryFactory repositoryFactory;

    public EmpresaLaboralService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IEnumerable<EmpresaLaboral> GetAllEmpresaLaboral()
    {
        return repositoryFactory.GetAll<EmpresaLaboral>().ToList();
    }

    public EmpresaLaboral ObtenerEmpresaLaboralPorId(int empresaId)
    {
        return repositoryFactory.GetAll<EmpresaLaboral>().FirstOrDefault(x => x.Id == empresaId);
    }

    /// <summary>
    /// The contribution accounts (CCC) of the centre for that year; an unknown centre fails.
    /// </summary>
    public IEnumerable<CCC> ObtenerCuentasCotizacion(int centroId, int anyo)
    {
        return ObtenerCentro(centroId).CuentasCotizacion.Where(x => x.Anyo == anyo).ToList();
    }

    /// <summary>
    /// The payment account of a worker of the centre whose IBAN or CCC is that code, with the
    /// centre's latest contribution account and language; null when no worker of the centre has it.
    /// </summary>
    public DatosCCCPago ObtenerDatosCCCPago(int centroId, string cuentaBancoCod)
    {
        Centro centro = ObtenerCentro(centroId);
        DatosCCCPago datos = repositoryFactory.GetAll<Trabajador>().ToList().SelectMany(x => x.Fichas)
            .Where(x => x.DatosIdentificacion?.CentroTrabajo?.Id == centroId && x.DatosParametros?.FormasPago != null)
            .SelectMany(x => x.DatosParametros.FormasPago.DatosCCCPago)
            .FirstOrDefault(x => x.CodigoIban == cuentaBancoCod || x.CCCPago == cuentaBancoCod);
        return datos == null ? null : new DatosCCCPago
        {
            Id = datos.Id,
            CodigoIban = datos.CodigoIban,
            Importe = datos.Importe,
            ImporteFijo = datos.ImporteFijo,
            CuentaCotizacion = centro.CuentasCotizacion.OrderByDescending(x => x.Anyo).FirstOrDefault()?.Codigo,
            IdiomaPeriodoLiquidacion = centro.Idioma
        };
    }

    /// <summary>
    /// No payment generation is stored: every month of a centre has the first one; an unknown
    /// centre has none (0).
    /// </summary>
    public int ObtenerGeneracionPago(int centroId, int anyo, int mes)
    {
        return Centros().Any(x => x.Id == centroId) ? 1 : 0;
    }

    private IEnumerable<Centro> Centros()
    {
        return repositoryFactory.GetAll<EmpresaLaboral>().ToList().SelectMany(e => new[] { e.MainCentro }.Concat(e.Centros)).Where(x => x != null);
    }

    private Centro ObtenerCentro(int centroId)
    {
        return Centros().FirstOrDefault(x => x.Id == centroId);
    }
}
