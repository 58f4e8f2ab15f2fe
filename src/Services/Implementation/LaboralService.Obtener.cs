/*
 * Read-only WCF operations that load master tables, companies, workers, fichas and payroll process
 * data through the application services. Each operation copies the fields clients need into list
 * DTOs. The ServiceBehavior makes WCF create a fresh LaboralService instance per call and raises
 * MaxItemsInObjectGraph so that large lists can be serialised. Most methods are a single service
 * fetch followed by a LINQ projection ending in ToList, which materialises the list before it is
 * returned. A few combine two sources or two calls, such as the contribution and bank accounts of
 * a centre, or the fichas covered by a liquidation process's period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Scope;
using Ralrolio.Evolution.Application;
using Ralrolio.Evolution.Application.Dto;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Dto.Listados;
using Ralrolio.Evolution.Laboral.Application.Dto.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Procesos.Liquidacion;
using Ralrolio.Evolution.Laboral.Application.Dto.Tablas;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Temporal.Variaciones;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Tablas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using Ralrolio.Evolution.Laboral.WCF.Services.Interface;
using CCC = Ralrolio.Evolution.Laboral.Domain.Entities.Tablas.CCC;
using Contrato = Ralrolio.Evolution.Laboral.Domain.Entities.Maestros.Contrato;
using Pais = Ralrolio.Evolution.Domain.Entities.Maestros.Pais;
using TipoVia = Ralrolio.Evolution.Domain.Entities.Maestros.TipoVia;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, MaxItemsInObjectGraph = 20000000)]
    public partial class LaboralService : ILaboralService, IDbContextScoped, ITransientDependency, ILifetimeDependency
    {

        //...:: MAESTROS :..

        #region USUARIO

        public RalrolioUserListDto ObtenerRalrolioUserById(Int32 id)
        {
            // Fetches the user by id; only the id, user name and mail are exposed, with the mail
            // going into UserEmail.
            var user = this.ralrolioUserService.Get(id);

            return new RalrolioUserListDto
            {
                Id = user.Id,
                UserName = user.UserName,
                UserEmail = user.Mail
            };
        }

        public IList<RalrolioUserListDto> ObtenerTodosRalrolioUser()
        {
            var users = this.ralrolioUserService.GetAll();

            // Applies the same three-field mapping to every user.
            return users.Select(x => new RalrolioUserListDto { Id = x.Id, UserName = x.UserName, UserEmail = x.Mail }).ToList();
        }

        #endregion

        #region PROVINCIA

        public IList<ProvinciaListDto> ObtenerTodasProvincias()
        {
            var provincias = this.provinciaService.GetAllProvincias();

            // Copies the id, code and name of every province.
            return provincias.Select(x => new ProvinciaListDto { Id = x.Id, Codigo = x.Codigo, Nombre = x.Nombre }).ToList();
        }

        #endregion

        #region POBLACION

        public IList<PoblacionListDto> ObtenerPoblacionesProvincias(Int32 idProvincia)
        {
            // Populations are requested by province id.
            var pob = this.poblacionService.GetForProvincia(idProvincia);

            // Each population carries a nested province DTO built from its own Provincia, so the
            // province fields repeat in every element of the list.
            return pob.Select(x =>
                                                     new PoblacionListDto {
                                                         Id = x.Id,
                                                         Codigo = x.Codigo,
                                                         Nombre = x.Nombre,
                                                         Provincia = new ProvinciaListDto
                                                                         {
                                                                             Id = x.Provincia.Id,
                                                                             Codigo = x.Provincia.Codigo,
                                                                             Nombre = x.Provincia.Nombre
                                                                         }
            })
                            .ToList();
        }

        #endregion

        #region PAIS

        public IList<PaisListDto> ObtenerTodosPaises()
        {
            var paises = this.paisService.GetAll();
            // Copies the id, code and name of every country.
            return paises.Select(x => new PaisListDto { Id = x.Id, Codigo = x.Codigo, Nombre = x.Nombre }).ToList();
        }

        #endregion

        #region GRUPO CNO

        public IList<GrupoCNOListDto> ObtenerGruposCNO()
        {
            // Copies the id, code and description of every CNO group.
            return this.grupoCNOService.GetAll().Select(
                x => new GrupoCNOListDto
                {
                    Id = x.Id,
                    Codigo = x.Codigo,
                    Descripcion = x.Descripcion
                }).ToList();
        }

        #endregion

        #region CALENDARIO

        public IList<CalendarioListDto> ObtenerCalendariosEmpresa(int idEmpresa)
        {
            // Keeps only the calendars whose company id equals idEmpresa, so an unknown id gives
            // an empty list. The year is copied along with the code and description.
            return this.calendarioService.GetAll().Where(x => x.Empresa.Id == idEmpresa).Select(
                x => new CalendarioListDto
                {
                    Id = x.Id,
                    Codigo = x.Codigo,
                    Anyo = x.Anyo,
                    Descripcion = x.Descripcion
                }).ToList();
        }

        #endregion

        #region FESTIVO

        public IList<FestivoListDto> ObtenerFestivos(int idCalendario)
        {
            // Keeps only the holidays belonging to the given calendar id, with their date and
            // description.
            return this.festivoService.GetAll().Where(x => x.Calendario.Id == idCalendario).Select(
                x => new FestivoListDto
                {
                    Id = x.Id,
                    Fecha = x.Fecha,
                    Descripcion = x.Descripcion
                }).ToList();
        }

        #endregion

        #region TIPO VIA

        public IList<TipoViaListDto> ObtenerTipoVias()
        {
            // Copies the id, code and description of every street type.
            return this.tipoViaService.GetAll().Select(
                x => new TipoViaListDto
                {
                    Id = x.Id,
                    Codigo = x.Codigo,
                    Descripcion = x.Descripcion
                }).ToList();
        }

        #endregion

        #region CONTRATO
        public IList<ContratoListDto> ObtenerContratos()
        {
            // Copies the id, code and description of every contract type.
            return this.contratoService.GetAll().Select(
                x => new ContratoListDto
                {
                    Id = x.Id,
                    Codigo = x.Codigo,
                    Descripcion = x.Descripcion
                }).ToList();
        }
        #endregion

        #region CONVENIO
        public ConvenioListDto ObtenerConvenio(int convenioId)
        {
            // Loads one agreement by id for the full mapping below.
            Convenio convenio = this.ConvenioService.Get(convenioId);

            // Builds the complete agreement view: categories with their validity dates, salary
            // concepts, the Social Security agreement as a nested DTO, and all agreement dates.
            // CodigoRegistro repeats the Social Security agreement's code.
            return new ConvenioListDto
            {
                Id = convenio.Id,
                AmbitoAplicacion = convenio.AmbitoAplicacion,
                Anyo = convenio.Anyo,
                Boletin = convenio.Boletin,
                Categorias = convenio.Categorias.Select(y => new CategoriaListDto
                {
                    Id = y.Id,
                    Anyo = y.Anyo,
                    Codigo = y.Codigo,
                    Descripcion = y.Descripcion,
                    FechaInicio = y.FechaInicio,
                    FechaFin = y.FechaFin
                }).ToList(),
                Codigo = convenio.Codigo,
                CodigoRegistro = convenio.ConvenioSeguridadSocial.Codigo,
                ConvenioSeguridadSocial = new ConvenioSeguridadSocialDto
                    {
                        Id = convenio.ConvenioSeguridadSocial.Id,
                        Codigo = convenio.ConvenioSeguridadSocial.Codigo,
                        Descripcion = convenio.ConvenioSeguridadSocial.Descripcion
                    },
                ConceptosSalariales = convenio.ConceptosSalariales.Select(z => new ConceptoSalarialListDto
                {
                    Id = z.Id,
                    Codigo = z.Codigo,
                    Descripcion = z.Descripcion
                }).ToList(),
                FechaAplicacion = convenio.FechaAplicacion,
                FechaCaducidad = convenio.FechaCaducidad,
                FechaEntradaVigor = convenio.FechaEntradaVigor,
                FechaPublicacion = convenio.FechaPublicacion,
                FechaRevision = convenio.FechaRevision,
                Descripcion = convenio.Descripcion
            };
        }

        public IList<ConvenioListDto> ObtenerTodosConvenios()
        {
            // Uses the same mapping as ObtenerConvenio for every agreement, so a field added to
            // one must be copied in the other to keep both views alike.
            return this.ConvenioService.GetAll().Select(
                x => new ConvenioListDto
                {
                    Id = x.Id,
                    AmbitoAplicacion = x.AmbitoAplicacion,
                    Anyo = x.Anyo,
                    Boletin = x.Boletin,
                    Categorias = x.Categorias.Select(y => new CategoriaListDto
                                                            {
                                                                Id = y.Id,
                                                                Anyo = y.Anyo,
                                                                Codigo = y.Codigo,
                                                                Descripcion = y.Descripcion,
                                                                FechaInicio = y.FechaInicio,
                                                                FechaFin = y.FechaFin
                                                            }).ToList(),
                    Codigo = x.Codigo,
                    CodigoRegistro = x.ConvenioSeguridadSocial.Codigo,
                    ConvenioSeguridadSocial = new ConvenioSeguridadSocialDto
                                                             {
                                                                 Id = x.ConvenioSeguridadSocial.Id,
                                                                 Codigo = x.ConvenioSeguridadSocial.Codigo,
                                                                 Descripcion = x.ConvenioSeguridadSocial.Descripcion
                                                             },
                    ConceptosSalariales = x.ConceptosSalariales.Select(z => new ConceptoSalarialListDto
                                                                            {
                                                                                Id = z.Id,
                                                                                Codigo = z.Codigo,
                                                                                Descripcion = z.Descripcion
                                                                            }).ToList(),
                    FechaAplicacion = x.FechaAplicacion,
                    FechaCaducidad = x.FechaCaducidad,
                    FechaEntradaVigor = x.FechaEntradaVigor,
                    FechaPublicacion = x.FechaPublicacion,
                    FechaRevision = x.FechaRevision,
                    Descripcion = x.Descripcion
                }).ToList();
        }

        #endregion

        #region EMPRESAS
        public IList<EmpresaLaboralListDto> ObtenerEmpresasLaborales()
        {
            // Centros lists the company's centres followed by MainCentro, which is always appended
            // last. Idioma is taken from MainCentro.
            return this.EmpresaLaboralService.GetAllEmpresaLaboral().Select(
                x => new EmpresaLaboralListDto
                {
                    Id = x.Id,
                    Codigo = x.Empresa.Codigo,
                    Nombre = x.Empresa.NombreEmpresa,
                    NifCif = x.Empresa.NifCif,
					Centros = x.Centros.Concat(new List<Laboral.Domain.Entities.Empresas.Centro>(){ x.MainCentro }).Select(c => new CentroListDto(){Id = c.Id, Codigo = c.Codigo, Nombre = c.Nombre}).ToList(),
					Idioma = x.MainCentro.Idioma
                }).ToList();
        }

        public EmpresaLaboralListDto ObtenerEmpresaLaboralPorId(int empresaId)
        {
            // Looks the company up by its id, not by its code.
            var empresa = EmpresaLaboralService.ObtenerEmpresaLaboralPorId(empresaId);

            // Only the identity fields are filled; Centros and Idioma stay unset, unlike in
            // ObtenerEmpresasLaborales.
            return new EmpresaLaboralListDto
                       {
                           Id = empresa.Id,
                           Codigo = empresa.Empresa.Codigo,
                           Nombre = empresa.Empresa.NombreEmpresa,
                           NifCif = empresa.Empresa.NifCif
                       };
        }

        #endregion

	    public IList<CuentaBancoCentroListDto> ObtenerCuentasCotizacion(int centroId, int anyo)
	    {
			// The centre's contribution accounts for the given year come first. They are marked as
			// Cotizacion, their Codigo is exposed as IBAN, and Principal is left at its default.
			var cuentas = EmpresaLaboralService.ObtenerCuentasCotizacion(centroId, anyo).Select(x => new CuentaBancoCentroListDto
			                                                                                                         	{
			                                                                                                         		Id = x.Id,
			                                                                                                         		IBAN = x.Codigo,
			                                                                                                         		TipoCuenta = TipoCuentaBanco.Cotizacion
			                                                                                                         	});
			// The centre's bank accounts follow and keep their own type and main flag; anyo does
			// not filter these.
			var cuentasBanco = cuentaBancoService.ObtenerBancosCentro(centroId).Select(x => new CuentaBancoCentroListDto
			                                                                                	{
			                                                                                		Id = x.Id,
			                                                                                		IBAN = x.IBAN,
			                                                                                		Principal = x.Principal,
			                                                                                		TipoCuenta = x.TipoCuenta
			                                                                                	});

		    // Both projections stay deferred until ToList, which runs them in order, so
		    // contribution accounts always precede bank accounts.
		    return cuentas.Concat(cuentasBanco).ToList();
	    }


        #region TRABAJADOR

        #region //...:: ficha ::..
        public IList<int> ObtenerIdFichasTrabajador(DateTime fechaDesde, DateTime fechaHasta, int empresaLaboralId)
        {
            // Returns the ficha ids that TrabajadorService finds for the company and date range,
            // unchanged.
            return TrabajadorService.ObtenerIdFichasTrabajadorEmpresaLaboral(fechaDesde, fechaHasta, empresaLaboralId);
        }

        public int ObtenerCodigoFichaTrabajador(int fichaId)
        {
            // Loads the whole ficha but returns only its Codigo.
            return TrabajadorService.ObtenerFicha(fichaId).Codigo;
        }

        #endregion


		#region //...:: Trabajador ::..

	    public DatosCalendarioDto ObtenerDatosCalendarioFichaTrabajador(int fichaTrabajadorId, DateTime fecha)
	    {

	        // Calendar figures for one ficha on the given date.
	        var datos = this.calendarioService.ObtenerDatosCalendarioFichaTrabajador(fichaTrabajadorId, fecha);

            // Copies the three workday counts: DiasTrabajables, the previous-period count and the
            // agreement count.
            return new DatosCalendarioDto
                {
                    DiasTrabajables = datos.DiasTrabajables,
                    DiasTrabajablesAnterior = datos.DiasTrabajablesAnterior,
                    DiasTrabajablesConvenio = datos.DiasTrabajablesConvenio
                };
	    }

	    public VariacionPeriodoITListadoDto ObtenerIncapacidadesTemporalesPorFichaTrabajador(int fichaTrabajadorId,
	        DateTime fechaDesde, DateTime fechaHasta)
	    {
	        // Temporary incapacity periods of one ficha between the two dates, already split by
	        // the service into two groups.
	        var r = incidenciaTrabajadorService.ObtenerIncapacidadesTemporalesPorFichaTrabajador(fichaTrabajadorId,
	                                                                                             fechaDesde, fechaHasta);
            // NoJustifican and Justifican use identical field-by-field mappings, so a field added
            // to VariacionPeriodoITDto has to be copied in both.
            return new VariacionPeriodoITListadoDto
                {
                    NoJustifican = r.NoJustifican.Select(x => new VariacionPeriodoITDto
                        {
                            FechaFin = x.FechaFin,
                            FechaInicio = x.FechaInicio,
                            IncidenciaTrabajadorId = x.IncidenciaTrabajadorId,
                            TipoInvalidezCodigo = x.TipoInvalidezCodigo,
                            Origen = x.Origen,
                            SugerenciaAccion = x.SugerenciaAccion,
                            CodigoCIE10 = x.CodigoCIE10,
                            FichaTrabajadorId = x.FichaTrabajadorId,
                            FechaFinPrevista = x.FechaFinPrevista,
                            Guid = x.Guid,
                            NaturalezaAT = x.NaturalezaAT,
                            FechaInicioAtCom = x.FechaInicioAtCom,
                            LugarOAT = x.LugarOAT,
                            AccesoEnf = x.AccesoEnf
                        }).ToList(),
                    Justifican = r.Justifican.Select(x => new VariacionPeriodoITDto
                        {
                            FechaFin = x.FechaFin,
                            FechaInicio = x.FechaInicio,
                            IncidenciaTrabajadorId = x.IncidenciaTrabajadorId,
                            TipoInvalidezCodigo = x.TipoInvalidezCodigo,
                            Origen = x.Origen,
                            SugerenciaAccion = x.SugerenciaAccion,
                            CodigoCIE10 = x.CodigoCIE10,
                            FichaTrabajadorId = x.FichaTrabajadorId,
                            FechaFinPrevista = x.FechaFinPrevista,
                            Guid = x.Guid,
                            NaturalezaAT = x.NaturalezaAT,
                            FechaInicioAtCom = x.FechaInicioAtCom,
                            LugarOAT = x.LugarOAT,
                            AccesoEnf = x.AccesoEnf
                        }).ToList()
                };
	    }

        public TrabajadorListDto ObtenerTrabajador(int trabajadorId)
        {
            // Loads the worker by internal id.
            var trabajador = TrabajadorService.ObtenerTrabajador(trabajadorId);

            // NombreCompleto becomes Nombre; the DTO carries only identity data, the Social
            // Security number and the hire, leaving and seniority dates.
            return new TrabajadorListDto()
                       {
                           Id = trabajador.Id,
                           Nombre = trabajador.NombreCompleto,
                           NumSeguridadSocial = trabajador.NumSeguridadSocial,
                           FechaAlta = trabajador.FechaAlta,
                           FechaBaja = trabajador.FechaBaja,
                           FechaAntiguedad = trabajador.FechaAntiguedad
                       };
        }


		public IList<FichaListDto> ObtenerFichasEmpresa(int empresaId)
		{
			// Each ficha's agreement is reduced to its id, code and year.
			return TrabajadorService.ObtenerFichasEmpresa(empresaId).Select(x => new FichaListDto
			                                                                         	{
			                                                                         		Id = x.Id,
			                                                                         		FechaAlta = x.FechaAlta,
			                                                                         		FechaBaja = x.FechaBaja,
			                                                                         		Nombre = x.Nombre,
			                                                                         		Convenio = new Application.Dto.Empresas.Convenios.ConvenioDto
			                                                                         		           	{
			                                                                         		           		Id = x.Convenio.Id,
			                                                                         		           		Codigo = x.Convenio.Codigo,
			                                                                         		           		Anyo = x.Convenio.Anyo
			                                                                         		           	}
			                                                                         	}).ToList();
		}

        
        #region PARAMETROS EN FICHA TRABAJADOR

        public IList<CuentaBancoTrabajadorListDto> ObtenerCuentasBancoTrabajadorFecha(int fichaTrabajador, DateTime fecha)
        {
            // The worker's payment account entries that are in force on the given date.
            IList<DatosCCCPago> datosCCC = TrabajadorService.ObtenerCuentasBancoTrabajadorFechaVigor(fichaTrabajador, fecha);

            // Entries without a CCCPago are dropped, and CCCPago is exposed as IBAN next to the
            // entry id.
            return datosCCC.Where(t => t.CCCPago != null).Select(t => new CuentaBancoTrabajadorListDto
            {
                IBAN = t.CCCPago,
                Id = t.Id
            }).ToList();
        }

        #endregion

        #region //...:: TRABAJADOR ::..

        public IList<TrabajadorListadoDto> ObtenerListadoTrabajadoresTodos(int anyo, int mes, int empresaLaboralId, int numGeneracion)
        {
            // The query comes from incidenciaTrabajadorService and has not run yet at this point.
            IQueryable<Trabajador> query = incidenciaTrabajadorService.ObtenerTrabajadoresParaRetrocesoFecha(anyo, mes, empresaLaboralId, numGeneracion);

            // The projection is applied to the IQueryable, and ToList is what executes the query.
            return query.Select(t => new TrabajadorListadoDto
                                         {
                                             Nombre = t.NombreCompleto,
                                             TrabajadorId = t.Id,
                                             NumSeguridadSocial = t.NumSeguridadSocial,
                                             FechaAlta = t.FechaAlta,
                                             FechaBaja = t.FechaBaja,
                                             FechaAntiguedad = t.FechaAntiguedad,
                                             Sexo = t.Sexo
                                         }).ToList();
        }

        public IList<FichaListDto> ObtenerFichasqueTengaAltaOUltimaBaja(int empLabId, int trabajadorId, int anio, int centroID)
        {
            // Uses the same ficha mapping as ObtenerFichasEmpresa, plus FechaAntiguedad.
            return this.TrabajadorService.ObtenerFichasqueTengaAltaOUltimaBaja(empLabId, trabajadorId, anio, centroID).Select(
                    x => new FichaListDto
                        {
                            Id = x.Id,
                            Nombre = x.Nombre,
                            FechaAlta = x.FechaAlta,
                            FechaBaja = x.FechaBaja,
                            FechaAntiguedad = x.FechaAntiguedad,
                            Convenio = new Application.Dto.Empresas.Convenios.ConvenioDto
                                {
                                    Id = x.Convenio.Id,
                                    Codigo = x.Convenio.Codigo,
                                    Anyo = x.Convenio.Anyo
                                }
                        }).ToList();
        }


        #endregion

        #region VARIACIONES

        public ProcesoLiquidacionDto ObtenerProceso(int procesoid)
        {
            // Loads the liquidation process by id.
            ProcesoLiquidacion proceso = procesoLiquidacionService.Get(procesoid);

            // A missing process is returned as null rather than raising a fault.
            if (proceso != null)
            {
                // Copies the process days, base and effect dates, language, provisional flag and
                // type.
                return new ProcesoLiquidacionDto
                           {
                               Id = proceso.Id,
                               Dias = proceso.Dias,
                               FechaBase = proceso.FechaBase,
                               FechaEfecto = proceso.FechaEfecto,
                               Idioma = proceso.Idioma,
                               Provisional = proceso.Provisional,
                               Tipo = proceso.Tipo
                           };
            }
            return null;
        }

        #region PERMISOS DE VARIACIONES TEMPORALES

        public IList<PermisoVariacionTemporalDto> ObtenerPermisosVariacionesTemporales(int trabajadorId, DateTime desde, DateTime hasta)
        {
            // Permissions of the worker between the two dates.
            IList<PermisoVariacionTemporal> permisos = permisoVariacionTemporalService.ObtenerPermisosVariacionesTemporales(trabajadorId, desde, hasta);

            IList<PermisoVariacionTemporalDto> permisosDto = new List<PermisoVariacionTemporalDto>();

            // Each permission is flattened to the three ids of its ficha, incidence and assurance
            // value, in the order the service returned them.
            foreach (PermisoVariacionTemporal permiso in permisos)
            {
                permisosDto.Add(new PermisoVariacionTemporalDto
                                                             {
                                                                 FichaTrabajadorId = permiso.FichaTrabajador.Id,
                                                                 IncidenciaTrabajadorId = permiso.IncidenciaTrabajador.Id,
                                                                 ValorAseguramientoTrabajadorId = permiso.ValorAseguramientoTrabajador.Id
                                                             });
            }

            return permisosDto;
        }

        public IList<VariacionTemporalPeriodoIT> ObtenerPeriodosITPorFicha(int fichaId)
        {
            // Copies the start and end dates and the incidence id of each IT period of the ficha.
            return permisoVariacionTemporalService.ObtenerPeriodosITPorFicha(fichaId).Select(
                x => new VariacionTemporalPeriodoIT
                    {
                        FechaFin = x.FechaFin,
                        FechaInicio = x.FechaInicio,
                        IncidenciaTrabajadorId = x.IncidenciaTrabajadorId
                    }).ToList();
        }

        public IList<PeriodoValoresAseguramientoDto> ObtenerPeriodosValoresAsegFichaTrabajador(int idFT)
        {
            // Copies the start and end dates and the assurance value id of each period of the
            // ficha.
            return permisoVariacionTemporalService.ObtenerPeriodosValoresAsegFichaTrabajador(idFT).Select(
                x => new PeriodoValoresAseguramientoDto
                    {
                        FechaFin = x.FechaFin,
                        FechaInicio = x.FechaInicio,
                        ValorAseguramientoTrabajadorId = x.ValorAseguramientoTrabajadorId
                    }).ToList();
        }

		public IList<int> ObtenerFichasProcesoVariacionTemporal(int procesoId)
		{
			// Gives the process's date range and its company.
			RangoPeriodos periodoProceso = procesoLiquidacionService.ObtenerPeriodoProceso(procesoId);
			// Searches fichas from the start year and month to the end year and month, restricted
			// to the main centre of the company and that centre's agreement. The remaining
			// arguments are passed as 1 followed by three nulls.
			IList<Ficha> fichasTrabajador = TrabajadorService.ObtenerFichasTrabajadorVariacionMasiva(periodoProceso.FechaInicio.Year, periodoProceso.FechaInicio.Month, periodoProceso.FechaFin.Year, periodoProceso.FechaFin.Month, 1, periodoProceso.EmpresaLaboral.MainCentro.Id, periodoProceso.EmpresaLaboral.MainCentro.Convenio.Id, null, null, null);

			// Only the ficha ids are returned, ordered by ficha name.
			return fichasTrabajador.OrderBy(t => t.Nombre).Select(x => x.Id).ToList();
			
		}

		public PlantillaVariacionListDto ObtenerPlantillaTrabajador(int fichaId, int numGeneracion, DateTime fechaFin)
		{
			// Template data for one ficha, generation number and end date.
			PlantillaTrabajadorDto plantilla = TrabajadorService.ObtenerPlantillaVariacionMasivaTemporalde(fichaId, numGeneracion, fechaFin);

			// Returns null when the service finds no template.
			if (plantilla != null)
			{
				// Copies every template field, CentroId included.
				return new PlantillaVariacionListDto
				       	{
				       	    CentroId = plantilla.CentroId,
							FichaTrabajadorId = plantilla.FichaTrabajadorId,
							TrabajadorId = plantilla.TrabajadorId,
							ApellidoNombreTrabajador = plantilla.ApellidoNombreTrabajador,
							CodigoConvenio = plantilla.CodigoConvenio,
							FechaBajaFicha = plantilla.FechaBajaFicha,
							CodigoCategoria = plantilla.CodigoCategoria,
							CodigoCNO = plantilla.CodigoCNO,
							TipoContrato = plantilla.TipoContrato,
							GrupoCotizacion = plantilla.GrupoCotizacion,
							FechaPago = plantilla.FechaPago,
							NumeroPago = plantilla.NumeroPago,
							ComplementoSalarial = plantilla.ComplementoSalarial,
							CCCPagoCodigo = plantilla.CCCPagoCodigo,
							PorcentajeIT = plantilla.PorcentajeIT,
							PaginaRLC = plantilla.PaginaRLC,
							PaginaRNT = plantilla.PaginaRNT
				       	};
			}

			return null;
			
		}

		public IList<PlantillaVariacionListDto> ObtenerDatosPlantillaVariacionTemporal(int procesoId)
		{
			// Loads the process entity and passes it whole to TrabajadorService, which builds one
			// template row per worker.
			ProcesoLiquidacion proceso = procesoLiquidacionService.Get(procesoId);

			IList<PlantillaTrabajadorDto> plantilla =
				TrabajadorService.ObtenerPlantillaVariacionMasivaTemporal(proceso);

			// Rows are sorted by the worker's surname-and-name text and carry the same fields as
			// ObtenerPlantillaTrabajador except CentroId.
			return plantilla.OrderBy(t => t.ApellidoNombreTrabajador).Select(t => new PlantillaVariacionListDto
				{
					FichaTrabajadorId = t.FichaTrabajadorId,
					TrabajadorId = t.TrabajadorId,
					ApellidoNombreTrabajador = t.ApellidoNombreTrabajador,
					CodigoConvenio = t.CodigoConvenio,
					FechaBajaFicha = t.FechaBajaFicha,
					CodigoCategoria = t.CodigoCategoria,
					CodigoCNO = t.CodigoCNO,
					TipoContrato = t.TipoContrato,
					GrupoCotizacion = t.GrupoCotizacion,
					FechaPago = t.FechaPago,
					NumeroPago = t.NumeroPago,
					ComplementoSalarial = t.ComplementoSalarial,
					CCCPagoCodigo = t.CCCPagoCodigo,
					PorcentajeIT = t.PorcentajeIT,
					PaginaRLC = t.PaginaRLC,
					PaginaRNT = t.PaginaRNT
				}).ToList();
		}

		public IList<ParteTrabajoDto> ObtenerPartesDeTrabajoFichaTrabajador(int fichaTrabajadorId)
		{
			// Returns the service's DTOs as they are, with no mapping.
			return TrabajadorService.ObtenerPartesDeTrabajoFichaTrabajador(fichaTrabajadorId);
		}

		

	    #endregion

        public IList<PeriodosIntroduccionDatosDto> ObtenerPeriodosIntroduccionDatos(int anyo, int mes, int empresaLaboralId, int numGeneracion)
        {
            // Passes the year, month, company and generation straight to the service.
            return this.incidenciaTrabajadorService.ObtenerPeriodosIntroduccionDatos(anyo, mes, empresaLaboralId, numGeneracion);
        }

	    #endregion


        public IList<string> ObtenerErroresPaginacion(int PaginaRNT, int? PaginaRLC)
        {
            // Passes both page numbers on; PaginaRLC may be null.
            return procesoLiquidacionService.ObtenerErroresPaginacion(PaginaRNT, PaginaRLC);
        }

        public int ObtenerCountIncapacidadesTemporales(int trabajadorId, int anyo, int? mes)
        {
            // A null mes is passed on unchanged to the service.
            return this.incidenciaTrabajadorService.ObtenerCountIncapacidadesTemporales(trabajadorId, anyo, mes);
        }

        

        #endregion

        #endregion


        /// <summary>
        /// Overloads the private payslip Obtener by its single int parameter.
        /// </summary>
        public DepartamentoDto Obtener(int id)
        {
            // Loads the department by id.
            var departamento = departamentoService.Get(id);

            // Only the department id is copied into the DTO.
            return new DepartamentoDto
            {
                Id = departamento.Id
            };
        }
    }
}
