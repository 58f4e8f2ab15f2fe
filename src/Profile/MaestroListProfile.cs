/*
 * Registers AutoMapper maps that turn master-data and company entities into the flat list DTOs of
 * the WCF data contracts. Configure calls one private helper per entity, and each helper declares
 * a single CreateMap in which every destination member is tied explicitly to a source expression.
 * The helpers share no state beyond the profile they register into, so the order of calls in
 * Configure does not matter.
 */
using Ralrolio.Core.Infraestructure.Adapter.AutoMapper;
using Ralrolio.Evolution.Domain.Entities.Empresas;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

namespace Ralrolio.Evolution.Laboral.WCF.Profile
{
    public class MaestroListProfile : EntityProfile
    {
        /// <summary>
        /// Runs when the profile is added to an AutoMapper configuration. A new list DTO needs its
        /// own helper called from here; mapping a type pair that has no registered map fails at run
        /// time.
        /// </summary>
        protected override void Configure()
        {
            CreateDomicilioListMap();
            CreateTipoViaListMap();
            CreatePaisListMap();
            CreateProvinciaListMap();
            CreatePoblacionListMap();
            CreateContratoListMap();
            CreateTarifaListMap();
            CreateCodigoCNOListMap();
            CreateAutorizadoSistemaRedListMap();
        }

        private void CreateTipoViaListMap()
        {
            // Id, Codigo and Descripcion are copied unchanged. Because each member is written out,
            // renaming a property on either side breaks compilation instead of silently leaving a
            // member unmapped.
            CreateMap<TipoVia, TipoViaListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.Codigo))
                .ForMember(x => x.Descripcion, x => x.MapFrom(src => src.Descripcion));
        }

        private void CreateDomicilioListMap()
        {
            // TipoVia, Provincia and Poblacion are handed over as whole objects, so their
            // conversion depends on the DTO member types. When those types differ from the entity
            // types, AutoMapper needs a registered map for each pair, such as the ones created in
            // this profile.
            CreateMap<Domicilio, DomicilioListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.TipoVia, x => x.MapFrom(src => src.TipoVia))
                .ForMember(x => x.NombreVia, x => x.MapFrom(src => src.NombreVia))
                .ForMember(x => x.Numero, x => x.MapFrom(src => src.Numero))
                .ForMember(x => x.Escalera, x => x.MapFrom(src => src.Escalera))
                .ForMember(x => x.Piso, x => x.MapFrom(src => src.Piso))
                .ForMember(x => x.Puerta, x => x.MapFrom(src => src.Puerta))
                .ForMember(x => x.Provincia, x => x.MapFrom(src => src.Provincia))
                .ForMember(x => x.Poblacion, x => x.MapFrom(src => src.Poblacion))
                .ForMember(x => x.CodigoPostal, x => x.MapFrom(src => src.CodigoPostal))
                .ForMember(x => x.Email, x => x.MapFrom(src => src.Email))
                .ForMember(x => x.Telefono, x => x.MapFrom(src => src.Telefono))
                .ForMember(x => x.Movil, x => x.MapFrom(src => src.Movil));
        }

        private void CreatePaisListMap()
        {
            CreateMap<Pais, PaisListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.Codigo))
                .ForMember(x => x.Nombre, x => x.MapFrom(src => src.Nombre));
        }

        private void CreateProvinciaListMap()
        {
            // This map gives Provincia the same Id, Codigo and Nombre shape as Pais. A DTO member
            // typed as ProvinciaListDto would be filled through this map.
            CreateMap<Provincia, ProvinciaListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.Codigo))
                .ForMember(x => x.Nombre, x => x.MapFrom(src => src.Nombre));
        }

        private void CreatePoblacionListMap()
        {
            // Poblacion passes its Provincia along as a whole object, the same way Domicilio does,
            // so the same dependence on a registered map applies.
            CreateMap<Poblacion, PoblacionListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.Codigo))
                .ForMember(x => x.Nombre, x => x.MapFrom(src => src.Nombre))
                .ForMember(x => x.Provincia, x => x.MapFrom(src => src.Provincia));
        }

        private void CreateContratoListMap()
        {
            CreateMap<Contrato, ContratoListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.Codigo))
                .ForMember(x => x.Descripcion, x => x.MapFrom(src => src.Descripcion));
        }

        private void CreateTarifaListMap()
        {
            // The source type is LimiteGrupoTarifa, not an entity named after the DTO. Callers
            // must map from that type, and only its Id, GrupoCotizacion and Descripcion reach the
            // DTO.
            CreateMap<LimiteGrupoTarifa, TarifaListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.GrupoCotizacion, x => x.MapFrom(src => src.GrupoCotizacion))
                .ForMember(x => x.Descripcion, x => x.MapFrom(src => src.Descripcion));
        }

        private void CreateCodigoCNOListMap()
        {
            CreateMap<CodigoCNO, CodigoCNOListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.Codigo))
                .ForMember(x => x.Descripcion, x => x.MapFrom(src => src.Descripcion))
                .ForMember(x => x.CodigoGrupo, x => x.MapFrom(src => src.GrupoCNO == null ? string.Empty : src.GrupoCNO.Codigo))
                .ForMember(x => x.DescripcionGrupo, x => x.MapFrom(src => src.GrupoCNO == null ? string.Empty : src.GrupoCNO.Descripcion));
        }

        private void CreateAutorizadoSistemaRedListMap()
        {
            // All five members are copied as stored, including the two directory paths, with no
            // check or formatting applied here.
            CreateMap<AutorizadoSistemaRed, AutorizadoSistemaRedListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.ClaveAutorizacion, x => x.MapFrom(src => src.ClaveAutorizacion))
                .ForMember(x => x.NombreTitularAutorizacion, x => x.MapFrom(src => src.NombreTitularAutorizacion))
                .ForMember(x => x.DirectorioInstalacionSiltra, x => x.MapFrom(src => src.DirectorioInstalacionSiltra))
                .ForMember(x => x.DirectorioFicherosAfi, x => x.MapFrom(src => src.DirectorioFicherosAfi));
        }
    }
}
