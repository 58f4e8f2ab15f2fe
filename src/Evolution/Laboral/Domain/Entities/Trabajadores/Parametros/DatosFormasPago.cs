/*
 * Payment settings of a card: the method, the CuentaPagoCentro account, and a list of DatosCCCPago
 * entries that starts empty.
 */
using System.Collections.Generic;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Bancos;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;

public class DatosFormasPago : Entity
{
    public MetodoPagoEnum? FormaDePago { get; set; }
    public CuentaBanco CuentaPagoCentro { get; set; }
    public ICollection<DatosCCCPago> DatosCCCPago { get; set; } = new List<DatosCCCPago>();
}
