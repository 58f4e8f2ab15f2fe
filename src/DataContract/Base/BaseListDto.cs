/*
 * Serializable base that gives list contracts an integer Id. IsNew has no DataMember, so it is
 * never serialized, and it is true when Id is zero or below.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Base;

[DataContract]
public class BaseListDto
{
    public BaseListDto()
    {
    }

    [DataMember]
    public int Id { get; set; }

    public bool IsNew => Id <= 0;
}
