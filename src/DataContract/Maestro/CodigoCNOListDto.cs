/*
 * Serialized CNO code entry. It flattens its group into the strings CodigoGrupo and
 * DescripcionGrupo instead of nesting a GrupoCNOListDto. DatosIdentificacionListDto embeds it.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class CodigoCNOListDto : BaseListDto
{
    public CodigoCNOListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public string Descripcion { get; set; }

    [DataMember]
    public string CodigoGrupo { get; set; }

    [DataMember]
    public string DescripcionGrupo { get; set; }
}
