using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

/// <summary>
/// Template for a variation, with the type of pay item it applies to.
/// </summary>
public class PlantillaVariacionListDto : BaseListDto
{
    public PlantillaVariacionListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public string Nombre { get; set; }

    [DataMember]
    public string Tipo { get; set; }

    [DataMember]
    public TipoConceptoSalarialEnum TipoConcepto { get; set; }
}
