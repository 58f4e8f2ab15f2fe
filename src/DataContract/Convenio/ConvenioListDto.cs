/*
 * Serialized Convenio entry with the inherited Id, a string Codigo, a Descripcion and an Anyo that
 * is held as a string rather than a number.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Convenio;

[DataContract]
public class ConvenioListDto : BaseListDto
{
    public ConvenioListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public string Descripcion { get; set; }

    [DataMember]
    public string Anyo { get; set; }
}
