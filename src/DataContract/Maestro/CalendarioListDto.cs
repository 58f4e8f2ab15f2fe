/*
 * Serialized Calendario entry with Id, a string Codigo, a Descripcion and an Anyo. Here Anyo is an
 * int, whereas ConvenioListDto stores its Anyo as a string.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class CalendarioListDto : BaseListDto
{

    public CalendarioListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public int Anyo { get; set; }

    [DataMember]
    public string Descripcion { get; set; }
}
