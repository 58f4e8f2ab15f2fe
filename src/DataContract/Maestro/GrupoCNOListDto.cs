/*
 * Serialized CNO group entry with Id, a string Codigo and a Descripcion. CodigoCNOListDto repeats
 * these as flat fields rather than nesting this type.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class GrupoCNOListDto : BaseListDto
{
    public GrupoCNOListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public string Descripcion { get; set; }
}
