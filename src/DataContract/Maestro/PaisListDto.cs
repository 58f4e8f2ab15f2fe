/*
 * Serialized Pais entry with Id, an integer Codigo and a Nombre. TrabajadorListDto uses it as
 * Nacionalidad.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class PaisListDto : BaseListDto
{
    public PaisListDto()
    {
    }

    [DataMember]
    public int Codigo { get; set; }

    [DataMember]
    public string Nombre { get; set; }
}
