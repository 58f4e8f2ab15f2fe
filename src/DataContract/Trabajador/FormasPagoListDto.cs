/*
 * Serialized payment setup: an optional MetodoPagoEnum, one centre account in CuentaPagoCentro and
 * a list of worker accounts. A null FormaDePago means no method was given, and CuentasTrabajador
 * stays null unless it is assigned.
 */
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

[DataContract]
public class FormasPagoListDto : BaseListDto
{
    public FormasPagoListDto()
    {
    }

    [DataMember]
    public MetodoPagoEnum? FormaDePago { get; set; }

    [DataMember]
    public CuentaBancoCentroListDto CuentaPagoCentro { get; set; }

    [DataMember]
    public IList<CuentaBancoTrabajadorListDto> CuentasTrabajador { get; set; }
}
