/*
 * Registers two AutoMapper maps, Convenio to ConvenioListDto and Categoria to CategoriaListDto,
 * each naming a few same-named members explicitly; Configure builds both.
 */
using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Convenio;
using Ralrolio.Core.Infraestructure.Adapter.AutoMapper;
using AutoMapper;

namespace Ralrolio.Evolution.Laboral.WCF.Profile
{
    public class ConvenioListProfile : EntityProfile
    {
        /// <summary>
        /// The two maps do not depend on each other, so the order of these calls does not matter.
        /// </summary>
        protected override void Configure()
        {
            CreateConvenioListMap();
            CreateCategoriaListMap();
        }

        private void CreateConvenioListMap()
        {
            // Only Id, Codigo, Descripcion and Anyo are named here; any other destination member
            // is left to AutoMapper's name-based convention.
            CreateMap<Convenio, ConvenioListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.Codigo))
                .ForMember(x => x.Descripcion, x => x.MapFrom(src => src.Descripcion))
                .ForMember(x => x.Anyo, x => x.MapFrom(src => src.Anyo));
        }

        private void CreateCategoriaListMap()
        {
            // Same pattern as the Convenio map, but without Anyo.
            CreateMap<Categoria, CategoriaListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.Codigo))
                .ForMember(x => x.Descripcion, x => x.MapFrom(src => src.Descripcion));
        }
    }
}
