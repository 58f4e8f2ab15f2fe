/*
 * A start and end date pair tied to one EmpresaLaboral.
 */
using System;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

public class RangoPeriodos
{
    public DateTime FechaInicio { get; set; }
    public DateTime FechaFin { get; set; }
    public EmpresaLaboral EmpresaLaboral { get; set; }
}
