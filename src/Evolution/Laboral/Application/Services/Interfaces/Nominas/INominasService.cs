using System;
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;

/// <summary>
/// Payslips and extra pays of the months from desde's to hasta's, for every worker of the company
/// or only the one given (trabajador null: all).
/// </summary>
public interface INominasService
{
    IList<Nomina> CalcularNominas(EmpresaLaboral empresa, Trabajador trabajador, DateTime desde, DateTime hasta);
    IList<Nomina> CalcularPagasExtra(EmpresaLaboral empresa, Trabajador trabajador, DateTime desde, DateTime hasta, int diasAntesCobro);
    IList<Nomina> ObtenerNominas(EmpresaLaboral empresa, Trabajador trabajador, DateTime desde, DateTime hasta);
}
