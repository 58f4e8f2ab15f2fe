/*
 * Serialized Tarifa entry keyed by an integer GrupoCotizacion, with a Descripcion besides the
 * inherited Id.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class TarifaListDto : BaseListDto
{

    public TarifaListDto()
    {
    }

    [DataMember]
    public int GrupoCotizacion { get; set; }

    [DataMember]
    public string Descripcion { get; set; }
}
