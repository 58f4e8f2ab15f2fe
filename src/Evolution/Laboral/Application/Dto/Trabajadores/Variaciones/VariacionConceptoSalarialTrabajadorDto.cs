using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

[DataContract]
public class VariacionConceptoSalarialTrabajadorDto : VariacionBaseDto
{
}
