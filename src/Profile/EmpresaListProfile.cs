/*
 * Registers AutoMapper mappings that turn labour company entities, their work centres and bank
 * accounts into flat list DTOs. Configure installs all three maps together, and the company map's
 * centre list is converted element by element through the centre map registered alongside it.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Infraestructure.Adapter.AutoMapper;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;

namespace Ralrolio.Evolution.Laboral.WCF.Profile
{
    public class EmpresaListProfile : EntityProfile
    {
        protected override void Configure()
        {
            CreateEmpresaListMap();
            CreateCentroListMap();
            CreateCuentaBancoListMap();
        }

        private void CreateEmpresaListMap()
        {
            // Code, name and tax id come from the linked Empresa rather than from EmpresaLaboral
            // itself. Centros is built as the main centre followed by the others, so a company
            // with two extra centres yields three DTOs with the main one first.
            CreateMap<EmpresaLaboral, EmpresaLaboralListDto>()
                 .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                 .ForMember(x => x.Codigo, x => x.MapFrom(src => src.Empresa.Codigo))
                 .ForMember(x => x.Nombre, x => x.MapFrom(src => src.Empresa.NombreEmpresa))
                 .ForMember(x => x.NifCif, x => x.MapFrom(src => src.Empresa.NifCif))
                 .ForMember(x => x.Centros, x => x.MapFrom(src => new List<Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Centro> { src.MainCentro }.Concat(src.Centros)));
        }

        private void CreateCentroListMap()
        {
            CreateMap<Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Centro, CentroListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.Codigo))
                .ForMember(x => x.Nombre, x => x.MapFrom(src => src.Nombre));
        }

        private void CreateCuentaBancoListMap()
        {
            // Each field is copied one to one with no conversion, and neither of the other two
            // maps uses this one.
            CreateMap<Ralrolio.Evolution.Domain.Entities.Bancos.CuentaBanco, CuentaBancoCentroListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.IBAN, x => x.MapFrom(src => src.IBAN))
                .ForMember(x => x.TipoCuenta, x => x.MapFrom(src => src.TipoCuenta))
                .ForMember(x => x.Principal, x => x.MapFrom(src => src.Principal));

        }
    }
}
