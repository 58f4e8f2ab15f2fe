using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;

[DataContract]
public class ConvenioEmpresaDto
{
    [DataMember]
    public int Id { get; set; }
    [DataMember]
    public string Codigo { get; set; }
    [DataMember]
    public string Descripcion { get; set; }
    [DataMember]
    public string Anyo { get; set; }
    [DataMember]
    public ConvenioSeguridadSocialDto ConvenioSeguridadSocial { get; set; }
    [DataMember]
    public IList<CategoriaDto> Categorias { get; set; }
    [DataMember]
    public IList<ConceptoSalarialDto> ConceptosSalariales { get; set; }
    [DataMember]
    public IList<PagaExtraDto> PagasExtra { get; set; }
}
