/*
 * Serialized user entry with Id, and UserName and UserEmail as plain strings. Like the other list
 * contracts, it derives from BaseListDto.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class RalrolioUserListDto : BaseListDto
{
    public RalrolioUserListDto()
    {
    }

    [DataMember]
    public string UserName { get; set; }

    [DataMember]
    public string UserEmail { get; set; }
}
