/*
 * Registers the AutoMapper maps that flatten worker domain entities into the list DTOs of the WCF
 * layer. Configure runs one Create method per source-to-DTO pair. The worker map hands its chosen
 * Ficha to the Ficha map. The payment-method, salary-concept container and concept maps turn their
 * child collections into DTO lists through the element maps declared beside them. Nullable enums
 * are replaced by fixed defaults, and many members are read through navigation properties of
 * related entities rather than from the source itself.
 */
using System.Linq;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

namespace Ralrolio.Evolution.Laboral.WCF.Profile
{
    /// <summary>
    /// Trabajador Profile.
    /// </summary>
    public class TrabajadorListProfile : Core.Infraestructure.Adapter.AutoMapper.EntityProfile
    {
        /// <summary>
        /// Registers every map of this profile with the mapper configuration. Each call adds
        /// exactly one pair, so a new DTO needs its own Create method and a call added here.
        /// </summary>
        protected override void Configure()
        {
            CreateTrabajadorListMap();
            CreateFichaListMap();
            CreateConceptoSalarialTrabajadorListMap();
            CreateDatosConceptosSalarialesTrabajadorListMap();
            CreateCuentaBancoTrabajadorListMap();
            CreateDatosContratoListMap();
            CreateDatosIdentificacionListMap();
            CreateDatosIRPFListMap();
            CreateFormaPagoListMap();
            CreatePagaExtraTrabajadorListMap();
        }

        private void CreateTrabajadorListMap()
        {
            // Maps the worker header fields one to one. Ficha is not a collection in the DTO: only
            // one record from Fichas is mapped.
            CreateMap<Domain.Entities.Trabajadores.Trabajador, TrabajadorListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.CodigoTrabajador, x => x.MapFrom(src => src.CodigoTrabajador))
                .ForMember(x => x.Nombre, x => x.MapFrom(src => src.Nombre))
                .ForMember(x => x.Apellido, x => x.MapFrom(src => src.Apellido))
                .ForMember(x => x.SegundoApellido, x => x.MapFrom(src => src.SegundoApellido))
                .ForMember(x => x.NifCif, x => x.MapFrom(src => src.NifCif))
                .ForMember(x => x.FechaNacimiento, x => x.MapFrom(src => src.FechaNacimiento))
                .ForMember(x => x.NAF, x => x.MapFrom(src => src.NAF))
                .ForMember(x => x.Nacionalidad, x => x.MapFrom(src => src.Nacionalidad))
                .ForMember(x => x.Empresa, x => x.MapFrom(src => src.Empresa))
                .ForMember(x => x.Ficha, x => x.MapFrom(src => src.Fichas.OrderByDescending(f => f.Numero).FirstOrDefault()));
        }

        private void CreateFichaListMap()
        {
            // Produces one flat row per Ficha by pulling contract dates, contract type and rate
            // from DatosContrato, and agreement, category and work centre from
            // DatosIdentificacion.
            CreateMap<Domain.Entities.Trabajadores.Ficha, FichaListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Numero, x => x.MapFrom(src => src.Numero))

                .ForMember(x => x.FechaAlta, x => x.MapFrom(src => src.DatosContrato.FechaAlta))
                .ForMember(x => x.FechaBaja, x => x.MapFrom(src => src.DatosContrato.FechaBaja))
                .ForMember(x => x.FechaAntiguedad, x => x.MapFrom(src => src.DatosContrato.FechaAntiguedad))
                .ForMember(x => x.Contrato, x => x.MapFrom(src => src.DatosContrato.Contrato))
                .ForMember(x => x.ContratoTiempoParcial, x => x.MapFrom(src => src.DatosContrato.ContratoTiempoParcial))
                .ForMember(x => x.CoeficienteTiempoParcial, x => x.MapFrom(src => src.DatosContrato.CoeficienteTiempoParcial))
                .ForMember(x => x.Tarifa, x => x.MapFrom(src => src.DatosContrato.Tarifa))
                .ForMember(x => x.Convenio, x => x.MapFrom(src => src.DatosIdentificacion.ConvenioColectivo))
                .ForMember(x => x.Categoria, x => x.MapFrom(src => src.DatosIdentificacion.CategoriaConvenio))
                .ForMember(x => x.CentroTrabajo, x => x.MapFrom(src => src.DatosIdentificacion.CentroTrabajo))
                .ForMember(x => x.RazonDuplicacion, x => x.MapFrom(src => src.RazonDuplicacion.HasValue ? src.RazonDuplicacion.Value : Domain.Entities.Trabajadores.RazonDuplicacionEnum.NoExisteDuplicacion));
        }

        private void CreatePagaExtraTrabajadorListMap()
        {
            // Builds the worker's extra-pay row; only Codigo is read from elsewhere.
            CreateMap<Domain.Entities.Trabajadores.PagasExtra.PagaExtraTrabajador, PagaExtraTrabajadorListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.PagaExtraCentro.Codigo))
                .ForMember(x => x.DistribucionPagasExtra, x => x.MapFrom(src => src.DistribucionPagasExtra))
                .ForMember(x => x.ImporteFijo, x => x.MapFrom(src => src.ImporteFijo))
                .ForMember(x => x.ClaveCalculo, x => x.MapFrom(src => src.ClaveCalculo));
        }

        private void CreateFormaPagoListMap()
        {
            // Maps one payment method of a worker.
            CreateMap<Domain.Entities.Trabajadores.Parametros.DatosFormasPago, FormasPagoListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.FormaDePago, x => x.MapFrom(src => src.FormaDePago))
                .ForMember(x => x.CuentaPagoCentro, x => x.MapFrom(src => src.CuentaPagoCentro))
                .ForMember(x => x.CuentasTrabajador, x => x.MapFrom(src => src.DatosCCCPago));
        }

        private void CreateCuentaBancoTrabajadorListMap()
        {
            // Converts one payment account. IBAN is read from CodigoIban.
            CreateMap<Domain.Entities.Trabajadores.Parametros.DatosCCCPago, CuentaBancoTrabajadorListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.IBAN, x => x.MapFrom(src => src.CodigoIban))
                .ForMember(x => x.PorcentajePago, x => x.MapFrom(src => src.Importe))
                .ForMember(x => x.ImporteFijoPago, x => x.MapFrom(src => src.ImporteFijo));
        }

        private void CreateDatosIRPFListMap()
        {
            // Exposes only the identifier and the non-resident flag of the tax data; the DTO's
            // NoResidente is fed from TrabajadorNoResidente.
            CreateMap<Domain.Entities.Trabajadores.Irpf.DatosIRPF, DatosIRPFListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.NoResidente, x => x.MapFrom(src => src.TrabajadorNoResidente));
        }

        private void CreateDatosIdentificacionListMap()
        {
            // Maps identification data one to one, except that TipoSexo is filled from the source
            // Sexo.
            CreateMap<Domain.Entities.Trabajadores.DatosIdentificacion, DatosIdentificacionListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Domicilio, x => x.MapFrom(src => src.Domicilio))
                .ForMember(x => x.TipoSexo, x => x.MapFrom(src => src.Sexo))
                .ForMember(x => x.CentroTrabajo, x => x.MapFrom(src => src.CentroTrabajo))
                .ForMember(x => x.ConvenioColectivo, x => x.MapFrom(src => src.ConvenioColectivo))
                .ForMember(x => x.CategoriaConvenio, x => x.MapFrom(src => src.CategoriaConvenio));
        }

        private void CreateDatosContratoListMap()
        {
            // Copies contract type, rate, the seven per-day attendance hours and the start and end
            // dates straight from the contract. The remaining members are read from the DatosBaja
            // and DatosContratoAfiliacion sub-objects.
            CreateMap<Domain.Entities.Trabajadores.DatosContrato, DatosContratoListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Contrato, x => x.MapFrom(src => src.Contrato))
                .ForMember(x => x.Tarifa, x => x.MapFrom(src => src.Tarifa))
                .ForMember(x => x.HorasDePresenciaLunes, x => x.MapFrom(src => src.HorasDePresenciaLunes))
                .ForMember(x => x.HorasDePresenciaMartes, x => x.MapFrom(src => src.HorasDePresenciaMartes))
                .ForMember(x => x.HorasDePresenciaMiercoles, x => x.MapFrom(src => src.HorasDePresenciaMiercoles))
                .ForMember(x => x.HorasDePresenciaJueves, x => x.MapFrom(src => src.HorasDePresenciaJueves))
                .ForMember(x => x.HorasDePresenciaViernes, x => x.MapFrom(src => src.HorasDePresenciaViernes))
                .ForMember(x => x.HorasDePresenciaSabado, x => x.MapFrom(src => src.HorasDePresenciaSabado))
                .ForMember(x => x.HorasDePresenciaDomingo, x => x.MapFrom(src => src.HorasDePresenciaDomingo))
                .ForMember(x => x.FechaAlta, x => x.MapFrom(src => src.FechaAlta))
                .ForMember(x => x.FechaBaja, x => x.MapFrom(src => src.FechaBaja))
                .ForMember(x => x.NoCalcularVacacionesNoDisfrutadas, x => x.MapFrom(src => src.DatosBaja.NoCalcularVacacionesNoDisfrutadas))
                .ForMember(x => x.NivelFormativo, x => x.MapFrom(src => src.DatosContratoAfiliacion.NivelFormativo.HasValue ? src.DatosContratoAfiliacion.NivelFormativo.Value : Domain.Entities.Trabajadores.TipoNivelFormativo.SinEstudios))
                .ForMember(x => x.NombreEvento, x => x.MapFrom(src => src.DatosContratoAfiliacion.NombreObra))
                .ForMember(x => x.DireccionEvento, x => x.MapFrom(src => src.DatosContratoAfiliacion.DireccionObra))
                .ForMember(x => x.NumeroRegistroContrato, x => x.MapFrom(src => src.DatosContratoAfiliacion.NumeroRegistroContrato))
                .ForMember(x => x.NumeroRegistroLlamamiento, x => x.MapFrom(src => src.DatosContratoAfiliacion.NumeroRegistroLlamamiento));
        }

        private void CreateDatosConceptosSalarialesTrabajadorListMap()
        {
            // Wraps a worker's salary-concept set; each element of ConceptosSalarialesTrabajador
            // becomes a DTO through the concept map below.
            CreateMap<Domain.Entities.Trabajadores.ConceptosSalariales.DatosConceptosSalarialesTrabajador, DatosConceptosSalarialesTrabajadorListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Conceptos, x => x.MapFrom(src => src.ConceptosSalarialesTrabajador));
        }

        private void CreateConceptoSalarialTrabajadorListMap()
        {
            // Flattens one salary concept of a worker. Codigo and Descripcion come from the shared
            // ConceptoSalarialMaestro, while Importe is the amount entered for this worker in
            // ImporteInformado.
            CreateMap<ConceptoSalarialTrabajador, ConceptoSalarialTrabajadorListDto>()
                .ForMember(x => x.Id, x => x.MapFrom(src => src.Id))
                .ForMember(x => x.Codigo, x => x.MapFrom(src => src.ConceptoSalarialMaestro.Codigo))
                .ForMember(x => x.Descripcion, x => x.MapFrom(src => src.ConceptoSalarialMaestro.Descripcion))
                .ForMember(x => x.Importe, x => x.MapFrom(src => src.ImporteInformado))
                .ForMember(x => x.ClaveCalculo, x => x.MapFrom(src => src.ClaveCalculo.Value))
                .ForMember(x => x.BrutoNetoTrabajador, x => x.MapFrom(src => src.BrutoNetoTrabajador))
                .ForMember(
                    x => x.ConceptosAsociados,
                    x => x.MapFrom(
                        src => src.ConceptosAsociados != null
                                   ? src.ConceptosAsociados.Select(y => y.ConceptoSalarialMaestro.Codigo)
                                   : null));
        }
    }
}
