/*
 * Serialized TipoVia entry with Id, a string Codigo and a Descripcion. DomicilioListDto nests it
 * as TipoVia.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class TipoViaListDto : BaseListDto
{
    public TipoViaListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public string Descripcion { get; set; }
}
