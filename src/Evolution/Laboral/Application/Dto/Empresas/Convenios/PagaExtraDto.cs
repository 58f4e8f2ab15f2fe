/*
 * Serialisable Id, Codigo and Descripcion, plus an integer MesPago that nothing here range-checks.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;

[DataContract]
public class PagaExtraDto
{
    [DataMember]
    public int Id { get; set; }
    [DataMember]
    public string Codigo { get; set; }
    [DataMember]
    public string Descripcion { get; set; }
    [DataMember]
    public int MesPago { get; set; }
}
