using Ralrolio.Core.Infraestructure.Adapter.AutoMapper;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

namespace Ralrolio.Evolution.Laboral.Application.Profiles;

/// <summary>
/// Maps the agreements, with their categories, salary concepts and extra pays, to the
/// application's transfer objects; members of the same name are copied.
/// </summary>
public class ConvenioProfile : EntityProfile
{
    protected override void Configure()
    {
        CreateMap<Convenio, ConvenioListDto>()
            .ForMember(x => x.CodigoRegistro, x => x.MapFrom(src => src.ConvenioSeguridadSocial.Codigo));
        CreateMap<Categoria, CategoriaListDto>();
        CreateMap<ConceptoSalarial, ConceptoSalarialListDto>();
        CreateMap<ConvenioSeguridadSocial, ConvenioSeguridadSocialDto>();
        CreateMap<Convenio, ConvenioMaestroDto>();
        CreateMap<Categoria, CategoriaDto>();
        CreateMap<ConceptoSalarial, ConceptoSalarialDto>();
        CreateMap<PagaExtra, PagaExtraDto>();
        CreateMap<Convenio, ConvenioEmpresaListDto>()
            .ForMember(x => x.CodigoRegistro, x => x.MapFrom(src => src.ConvenioSeguridadSocial.Codigo));
        CreateMap<Convenio, ConvenioEmpresaDto>();
    }
}
