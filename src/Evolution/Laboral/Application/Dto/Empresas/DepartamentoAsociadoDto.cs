/*
 * Serialisable department reference: Id, CodigoDepartamento and Descripcion.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas;

[DataContract]
public class DepartamentoAsociadoDto
{
    [DataMember]
    public int Id { get; set; }

    [DataMember]
    public string CodigoDepartamento { get; set; }

    [DataMember]
    public string Descripcion { get; set; }
}
