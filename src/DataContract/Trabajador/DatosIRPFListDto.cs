using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

/// <summary>
/// Income tax data, holding only the non-resident flag.
/// </summary>
[DataContract]
public class DatosIRPFListDto : BaseListDto
{
    public DatosIRPFListDto()
    {
    }

    [DataMember]
    public bool NoResidente { get; set; }

    /// <summary>
    /// IRPF retention rate in percent applied to the payslips; null: no retention.
    /// </summary>
    [DataMember]
    public decimal? PorcentajeRetencion { get; set; }
}
