/*
 * Serialized wrapper that carries a worker's salary concepts as a list of
 * ConceptoSalarialTrabajadorListDto. The constructor leaves Conceptos null.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

[DataContract]
public class DatosConceptosSalarialesTrabajadorListDto : BaseListDto
{
    public DatosConceptosSalarialesTrabajadorListDto()
    {
    }

    [DataMember]
    public IList<ConceptoSalarialTrabajadorListDto> Conceptos { get; set; }
}
