using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Maestros;

[DataContract]
public class ResultadoCalculoDto
{
}
