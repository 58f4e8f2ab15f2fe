using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;

[DataContract]
public class ConvenioEmpresaListDto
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
    public string AmbitoAplicacion { get; set; }
    [DataMember]
    public string Boletin { get; set; }
    [DataMember]
    public string CodigoRegistro { get; set; }
    [DataMember]
    public ConvenioSeguridadSocialDto ConvenioSeguridadSocial { get; set; }
    [DataMember]
    public IList<CategoriaListDto> Categorias { get; set; }
    [DataMember]
    public IList<ConceptoSalarialListDto> ConceptosSalariales { get; set; }
    [DataMember]
    public DateTime? FechaAplicacion { get; set; }
    [DataMember]
    public DateTime? FechaCaducidad { get; set; }
    [DataMember]
    public DateTime? FechaEntradaVigor { get; set; }
    [DataMember]
    public DateTime? FechaPublicacion { get; set; }
    [DataMember]
    public DateTime? FechaRevision { get; set; }
}
