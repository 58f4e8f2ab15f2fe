using System.Runtime.Serialization;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

/// <summary>
/// A change of the amount and/or the units of one of the agreement's salary concepts.
/// </summary>
[DataContract]
public class VariacionConceptoSalarialTrabajadorDto : VariacionBaseDto
{
    [DataMember]
    public int CodigoConceptoSalarial { get; set; }
    [DataMember]
    public string Descripcion { get; set; }
    [DataMember]
    public ClaveCalculoConceptoSalarial ClaveCalculo { get; set; }
    [DataMember]
    public decimal? Importe { get; set; }
    [DataMember]
    public decimal? Unidades { get; set; }
}
