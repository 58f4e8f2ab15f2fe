/*
 * IRPF data of a card; PorcentajeRetencion is nullable, so it can be left unset.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Irpf;

public class DatosIRPF : Entity
{
    public bool TrabajadorNoResidente { get; set; }
    public decimal? PorcentajeRetencion { get; set; }
}
