using System.Runtime.Serialization;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;

[DataContract]
public class VariacionDiaYHoraDto : VariacionBaseDto
{
}
