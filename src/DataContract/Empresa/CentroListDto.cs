/*
 * Serialized Centro entry: the inherited Id plus a string Codigo and Nombre. EmpresaLaboralListDto
 * and FichaListDto embed it.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;

[DataContract]
public class CentroListDto : BaseListDto
{
    public CentroListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public string Nombre { get; set; }
}
