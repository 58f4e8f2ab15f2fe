/*
 * Serialisable department with an Id, a Codigo and a Descripcion.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas;

[DataContract]
public class DepartamentoDto
{
    [DataMember]
    public int Id { get; set; }
    [DataMember]
    public string Codigo { get; set; }
    [DataMember]
    public string Descripcion { get; set; }

    /// <summary>
    /// Any Id of zero or below counts as new, so a freshly built DTO, with Id 0, is new. IsNew has
    /// no DataMember attribute.
    /// </summary>
    public bool IsNew => Id <= 0;
}
