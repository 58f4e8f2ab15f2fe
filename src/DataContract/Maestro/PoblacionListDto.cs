/*
 * Serialized Poblacion entry with Id, a string Codigo and Nombre, and a nested ProvinciaListDto.
 * DomicilioListDto uses it alongside its own Provincia.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class PoblacionListDto : BaseListDto
{
    public PoblacionListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public string Nombre { get; set; }

    [DataMember]
    public ProvinciaListDto Provincia { get; set; }
}
