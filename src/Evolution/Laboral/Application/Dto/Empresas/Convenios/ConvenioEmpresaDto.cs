using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;

[DataContract]
public class ConvenioEmpresaDto
{
}
