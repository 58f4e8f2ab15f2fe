/*
 * Groups VariacionPeriodoITDto items into NoJustifican and Justifican lists; both lists are null
 * until assigned.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Temporal.Variaciones;

public class VariacionPeriodoITListadoDto
{
    public IList<VariacionPeriodoITDto> NoJustifican { get; set; }
    public IList<VariacionPeriodoITDto> Justifican { get; set; }
}
