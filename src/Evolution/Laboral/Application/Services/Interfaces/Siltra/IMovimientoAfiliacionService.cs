using Ficheros.Afiliacion;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Siltra;

public interface IMovimientoAfiliacionService
{
    /// <summary>
    /// The AFI movement of the card, dated on its leave date for Baja and EliminacionBaja (which
    /// need one) and on its start date for the others.
    /// </summary>
    MovimientoAfiliacion ObtenerMovimientoAfiliacion(Ficha ficha, TipoMovimientoAFIEnum tipoMovimiento, string claveAutorizacion, string nombreAutorizado);
}
