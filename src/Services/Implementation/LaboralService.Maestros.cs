/*
 * Read-only lookups of reference data for the service: users, provinces, towns, countries, CNO
 * groups and codes, calendars and holidays, street types, contracts, training levels, people
 * authorised for the RED system, and collective agreements. Each method queries
 * RepositoryFactory.GetAll for one entity type, optionally passing a relations argument so that
 * linked entities are loaded, filters with LINQ and maps the rows to DTOs. The mapping is done
 * through shared selector delegates such as FuncProvincia or through the ProjectedAs and
 * ProjectedAsCollection extensions. Nothing is written and no state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Application.Dto;
using Ralrolio.Core.Domain;
using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Scope;
using Ralrolio.Core.Infraestructure.CrossCutting.Security;
using Ralrolio.Core.Infraestructure.Utils;
using Ralrolio.Evolution.Domain.Entities.Authentication;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.Services.Interface;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    public partial class LaboralService : ILaboralService, IDbContextScoped, ITransientDependency, ILifetimeDependency
    {
        #region RalrolioUser

        public IList<RalrolioUserListDto> GetUsers()
        {
            // Returns every user unfiltered, each mapped by FuncRalrolioUser, so an empty
            // repository yields an empty list rather than null.
            return RepositoryFactory.GetAll<RalrolioUser>()
                .Select(FuncRalrolioUser)
                .ToList();
        }

        public IList<RalrolioUserListDto> GetUsersByCodigoEmpresa(string codigoEmpresa)
        {
            // A user is kept when any one of its permissions has the AccesoEmpresas role name and
            // an Ambit whose Codigo matches. Because Where filters users rather than permissions,
            // a user with several matching permissions still appears once.
            return RepositoryFactory.GetAll<RalrolioUser>()
                .Where(x => x.Permissions.Any(y => y.Name == RalrolioSecurityRoles.AccesoEmpresas.ToString() && y.Ambit.Codigo == codigoEmpresa))
                .Select(FuncRalrolioUser)
                .ToList();
        }

        #endregion

        #region Provincia

        public IList<ProvinciaListDto> GetProvincias()
        {
            return RepositoryFactory.GetAll<Provincia>()
                .Select(FuncProvincia)
                .ToList();
        }

        public ProvinciaListDto GetProvinciaByCodigoPoblacion(string codigoPoblacion)
        {
            // RelationsPoblacion is passed so that each town's Provincia is loaded for the
            // projection. First throws InvalidOperationException when no town has the given code,
            // so callers get an exception rather than null.
            return RepositoryFactory.GetAll<Poblacion>(RelationsPoblacion)
                .Where(x => x.Codigo == codigoPoblacion)
                .Select(x => x.Provincia)
                .Select(FuncProvincia)
                .First();
        }

        #endregion

        #region Poblacion

        public IList<PoblacionListDto> GetPoblaciones()
        {
            // Unlike the province lookups, no relations are passed here, so only the town's own
            // data is loaded.
            return RepositoryFactory.GetAll<Poblacion>()
                .Select(FuncPoblacion)
                .ToList();
        }
        public IList<PoblacionListDto> GetPoblacionsesByCodigoProvincia(string codigoProvincia)
        {
            // The null check drops towns that have no province instead of failing on
            // Provincia.Codigo.
            return RepositoryFactory.GetAll<Poblacion>(RelationsPoblacion)
              .Where(x => x.Provincia != null && x.Provincia.Codigo == codigoProvincia)
              .Select(FuncPoblacion)
              .ToList();
        }

        #endregion

        #region Pais

        public IList<PaisListDto> GetPaises()
        {
            return RepositoryFactory.GetAll<Pais>()
                .Select(FuncPais)
                .ToList();
        }

        #endregion

        #region GrupoCNO

        public IList<GrupoCNOListDto> GetGruposCodigosCNO()
        {
            return RepositoryFactory.GetAll<GrupoCNO>()
                .Select(FuncGrupoCNOListDto)
                .ToList();
        }

        #endregion

        #region Calendario

        /// <summary>
        /// Obtiene la lista de calendarios por año
        /// </summary>
        /// <param name="anyo"></param>
        /// <returns>Lista de calendarios del año</returns>
        public IList<CalendarioListDto> GetCalendarios(int anyo)
        {
            // Only the year is compared, so every calendar of that year is returned whatever its
            // code.
            return RepositoryFactory.GetAll<Calendario>()
                .Where(x => x.Anyo == anyo)
                .Select(FuncCalendarioListDto)
                .ToList();
        }

        #endregion

        #region Festivo

        /// <summary>
        /// Obtiene la lista de festivos de un calendario por año
        /// </summary>
        /// <param name="codigoCalendario"></param>
        /// <param name="anyo"></param>
        /// <returns>Lista de festivos del calendario</returns>
        public IList<FestivoListDto> GetFestivos(string codigoCalendario, int anyo)
        {
            // SelectMany concatenates the holidays of each calendar matching both code and year.
            // If two calendars share code and year, both sets of holidays are merged into one
            // list; if none match, the list is empty.
            return RepositoryFactory.GetAll<Calendario>()
                .Where(x => x.Codigo == codigoCalendario && x.Anyo == anyo)
                .SelectMany(x => x.Festivos)
                .Select(FuncFestivoListDto)
                .ToList();
        }

        #endregion

        #region TipoVia

        /// <summary>
        /// Obtiene la lista de tipo de vía
        /// </summary>
        /// <returns>Lista de tipo de vía</returns>
        public IList<TipoViaListDto> GetTiposVia()
        {
            return RepositoryFactory.GetAll<TipoVia>()
                .Select(FuncTipoViaListDto).ToList();
        }

        #endregion

        #region Contrato

        public IList<ContratoListDto> GetContratos()
        {
            return RepositoryFactory.GetAll<Contrato>()
                 .Select(FuncContratoListDto).ToList();
        }

        #endregion

        #region Codigo CNO

        public IList<CodigoCNOListDto> GetCodigosCNO()
        {
            // Projection happens first and sorting second, so the ordering below runs in memory on
            // the DTO list.
            IList<CodigoCNOListDto> codigoCNOListDtos = RepositoryFactory.GetAll<CodigoCNO>().ProjectedAsCollection<CodigoCNO, CodigoCNOListDto>();
            // Sorting by Descripcion gives callers the codes alphabetically by description rather
            // than in repository order.
            return codigoCNOListDtos.OrderBy(x => x.Descripcion).ToList();
        }

        #endregion

        #region Nivel Formativo

        public Dictionary<TipoNivelFormativo, string> GetTiposNivelFormativo()
        {
            // Returns the enum's members paired with their translated text, built from the enum
            // itself rather than from the repository.
            return EnumExtensions.GetTranslatedValues<TipoNivelFormativo>(false);
        }

        #endregion

        #region Autorizados Sistema Red

        /// <summary>
        /// Obtiene la lista de autorizados a utilizar el sistema red
        /// </summary>
        /// <returns>Lista de los autorizados a utilizar el sistema red</returns>
        public IList<AutorizadoSistemaRedListDto> GetAutorizadosSistemaRed()
        {
            // No filter or ordering is applied; rows come back in repository order.
            return RepositoryFactory.GetAll<AutorizadoSistemaRed>()
                .ProjectedAsCollection<AutorizadoSistemaRed, AutorizadoSistemaRedListDto>();
        }

        #endregion Autorizados Sistema Red

        #region Convenio

        public IList<ConvenioListDto> GetConvenios()
        {
            // Agreement listing is delegated to ConvenioService instead of reading the repository
            // directly.
            return ConvenioService.GetAll();
        }

        public ConvenioMaestroDto GetConvenioByCodigoSeguridadSocial(string codigoConvenioSeguridadSocial)
        {
            // Several agreement versions can share one Social Security code. Sorting by Anyo
            // descending and taking the first picks the latest year; FirstOrDefault leaves
            // convenio null when nothing matches.
            ConvenioMaestro convenio = RepositoryFactory.GetAll(RelationsConvenio)
                .Where(x => x.ConvenioSeguridadSocial != null && x.ConvenioSeguridadSocial.Codigo == codigoConvenioSeguridadSocial)
                .OrderByDescending(x => x.Anyo)
                .FirstOrDefault();
            return convenio.ProjectedAs<ConvenioMaestroDto>();
        }

        public ConvenioMaestroDto GetConvenioByCodigo(string codigo)
        {
            // Same newest-year selection as above, but keyed on the agreement's own Codigo.
            ConvenioMaestro convenio = RepositoryFactory.GetAll(RelationsConvenio)
                .Where(x => x.Codigo == codigo)
                .OrderByDescending(x => x.Anyo)
                .FirstOrDefault();

            return convenio.ProjectedAs<ConvenioMaestroDto>();
        }

        public IList<PagaExtraDto> GetPagasExtraConvenio(string codigoConvenio)
        {
            // Only PagasExtra is included here, because the result is just that collection of the
            // newest-year agreement with this code.
            ConvenioMaestro convenioMaestro = RepositoryFactory.GetAll<ConvenioMaestro>(x => x.PagasExtra)
                .Where(x => x.Codigo == codigoConvenio)
                .OrderByDescending(x => x.Anyo)
                .FirstOrDefault();

            // When no agreement matches, the method returns null rather than an empty list, so
            // callers must check for null before iterating.
            if (convenioMaestro != null)
                return convenioMaestro.PagasExtra.ProjectedAsCollection<PagaExtra, PagaExtraDto>();

            return null;
        }

        #endregion
    }
}
