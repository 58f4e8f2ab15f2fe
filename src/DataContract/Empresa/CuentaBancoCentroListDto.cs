/*
 * Serialized bank account of a Centro: the inherited Id, an IBAN string, a TipoCuentaBanco enum
 * from the domain layer and a Principal flag. FormasPagoListDto uses it as CuentaPagoCentro.
 */
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;

[DataContract]
public class CuentaBancoCentroListDto : BaseListDto
{
    public CuentaBancoCentroListDto()
    {
    }

    [DataMember]
    public string IBAN { get; set; }

    [DataMember]
    public TipoCuentaBanco TipoCuenta { get; set; }

    [DataMember]
    public bool Principal { get; set; }
}
