/*
 * Serialized Festivo entry with Descripcion and Fecha. The Fecha setter is internal, so only code
 * in this assembly, or the serializer, can assign it.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class FestivoListDto : BaseListDto
{
    public FestivoListDto()
    {
    }

    [DataMember]
    public string Descripcion { get; set; }

    [DataMember]
    public DateTime Fecha { get; internal set; }
}
