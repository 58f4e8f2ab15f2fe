using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas;

[DataContract]
public class DepartamentoDto
{
    [DataMember]
    public int Id { get; set; }
}
