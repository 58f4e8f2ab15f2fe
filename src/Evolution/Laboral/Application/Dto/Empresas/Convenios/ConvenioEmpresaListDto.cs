using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;

/// <summary>
/// An agreement of a company's centre in a list, with the same data as a master agreement's list item.
/// </summary>
[DataContract]
public class ConvenioEmpresaListDto : ConvenioListDto
{
}
