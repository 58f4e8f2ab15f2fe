/*
 * Serialized operation outcome: a ResultEnum value plus a Message text. It has no Id.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class ResultDto
{
    [DataMember]
    public ResultEnum Result { get; set; }

    [DataMember]
    public string Message { get; set; }
}
