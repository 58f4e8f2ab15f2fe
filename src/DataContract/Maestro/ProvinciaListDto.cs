/*
 * Serialized Provincia entry with Id and a string Codigo and Nombre. Both DomicilioListDto and
 * PoblacionListDto nest it.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class ProvinciaListDto : BaseListDto
{
    public ProvinciaListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public string Nombre { get; set; }
}
