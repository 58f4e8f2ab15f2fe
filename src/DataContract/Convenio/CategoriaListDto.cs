/*
 * Serialized category entry: the inherited Id plus an integer Codigo and a Descripcion.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Convenio;

[DataContract]
public class CategoriaListDto : BaseListDto
{
    public CategoriaListDto()
    {
    }

    [DataMember]
    public int Codigo { get; set; }

    [DataMember]
    public string Descripcion { get; set; }
}
