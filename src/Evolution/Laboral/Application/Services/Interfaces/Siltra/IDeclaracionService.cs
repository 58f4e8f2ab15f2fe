/*
 * Contract producing tax output. It covers Modelo111 and a Retenciones report for a company, year
 * and TipoPeriodoEnum period, a worker's CertificadoRetencion for a year, and the FicheroFIE for a
 * month, where forzarProceso is passed as a flag.
 */
using System;
using Ficheros.Tributos;
using Informes;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Siltra;

public interface IDeclaracionService
{
    DeclaracionTributaria Modelo111(EmpresaLaboral empresa, int ejercicio, TipoPeriodoEnum periodo);
    DeclaracionTributaria CertificadoRetencion(Trabajador trabajador, int ejercicio);
    Informe Retenciones(EmpresaLaboral empresa, int ejercicio, TipoPeriodoEnum periodo);
    FicheroFIE ObtenerFicheroFIE(EmpresaLaboral empresa, DateTime periodo, bool forzarProceso);
}
