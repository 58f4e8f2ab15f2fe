using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.ConceptosSalariales;

[DataContract]
public class ConceptoSalarialTrabajadorDto
{
}
