using System.Runtime.Serialization;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.ConceptosSalariales;

/// <summary>
/// A salary concept of a record card: Codigo names the agreement's concept; Id &lt;= 0 marks a new one.
/// </summary>
[DataContract]
public class ConceptoSalarialTrabajadorDto
{
    [DataMember]
    public int Id { get; set; }
    [DataMember]
    public int Codigo { get; set; }
    [DataMember]
    public string Descripcion { get; set; }
    [DataMember]
    public decimal Importe { get; set; }
    [DataMember]
    public ClaveCalculoConceptoSalarial? ClaveCalculo { get; set; }
    [DataMember]
    public BrutoNetoTrabajador? BrutoNetoTrabajador { get; set; }

    public bool IsNew => Id <= 0;
}
