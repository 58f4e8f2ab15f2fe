/*
 * Parameter data of a card, which holds only its payment settings in DatosFormasPago.
 */
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public class DatosParametros : Entity
{
    public DatosFormasPago FormasPago { get; set; }
}
