/*
 * Serialized Empresa entry with Id, Codigo, Nombre, NifCif and Idioma, plus its Centros as a
 * nested list of CentroListDto. TrabajadorListDto references it as Empresa.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;

[DataContract]
public class EmpresaLaboralListDto : BaseListDto
{
    public EmpresaLaboralListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public string Nombre { get; set; }

    [DataMember]
    public string NifCif { get; set; }

    /// <summary>
    /// The constructor does not create Centros, so it stays null until it is set.
    /// </summary>
    [DataMember]
    public IList<CentroListDto> Centros { get; set; }

    [DataMember]
    public string Idioma { get; set; }
}
