/*
 * Contract for loading a company's Nomina records between two dates, with one flag each for
 * Nomina, PagaExtra and Finiquito. A loaded list can then be turned into any of four Informe
 * reports.
 */
using System;
using System.Collections.Generic;
using Informes;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Listados;

public interface IListadoService
{
    IList<Nomina> ObtenerNominas(EmpresaLaboral empresa, DateTime desde, DateTime hasta, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito);
    Informe ResumenNomina(IList<Nomina> nominas);
    Informe DetalleNomina(IList<Nomina> nominas);
    Informe GastosDepartamentos(IList<Nomina> nominas);
    Informe CuadroConceptosSalariales(IList<Nomina> nominas);
}
