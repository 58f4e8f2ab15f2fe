/*
 * Operation outcome for serialization: success, success with some errors, or failure, numbered 0
 * to 2.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro
{
    [DataContractAttribute]
    public enum ResultEnum {
        [EnumMember]OK,
        [EnumMember]OK_WITH_SOME_ERROR,
        [EnumMember]ERROR
    }
}
