/*
 * Serialisable record with Id, an integer Codigo and a Descripcion.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;

[DataContract]
public class ConceptoSalarialDto
{
    [DataMember]
    public int Id { get; set; }
    [DataMember]
    public int Codigo { get; set; }
    [DataMember]
    public string Descripcion { get; set; }
}
