/*
 * Contract over EmpresaLaboral: it lists all of them or fetches one by id. Per centre, it returns
 * the CCC accounts of a year, the DatosCCCPago for a bank account code, and the int
 * ObtenerGeneracionPago gives for a year and month.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Tablas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;

public interface IEmpresaLaboralService
{
    IEnumerable<EmpresaLaboral> GetAllEmpresaLaboral();
    EmpresaLaboral ObtenerEmpresaLaboralPorId(int empresaId);
    IEnumerable<CCC> ObtenerCuentasCotizacion(int centroId, int anyo);
    DatosCCCPago ObtenerDatosCCCPago(int centroId, string cuentaBancoCod);
    int ObtenerGeneracionPago(int centroId, int anyo, int mes);
}
