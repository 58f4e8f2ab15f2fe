/*
 * Weekdays for data-contract serialization, numbered Lunes 0 to Domingo 6, unlike DayOfWeek where
 * Sunday is 0.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract
{
    [DataContractAttribute]
    public enum DiaSemanaEnum
    {
        [EnumMember]Lunes,
        [EnumMember]Martes,
        [EnumMember]Miercoles,
        [EnumMember]Jueves,
        [EnumMember]Viernes,
        [EnumMember]Sabado,
        [EnumMember]Domingo
    }
}
