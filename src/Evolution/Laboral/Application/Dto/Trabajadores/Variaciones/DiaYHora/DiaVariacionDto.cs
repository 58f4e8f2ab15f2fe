using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;

[DataContract]
public class DiaVariacionDto
{
}
