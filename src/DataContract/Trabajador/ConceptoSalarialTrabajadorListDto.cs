/*
 * Serialized salary concept of a worker: an integer Codigo, a Descripcion, a decimal Importe, a
 * ClaveCalculoConceptoSalarial and an optional BrutoNetoTrabajador from the domain, and a
 * ConceptosAsociados list.
 */
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

[DataContract]
public class ConceptoSalarialTrabajadorListDto : BaseListDto
{
    public ConceptoSalarialTrabajadorListDto()
    {
    }

    [DataMember]
    public int Codigo { get; set; }

    [DataMember]
    public string Descripcion { get; set; }

    [DataMember]
    public decimal Importe { get; set; }

    [DataMember]
    public ClaveCalculoConceptoSalarial ClaveCalculo { get; set; }

    [DataMember]
    public BrutoNetoTrabajador? BrutoNetoTrabajador { get; set; }

    /// <summary>
    /// ConceptosAsociados holds plain integers, not nested contracts, and it stays null unless it
    /// is assigned.
    /// </summary>
    [DataMember]
    public IList<int> ConceptosAsociados { get; set; }
}
