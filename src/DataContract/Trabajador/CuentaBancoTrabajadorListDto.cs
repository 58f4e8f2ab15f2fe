/*
 * Serialized worker bank account: an IBAN with an optional PorcentajePago and ImporteFijoPago,
 * both nullable decimals. FormasPagoListDto lists these as CuentasTrabajador.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

[DataContract]
public class CuentaBancoTrabajadorListDto : BaseListDto
{
    public CuentaBancoTrabajadorListDto()
    {
    }

    [DataMember]
    public string IBAN { get; set; }

    [DataMember]
    public decimal? PorcentajePago { get; set; }

    [DataMember]
    public decimal? ImporteFijoPago { get; set; }
}
