using System.Runtime.Serialization;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

[KnownType(typeof(VariacionConceptoSalarialTrabajadorDto))]
[KnownType(typeof(VariacionDiaYHoraDto))]
[KnownType(typeof(VariacionPeriodoITDto))]
[DataContract]
public class VariacionBaseDto
{
}
