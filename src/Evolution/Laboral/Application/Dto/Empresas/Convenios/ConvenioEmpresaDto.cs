using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;

/// <summary>
/// An agreement of a company's centre, with the same data as a master agreement.
/// </summary>
[DataContract]
public class ConvenioEmpresaDto : ConvenioMaestroDto
{
}
