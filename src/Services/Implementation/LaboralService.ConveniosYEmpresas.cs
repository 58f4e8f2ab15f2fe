/*
 * Serves the laboral service's reads and writes for master agreements, companies, their centres
 * and centre data, and opens user sessions. Reads query RepositoryFactory or resolve a company and
 * centre, then project the entities into DTOs with ProjectedAs, ProjectedAsCollection or the Func*
 * mappers. Master agreements and centre agreements go through the same static helpers, and those
 * helpers answer null when they get no agreement. Writes check the DTO first and throw
 * FaultException before any entity is changed. They then edit tracked entities in place and
 * register new ones with RepositoryFactory.Add. Sessions are appended to the shared
 * SessionsInformation.Sessions collection under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Ralrolio.Core.Application.Dto;
using Ralrolio.Core.Domain;
using Ralrolio.Core.Infraestructure.CrossCutting.Security;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Evolution.Application.Helpers;
using Ralrolio.Evolution.Application.Services.Interfaces;
using Ralrolio.Evolution.Domain.Entities.Authentication;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Domain.Entities.Empresas;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Unity;
using Convenio = Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios.Convenio;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    public partial class LaboralService
    {
        #region Convenios maestros

        /// <summary>
        /// The master reads below all have one shape: they resolve the agreement by code and pass
        /// it to the static helper that the centre-agreement reads also use, so both forms select
        /// pagas, concepts and categories in the same way.
        /// </summary>
        public PagaExtraDto GetPagaExtraConvenio(string codigoConvenio, string codigoPagaExtra)
        {
            return PagaExtraConvenio(ObtenerConvenioMaestro(codigoConvenio), codigoPagaExtra);
        }

        public IList<ConceptoSalarialDto> GetConceptosSalarialesConvenio(string codigoConvenio)
        {
            return ConceptosSalarialesConvenio(ObtenerConvenioMaestro(codigoConvenio));
        }

        public ConceptoSalarialDto GetConceptoSalarialConvenio(string codigoConvenio, int codigoConcepto)
        {
            return ConceptoSalarialConvenio(ObtenerConvenioMaestro(codigoConvenio), codigoConcepto);
        }

        /// <summary>
        /// anyo filters the agreement's categories and is separate from the agreement year that
        /// ObtenerConvenioMaestro picks, so a code whose latest agreement row is for one year can
        /// still be asked for the categories of another year.
        /// </summary>
        public IList<CategoriaDto> GetCategoriasConvenio(string codigoConvenio, int anyo)
        {
            return CategoriasConvenio(ObtenerConvenioMaestro(codigoConvenio), anyo);
        }

        public CategoriaDto GetCategoriaConvenio(string codigoConvenio, int codigoCategoria, int anyo)
        {
            return CategoriaConvenio(ObtenerConvenioMaestro(codigoConvenio), codigoCategoria, anyo);
        }

        /// <summary>
        /// The master agreement with that code, its latest year (as GetPagasExtraConvenio); null when no
        /// agreement has that code, and the operations built on it then answer null.
        /// </summary>
        private ConvenioMaestro ObtenerConvenioMaestro(string codigoConvenio)
        {
            // Codigo alone does not identify a row, since the same code can be stored once per
            // year; the descending order by Anyo before FirstOrDefault is what makes the latest
            // year win.
            return RepositoryFactory.GetAll(RelationsConvenio)
                .Where(x => x.Codigo == codigoConvenio)
                .OrderByDescending(x => x.Anyo)
                .FirstOrDefault();
        }

        private static PagaExtraDto PagaExtraConvenio(Convenio convenio, string codigoPagaExtra)
        {
            // The ?. stops at a null agreement, so the paga search runs only on a found agreement;
            // Codigo is matched with string equality, which is exact and case-sensitive.
            return convenio?.PagasExtra.FirstOrDefault(x => x.Codigo == codigoPagaExtra).ProjectedAs<PagaExtraDto>();
        }

        private static IList<PagaExtraDto> PagasExtraConvenio(Convenio convenio)
        {
            // Every paga of the agreement is returned, with no code or year filter.
            return convenio?.PagasExtra.ProjectedAsCollection<PagaExtra, PagaExtraDto>();
        }

        private static IList<ConceptoSalarialDto> ConceptosSalarialesConvenio(Convenio convenio)
        {
            return convenio?.ConceptosSalariales.ProjectedAsCollection<ConceptoSalarial, ConceptoSalarialDto>();
        }

        private static ConceptoSalarialDto ConceptoSalarialConvenio(Convenio convenio, int codigoConcepto)
        {
            return convenio?.ConceptosSalariales.FirstOrDefault(x => x.Codigo == codigoConcepto).ProjectedAs<ConceptoSalarialDto>();
        }

        /// <summary>
        /// Categories are kept per year; only those of the year asked are returned.
        /// </summary>
        private static IList<CategoriaDto> CategoriasConvenio(Convenio convenio, int anyo)
        {
            return convenio?.Categorias.Where(x => x.Anyo == anyo).ProjectedAsCollection<Categoria, CategoriaDto>();
        }

        private static CategoriaDto CategoriaConvenio(Convenio convenio, int codigoCategoria, int anyo)
        {
            // Both code and year must match; a category code recurs once per year, so without the
            // year test the first row of any year would be returned.
            return convenio?.Categorias.FirstOrDefault(x => x.Codigo == codigoCategoria && x.Anyo == anyo).ProjectedAs<CategoriaDto>();
        }

        #endregion

        #region Empresas

        public EmpresaLaboralListDto GetEmpresaByCodigo(string codigoEmpresa)
        {
            // The company is looked up by its code; any not-found handling belongs to
            // ObtenerEmpresaLaboral, unlike the explicit fault in GetEmpresaByNifCif.
            return FuncEmpresa(ObtenerEmpresaLaboral(codigoEmpresa));
        }

        public EmpresaLaboralListDto GetEmpresaByNifCif(string nifCif)
        {
            // NIF/CIF is matched exactly; when no company has it, a FaultException reaches the WCF
            // caller as a fault instead of a null DTO, and when two companies share it the first
            // the query returns is used.
            EmpresaLaboral empresa = RepositoryFactory.GetAll(RelationsEmpresa).FirstOrDefault(x => x.Empresa.NifCif == nifCif)
                ?? throw new FaultException(string.Format("No existe la empresa con NIF/CIF {0}", nifCif));
            return FuncEmpresa(empresa);
        }

        public IList<EmpresaLaboralListDto> GetEmpresas()
        {
            // Every company queried with RelationsEmpresa is mapped through FuncEmpresa; no access
            // filter applies here, unlike GetEmpresasWithAccessByUser.
            return RepositoryFactory.GetAll(RelationsEmpresa).Select(FuncEmpresa).ToList();
        }

        /// <summary>
        /// The companies named by the user's company-access permissions; none for an unknown user.
        /// </summary>
        public IList<EmpresaLaboralListDto> GetEmpresasWithAccessByUser(string user)
        {
            // Permissions without an Ambit are skipped because the next step reads Ambit.Codigo;
            // the role is compared by the enum's name, so the stored Name must equal that
            // ToString() text exactly, and the list is materialised so the next query can test it
            // with Contains.
            List<string> codigos = RepositoryFactory.GetAll<RalrolioUser>()
                .Where(x => x.UserName == user)
                .SelectMany(x => x.Permissions)
                .Where(y => y.Name == RalrolioSecurityRoles.AccesoEmpresas.ToString() && y.Ambit != null)
                .Select(y => y.Ambit.Codigo)
                .ToList();

            // An empty code list, as for an unknown user or one without company permissions, gives
            // an empty result; a code repeated in several permissions does not repeat a company,
            // because the filter runs over the companies.
            return RepositoryFactory.GetAll(RelationsEmpresa)
                .Where(x => codigos.Contains(x.Empresa.Codigo))
                .Select(FuncEmpresa)
                .ToList();
        }

        public CentroListDto GetCentro(string codigoEmpresa, string codigoCentro)
        {
            // The centre is found through its company, so the same centre code under another
            // company gives another centre.
            return ObtenerCentroEmpresa(codigoEmpresa, codigoCentro).ProjectedAs<CentroListDto>();
        }

        private Centro ObtenerCentroEmpresa(string codigoEmpresa, string codigoCentro)
        {
            return ObtenerCentro(ObtenerEmpresaLaboral(codigoEmpresa), codigoCentro);
        }

        #endregion

        #region Convenios de empresa

        public IList<ConvenioEmpresaListDto> GetConveniosEmpresa(string codigoEmpresa, string codigoCentro)
        {
            // Projects the list of zero or one agreements that ConveniosCentro builds, so a centre
            // without an agreement yields an empty list.
            return ConveniosCentro(codigoEmpresa, codigoCentro).ProjectedAsCollection<Convenio, ConvenioEmpresaListDto>();
        }

        public ConvenioEmpresaDto GetConvenioEmpresaByCodigoSeguridadSocial(string codigoEmpresa, string codigoCentro, string codigoConvenioSeguridadSocial)
        {
            // The null test on ConvenioSeguridadSocial keeps agreements that have none from
            // throwing inside the predicate; when nothing matches, FirstOrDefault gives null
            // before the projection.
            return ConveniosCentro(codigoEmpresa, codigoCentro)
                .FirstOrDefault(x => x.ConvenioSeguridadSocial != null && x.ConvenioSeguridadSocial.Codigo == codigoConvenioSeguridadSocial)
                .ProjectedAs<ConvenioEmpresaDto>();
        }

        public ConvenioEmpresaDto GetConvenioEmpresaByCodigo(string codigoEmpresa, string codigoCentro, string codigoConvenio)
        {
            return ObtenerConvenioCentro(codigoEmpresa, codigoCentro, codigoConvenio).ProjectedAs<ConvenioEmpresaDto>();
        }

        /// <summary>
        /// The centre-agreement reads pass the resolved agreement, or null when the code does not
        /// match the centre's agreement, to the same static helpers that the master reads use.
        /// </summary>
        public IList<PagaExtraDto> GetPagasExtraConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio)
        {
            return PagasExtraConvenio(ObtenerConvenioCentro(codigoEmpresa, codigoCentro, codigoConvenio));
        }

        public PagaExtraDto GetPagaExtraConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, string codigoPagaExtra)
        {
            return PagaExtraConvenio(ObtenerConvenioCentro(codigoEmpresa, codigoCentro, codigoConvenio), codigoPagaExtra);
        }

        public IList<ConceptoSalarialDto> GetConceptosSalarialesConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio)
        {
            return ConceptosSalarialesConvenio(ObtenerConvenioCentro(codigoEmpresa, codigoCentro, codigoConvenio));
        }

        public ConceptoSalarialDto GetConceptoSalarialConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int codigoConcepto)
        {
            return ConceptoSalarialConvenio(ObtenerConvenioCentro(codigoEmpresa, codigoCentro, codigoConvenio), codigoConcepto);
        }

        public IList<CategoriaDto> GetCategoriasConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int anyo)
        {
            return CategoriasConvenio(ObtenerConvenioCentro(codigoEmpresa, codigoCentro, codigoConvenio), anyo);
        }

        public CategoriaDto GetCategoriaConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int codigoCategoria, int anyo)
        {
            return CategoriaConvenio(ObtenerConvenioCentro(codigoEmpresa, codigoCentro, codigoConvenio), codigoCategoria, anyo);
        }

        /// <summary>
        /// The agreements of the company's centre; an unknown company or centre is a fault.
        /// </summary>
        private IList<Convenio> ConveniosCentro(string codigoEmpresa, string codigoCentro)
        {
            // A centre holds at most one agreement in Convenio; putting it in a list lets the code
            // searches treat a centre without an agreement as an empty set.
            Centro centro = ObtenerCentroEmpresa(codigoEmpresa, codigoCentro);
            return centro.Convenio == null ? new List<Convenio>() : new List<Convenio> { centro.Convenio };
        }

        /// <summary>
        /// The centre's agreement with that code; null when the centre has none with that code, as the
        /// master forms answer for an unknown agreement.
        /// </summary>
        private Convenio ObtenerConvenioCentro(string codigoEmpresa, string codigoCentro, string codigoConvenio)
        {
            // Example: a centre whose agreement has Codigo "A" and is asked for "B" gives null,
            // and so does a centre with no agreement at all.
            return ConveniosCentro(codigoEmpresa, codigoCentro).FirstOrDefault(x => x.Codigo == codigoConvenio);
        }

        #endregion

        #region Datos de empresa

        /// <summary>
        /// The calendars with the code of the centre's calendar, every year, and those kept for the company.
        /// </summary>
        public IList<CalendarioListDto> GetCalendariosEmpresa(string codigoEmpresa, string codigoCentro)
        {
            // The company is resolved once and used both for the centre lookup and for the Empresa
            // comparison in the calendar query.
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            // A centre without a calendar leaves codigoCalendario null; the null test in the
            // filter then keeps only the company's own calendars and does not match rows whose
            // Codigo is null.
            string codigoCalendario = ObtenerCentro(empresa, codigoCentro).Calendario?.Codigo;
            return RepositoryFactory.GetAll<Calendario>()
                .Where(x => (codigoCalendario != null && x.Codigo == codigoCalendario) || x.Empresa == empresa)
                .OrderBy(x => x.Anyo)
                .Select(FuncCalendarioListDto)
                .ToList();
        }

        /// <summary>
        /// Working days of the year and of the year before from the centre's calendar, and the yearly
        /// working days that the centre's agreement sets (0 when it sets none).
        /// </summary>
        public DatosCalendarioDto GetCalendarioEmpresa(string codigoEmpresa, string codigoCentro, int anyo)
        {
            Centro centro = ObtenerCentroEmpresa(codigoEmpresa, codigoCentro);
            if (centro.Calendario == null)
                throw new FaultException(string.Format("El centro {0} no tiene calendario", codigoCentro));
            // The lower bound is 2, not 1, because the year before is also computed and DateTime
            // accepts only years 1 to 9999; anyo 1 would make DiasTrabajables build a date in year
            // 0, which throws.
            if (anyo < 2 || anyo > 9999)
                throw new FaultException(string.Format("El año {0} no es válido", anyo));

            return new DatosCalendarioDto
            {
                DiasTrabajables = DiasTrabajables(centro.Calendario.Codigo, anyo),
                DiasTrabajablesAnterior = DiasTrabajables(centro.Calendario.Codigo, anyo - 1),
                DiasTrabajablesConvenio = centro.Convenio?.DiasTrabajables ?? 0
            };
        }

        /// <summary>
        /// Monday-to-Friday days of the year less the holidays on those days in the calendars with that
        /// code and year (a year with no calendar has no holidays).
        /// </summary>
        private int DiasTrabajables(string codigoCalendario, int anyo)
        {
            // The holidays of every calendar row with that code and year are merged into one set;
            // .Date drops any time part so a stored holiday matches the midnight dates built
            // below, and a date repeated across rows is subtracted only once.
            var festivos = new HashSet<DateTime>(RepositoryFactory.GetAll<Calendario>()
                .Where(x => x.Codigo == codigoCalendario && x.Anyo == anyo)
                .SelectMany(x => x.Festivos)
                .Select(x => x.Fecha.Date));
            var inicio = new DateTime(anyo, 1, 1);
            // Every day from 1 January to the year's end is tested; example: a non-leap year that
            // starts on a Sunday has 260 weekdays, a holiday on a Saturday leaves 260, and a
            // holiday on a Monday gives 259.
            return Enumerable.Range(0, DateTime.IsLeapYear(anyo) ? 366 : 365)
                .Select(x => inicio.AddDays(x))
                .Count(x => x.DayOfWeek != DayOfWeek.Saturday && x.DayOfWeek != DayOfWeek.Sunday && !festivos.Contains(x));
        }

        public IList<DepartamentoDto> GetDepartamentos(string codigoEmpresa, string codigoCentro)
        {
            return ObtenerCentroEmpresa(codigoEmpresa, codigoCentro).Departamentos.ProjectedAsCollection<Departamento, DepartamentoDto>();
        }

        public DomicilioListDto GetDomicilioFiscalEmpresa(string codigoEmpresa)
        {
            return ObtenerEmpresaLaboral(codigoEmpresa).Empresa.DomicilioFiscal.ProjectedAs<DomicilioListDto>();
        }

        public DomicilioListDto GetDomicilioSocialCentro(string codigoEmpresa, string codigoCentro)
        {
            return ObtenerCentroEmpresa(codigoEmpresa, codigoCentro).DomicilioSocial.ProjectedAs<DomicilioListDto>();
        }

        public IList<CuentaBancoCentroListDto> GetCuentasBancariasCentro(string codigoEmpresa, string codigoCentro)
        {
            // Accounts use FuncCuentaBancoCentroListDto rather than ProjectedAs, the same mapper
            // whose result SaveOrUpdateCuentaBancoCentro returns, so reads and writes give the
            // same shape.
            return ObtenerCentroEmpresa(codigoEmpresa, codigoCentro).CuentasBanco.Select(FuncCuentaBancoCentroListDto).ToList();
        }

        /// <summary>
        /// The contribution tariff groups, the same for every centre; the company and centre are checked.
        /// </summary>
        public IList<TarifaListDto> GetTarifas(string codigoEmpresa, string codigoCentro)
        {
            // The call is made only for its check; the centre it returns is discarded and does not
            // filter the tariffs.
            ObtenerCentroEmpresa(codigoEmpresa, codigoCentro);
            // Ordering by GrupoCotizacion gives callers the groups in a stable order.
            return RepositoryFactory.GetAll<LimiteGrupoTarifa>()
                .OrderBy(x => x.GrupoCotizacion)
                .ProjectedAsCollection<LimiteGrupoTarifa, TarifaListDto>();
        }

        #endregion

        #region Actualizaciones de empresa

        /// <summary>
        /// A new company (Id 0) is added with its centres, the first as main centre; otherwise the company
        /// with that Id gets the code, name and NIF/CIF, its centres with an Id are renamed and new ones
        /// added. Codes must stay unique; the language is that of the main centre.
        /// </summary>
        public void UpdateEmpresaLaboral(EmpresaLaboralListDto empresaLaboral)
        {
            // A null DTO or an empty code faults before any lookup, so nothing is changed.
            if (empresaLaboral == null || string.IsNullOrEmpty(empresaLaboral.Codigo))
                throw new FaultException("La empresa no tiene código");

            // IsNew decides between creating and editing; an edit whose Id names no company faults
            // here and does not fall back to creating one.
            EmpresaLaboral empresa = empresaLaboral.IsNew ? null
                : RepositoryFactory.GetAll(RelationsEmpresa).FirstOrDefault(x => x.Id == empresaLaboral.Id)
                  ?? throw new FaultException(string.Format("No existe la empresa {0}", empresaLaboral.Id));
            Empresa actual = empresa?.Empresa;
            // The code must be unique across all Empresa rows except the one being edited, so an
            // edit can keep its own code; for a new company actual is null, so any row with that
            // code faults.
            if (RepositoryFactory.GetAll<Empresa>().Any(x => x.Codigo == empresaLaboral.Codigo && x != actual))
                throw new FaultException(string.Format("Ya existe la empresa {0}", empresaLaboral.Codigo));

            IList<CentroListDto> centros = empresaLaboral.Centros ?? new List<CentroListDto>();
            // actuales holds the company's centres plus the main one, which is kept apart from
            // Centros; for a new company it is empty, so any centre DTO that is not new faults on
            // the next test.
            List<Centro> actuales = empresa == null ? new List<Centro>() : empresa.Centros.Concat(new[] { empresa.MainCentro }).ToList();
            CentroListDto desconocido = centros.FirstOrDefault(x => !x.IsNew && actuales.All(y => y.Id != x.Id));
            if (desconocido != null)
                throw new FaultException(string.Format("No existe el centro {0} en la empresa {1}", desconocido.Id, empresaLaboral.Codigo));
            // A new company needs at least one centre, which becomes its main centre below; an
            // existing company sent with no centres keeps the ones it has.
            if (empresa == null && centros.Count == 0)
                throw new FaultException(string.Format("La empresa {0} no tiene centros", empresaLaboral.Codigo));
            // The codes are those sent plus those of current centres left out of the DTO, which is
            // the set the company will hold after the update; example: centres Id 1 "01" and Id 2
            // "02", with a DTO that recodes Id 1 to "02" and omits Id 2, give "02","02" and a
            // fault.
            List<string> codigosCentro = centros.Select(x => x.Codigo)
                .Concat(actuales.Where(x => centros.All(y => y.Id != x.Id)).Select(x => x.Codigo)).ToList();
            if (codigosCentro.Any(string.IsNullOrEmpty) || codigosCentro.Distinct().Count() != codigosCentro.Count)
                throw new FaultException(string.Format("Los códigos de centro de la empresa {0} faltan o se repiten", empresaLaboral.Codigo));

            // Only for a new company, both entities are registered with the repository, the inner
            // Empresa first.
            if (empresa == null)
            {
                empresa = new EmpresaLaboral { Empresa = new Empresa() };
                RepositoryFactory.Add(empresa.Empresa);
                RepositoryFactory.Add(empresa);
            }
            // Code, name and NIF/CIF are written for new and existing companies alike; the DTO's
            // Nombre goes to NombreEmpresa.
            empresa.Empresa.Codigo = empresaLaboral.Codigo;
            empresa.Empresa.NombreEmpresa = empresaLaboral.Nombre;
            empresa.Empresa.NifCif = empresaLaboral.NifCif;

            foreach (CentroListDto dto in centros)
            {
                // First cannot fail for an existing centre, because the unknown-Id test above
                // already faulted on any Id outside actuales.
                Centro centro = dto.IsNew ? new Centro() : actuales.First(x => x.Id == dto.Id);
                centro.Codigo = dto.Codigo;
                centro.Nombre = dto.Nombre;
                // Existing centres only get their code and name changed; they are already
                // attached, so the registration and attachment that follow are skipped.
                if (!dto.IsNew)
                    continue;
                RepositoryFactory.Add(centro);
                // The first new centre of a company with no main centre becomes the main one and
                // the rest go into Centros; for a new company that is the first DTO in the list.
                if (empresa.MainCentro == null)
                    empresa.MainCentro = centro;
                else
                    empresa.Centros.Add(centro);
            }
            // A null Idioma leaves the language unchanged; a new company has a main centre by this
            // point, because it must send at least one centre and all of them are new.
            if (empresaLaboral.Idioma != null)
                empresa.MainCentro.Idioma = empresaLaboral.Idioma;
        }

        public void UpdateDomicilioFiscalEmpresa(string codigoEmpresa, DomicilioListDto domicilio)
        {
            Empresa empresa = ObtenerEmpresaLaboral(codigoEmpresa).Empresa;
            // The result is assigned back because a new address is a different object from the
            // stored one.
            empresa.DomicilioFiscal = GuardarDomicilio(empresa.DomicilioFiscal, domicilio);
        }

        public DomicilioListDto SaveOrUpdateDomicilioSocialCentro(string codigoEmpresa, string codigoCentro, DomicilioListDto domicilio)
        {
            Centro centro = ObtenerCentroEmpresa(codigoEmpresa, codigoCentro);
            centro.DomicilioSocial = GuardarDomicilio(centro.DomicilioSocial, domicilio);
            return centro.DomicilioSocial.ProjectedAs<DomicilioListDto>();
        }

        public DepartamentoDto SaveOrUpdateDepartamento(string codigoEmpresa, string codigoCentro, DepartamentoDto departamento)
        {
            Centro centro = ObtenerCentroEmpresa(codigoEmpresa, codigoCentro);
            if (departamento == null || string.IsNullOrEmpty(departamento.Codigo))
                throw new FaultException("El departamento no tiene código");

            // An existing department is searched only among this centre's departments, so an Id
            // from another centre faults.
            Departamento entidad = departamento.IsNew ? new Departamento()
                : centro.Departamentos.FirstOrDefault(x => x.Id == departamento.Id)
                  ?? throw new FaultException(string.Format("No existe el departamento {0} en el centro {1}", departamento.Id, codigoCentro));
            // Codes are unique within the centre; the entity itself is excluded so an edit can
            // keep its code, and a fresh Departamento is not yet in the collection, so a new one
            // is checked against all of them.
            if (centro.Departamentos.Any(x => x != entidad && x.Codigo == departamento.Codigo))
                throw new FaultException(string.Format("Ya existe el departamento {0} en el centro {1}", departamento.Codigo, codigoCentro));

            entidad.Codigo = departamento.Codigo;
            entidad.Descripcion = departamento.Descripcion;
            // New departments are registered and attached to the centre; existing ones are already
            // attached and only their fields change.
            if (departamento.IsNew)
            {
                RepositoryFactory.Add(entidad);
                centro.Departamentos.Add(entidad);
            }
            return entidad.ProjectedAs<DepartamentoDto>();
        }

        public CuentaBancoCentroListDto SaveOrUpdateCuentaBancoCentro(string codigoEmpresa, string codigoCentro, CuentaBancoCentroListDto cuentaBanco)
        {
            Centro centro = ObtenerCentroEmpresa(codigoEmpresa, codigoCentro);
            // Only the IBAN is required; TipoCuenta and Principal are copied as sent.
            if (cuentaBanco == null || string.IsNullOrEmpty(cuentaBanco.IBAN))
                throw new FaultException("La cuenta no tiene IBAN");

            // Existing accounts are searched within this centre only, so an Id that belongs to
            // another centre faults.
            CuentaBanco cuenta = cuentaBanco.IsNew ? new CuentaBanco()
                : centro.CuentasBanco.FirstOrDefault(x => x.Id == cuentaBanco.Id)
                  ?? throw new FaultException(string.Format("No existe la cuenta {0} en el centro {1}", cuentaBanco.Id, codigoCentro));
            cuenta.IBAN = cuentaBanco.IBAN;
            cuenta.TipoCuenta = cuentaBanco.TipoCuenta;
            cuenta.Principal = cuentaBanco.Principal;
            if (cuentaBanco.IsNew)
            {
                RepositoryFactory.Add(cuenta);
                centro.CuentasBanco.Add(cuenta);
            }
            return FuncCuentaBancoCentroListDto(cuenta);
        }

        /// <summary>
        /// A new address (Id 0) replaces the stored one; otherwise the stored one must have that Id and is
        /// changed. Street type, province and town are the stored ones named by Id, or else by code.
        /// </summary>
        private Domicilio GuardarDomicilio(Domicilio actual, DomicilioListDto dto)
        {
            if (dto == null)
                throw new FaultException("Falta el domicilio");
            // An edit must target the address now stored on the owner; a missing address or a
            // different Id faults, so an Id cannot point the edit at another owner's address.
            if (!dto.IsNew && (actual == null || actual.Id != dto.Id))
                throw new FaultException(string.Format("No existe el domicilio {0}", dto.Id));

            // Master rows are resolved before the address is touched, so a fault for an unknown
            // street type, province or town leaves the address unchanged; a null master in the DTO
            // clears that field.
            TipoVia tipoVia = ObtenerMaestro<TipoVia>(dto.TipoVia, dto.TipoVia?.Codigo, x => x.Codigo);
            Provincia provincia = ObtenerMaestro<Provincia>(dto.Provincia, dto.Provincia?.Codigo, x => x.Codigo);
            Poblacion poblacion = ObtenerMaestro<Poblacion>(dto.Poblacion, dto.Poblacion?.Codigo, x => x.Codigo);

            Domicilio domicilio = dto.IsNew ? new Domicilio() : actual;
            domicilio.TipoVia = tipoVia;
            domicilio.NombreVia = dto.NombreVia;
            domicilio.Numero = dto.Numero;
            domicilio.Escalera = dto.Escalera;
            domicilio.Piso = dto.Piso;
            domicilio.Puerta = dto.Puerta;
            domicilio.Provincia = provincia;
            domicilio.Poblacion = poblacion;
            domicilio.CodigoPostal = dto.CodigoPostal;
            domicilio.Email = dto.Email;
            domicilio.Telefono = dto.Telefono;
            domicilio.Movil = dto.Movil;
            // A new address takes the stored one's place: the old row is removed and the new one
            // added, and the caller then stores the returned object on the owner.
            if (dto.IsNew)
            {
                RepositoryFactory.Remove(actual);
                RepositoryFactory.Add(domicilio);
            }
            return domicilio;
        }

        /// <summary>
        /// The stored master row that the DTO names, by Id or, when it has none, by code; null when no DTO
        /// is given, a fault when none matches.
        /// </summary>
        private T ObtenerMaestro<T>(BaseListDto dto, string codigo, Func<T, string> codigoDe) where T : Entity
        {
            if (dto == null)
                return null;
            // IsNew on the master DTO picks the key: a DTO without an Id is matched by code
            // through codigoDe, and any other by Id; example: a Provincia DTO with Id 0 and Codigo
            // "X1" is matched by code.
            return RepositoryFactory.GetAll<T>().FirstOrDefault(x => dto.IsNew ? codigoDe(x) == codigo : x.Id == dto.Id)
                   ?? throw new FaultException(string.Format("No existe {0} {1}", typeof(T).Name, dto.IsNew ? codigo : dto.Id.ToString()));
        }

        #endregion

        #region Sesiones

        /// <summary>
        /// Right user and password: a new session is kept and its Guid returned; otherwise a fault and no session.
        /// </summary>
        public Guid SetCredentials(string username, string password)
        {
            // The authentication provider is resolved from the container on every call; a failed
            // check throws before any session is created.
            if (!ContainerBootstrapper.Container.Resolve<IRalrolioAuthenticationProvider>().Authenticate(username, password))
                throw new FaultException("Usuario o contraseña incorrectos");

            // Fecha takes local time from DateTime.Now, and the new Guid is the only token handed
            // back to the caller.
            var sesion = new SessionInformation { Id = Guid.NewGuid(), UserName = username, Fecha = DateTime.Now };
            // Sessions is shared by all calls, so the add runs under a lock on the collection
            // itself; any other code that touches it must lock the same object for this to hold.
            lock (SessionsInformation.Sessions)
                SessionsInformation.Sessions.Add(sesion);
            return sesion.Id;
        }

        #endregion
    }
}
