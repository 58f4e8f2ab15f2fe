using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas;

[DataContract]
public class DepartamentoAsociadoDto
{
}
