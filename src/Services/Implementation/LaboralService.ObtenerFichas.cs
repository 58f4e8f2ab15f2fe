/*
 * Exposes the labour service's read operations for worker records (fichas) and their payroll and
 * social security data, for contributions, incidences and mass variations. Each method calls a
 * domain service (TrabajadorService, EmpresaLaboralService or incidenciaTrabajadorService), then
 * copies the returned entities field by field into list DTOs. Single-entity lookups pass a null
 * result through unchanged. The template-listing methods first resolve a date range and a set of
 * worker ids from a filter DTO, then fetch and project the data. Mass variation is a two-step
 * flow: one method selects ficha ids and another loads the template rows for a given id list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Evolution.Application;
using Ralrolio.Evolution.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Dto.Listados;
using Ralrolio.Evolution.Laboral.Application.Dto.ListadosPlantillas;
using Ralrolio.Evolution.Laboral.Application.Dto.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Tablas;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Tablas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
	public partial class LaboralService
	{
		#region //...:: Trabajador ::..


		//...:: FICHA TRABAJADOR
		public IList<FichaListDto> ObtenerFichasTrabajador(int trabajadorId)
		{
			// Fichas come back sorted by FechaAlta ascending, so the oldest registration is first.
			// Every ficha must have its Convenio loaded, because the projection dereferences
			// t.Convenio for its Id, Codigo and Anyo.
			return TrabajadorService
					.ObtenerFichasTrabajador(trabajadorId).OrderBy(t => t.FechaAlta)
					.Select(t => new FichaListDto {Id = t.Id, Convenio = new Application.Dto.Empresas.Convenios.ConvenioDto { Id = t.Convenio.Id, Codigo = t.Convenio.Codigo, Anyo = t.Convenio.Anyo }, FechaAlta = t.FechaAlta, FechaAntiguedad = t.FechaAntiguedad, FechaBaja = t.FechaBaja, Nombre = t.Nombre }).ToList();
		}

		/// <summary>
		/// Builds one worker view around a single ficha: its sibling fichas in the ficha's active
		/// period, a full copy of the ficha itself, and a FichaActual that holds only the id.
		/// </summary>
		public TrabajadorListDto ObtenerTrabajadorFicha(int fichaId)
		{

            // The ficha must exist, because its dates, Trabajador and Convenio are all
            // dereferenced below.
            Ficha fichaTrabajador = TrabajadorService.ObtenerFicha(fichaId);
            // A ficha with no FechaBaja is treated as open, so its period runs up to the current
            // moment. For example, a ficha with only a FechaAlta gets FechaAlta..DateTime.Now as
            // the range passed to ObtenerFichasPeriodo.
            var listFichasPeriodo = this.ObtenerFichasPeriodo(fichaId, fichaTrabajador.FechaAlta, fichaTrabajador.FechaBaja ?? DateTime.Now);

            // Worker identity and full name come from the ficha's navigation property, but the
            // social security number and dates shown at the top level come from the ficha, not the
            // worker.
            Trabajador trabajador = fichaTrabajador.Trabajador;

            // Only the FichaTrabajador copy carries TipoCalculoTrabajador; the entries in
            // FichasTrabajador leave it at its default. Every ficha in the period, and the
            // requested ficha, must have a non-null Convenio.
            return new TrabajadorListDto
			{
				Id = trabajador.Id,
				Nombre = trabajador.NombreCompleto,
                NumSeguridadSocial = fichaTrabajador.NumSeguridadSocial,
                FechaAlta = fichaTrabajador.FechaAlta,
                FechaBaja = fichaTrabajador.FechaBaja,
				FechaAntiguedad = fichaTrabajador.FechaAntiguedad,
				FichasTrabajador = listFichasPeriodo.Select(t => new FichaListDto
				{
					Id = t.Id,					
					Nombre = t.Nombre,
					FechaAlta = t.FechaAlta,
					FechaBaja = t.FechaBaja,
                    FechaAntiguedad = t.FechaAntiguedad,
                    NumSeguridadSocial = t.NumSeguridadSocial,
					Convenio = new Application.Dto.Empresas.Convenios.ConvenioDto
					{
						Id = t.Convenio.Id,
						Codigo = t.Convenio.Codigo,
						Anyo = t.Convenio.Anyo
					}
				}).ToList(),
                FichaTrabajador = new FichaListDto
                {
                    Id = fichaTrabajador.Id,
                    Nombre = fichaTrabajador.Nombre,
                    FechaAlta = fichaTrabajador.FechaAlta,
                    FechaBaja = fichaTrabajador.FechaBaja,
                    FechaAntiguedad = fichaTrabajador.FechaAntiguedad,
                    NumSeguridadSocial = fichaTrabajador.NumSeguridadSocial,
                    TipoCalculoTrabajador = fichaTrabajador.TipoCalculoTrabajador,
                    Convenio = new Application.Dto.Empresas.Convenios.ConvenioDto
                    {
                        Id = fichaTrabajador.Convenio.Id,
                        Codigo = fichaTrabajador.Convenio.Codigo,
                        Anyo = fichaTrabajador.Convenio.Anyo
                    }
                },
                FichaActual = new FichaListDto {Id = fichaTrabajador.Id}
            };
		}
		#endregion





        /// <summary>
        /// Returns null when no payment data matches, and otherwise returns a DTO that copies every
        /// mapped field.
        /// </summary>
        public DatosCCCPagoListDto ObtenerDatosCCCPago(int centroId, string cuentaBancoCod)
        {
            // The lookup is keyed by both the centre id and the bank account code, so the same
            // centre can have different payment data per account.
            DatosCCCPago datosPago = EmpresaLaboralService.ObtenerDatosCCCPago(centroId, cuentaBancoCod);

            if (datosPago != null)
            {
                return new DatosCCCPagoListDto()
                {
                    Id = datosPago.Id,
                    CuentaCotizacion = datosPago.CuentaCotizacion,
                    IdiomaPeriodoLiquidacion = datosPago.IdiomaPeriodoLiquidacion,
                    Origen = datosPago.Origen,
                    TipoReferencia = datosPago.TipoReferencia,
                    FirmaElectronica = datosPago.FirmaElectronica,
                    Destino = datosPago.Destino,
                    Ordenado = datosPago.Ordenado
                };
            }
            else
            {
                // Null is passed through instead of an empty DTO, so callers can tell "not
                // configured" apart from a record with blank fields.
                return null;
            }
        }

        /// <summary>
        /// Only four fields are projected: CategoriaFunciona, CodigoCNO, CodigoPuestoTrabajo and
        /// ComplementoSalarial. Dates, ids and groups stay at their defaults in this DTO type,
        /// unlike the single-record method ObtenerValoresAseguramientoFichaTrabajadorFechaVigor.
        /// </summary>
        public IList<ValoresAseguramientoTrabajadorListDto> ObtenerValoresAseguramientoJerarquiaOrganizativa(int fichaId, DateTime fecha)
        {
            // The service result must be a list, possibly empty; a null source would make the LINQ
            // Select below throw.
            IList<ValorAseguramientoTrabajador> valoresAseguramiento = this.TrabajadorService.ObtenerValoresAseguramientoJerarquiaOrganizativa(fichaId, fecha);

            return valoresAseguramiento.Select(t => new ValoresAseguramientoTrabajadorListDto()
            {
                CategoriaFunciona = t.CategoriaFunciona,
                CodigoCNO = t.CodigoCNO,
                CodigoPuestoTrabajo = t.CodigoPuestoTrabajo,
                ComplementoSalarial = t.ComplementoSalarial
            }).ToList();

        }

        /// <summary>
        /// Returns the ficha's category as a DTO with id, year, code and description, or null when
        /// the service finds none.
        /// </summary>
        public CategoriaListDto ObtenerCategoriaFichaPeriodo(int fichaId)
        {
            Categoria categoria = TrabajadorService.ObtenerCategoriaFichaPeriodo(fichaId);

            if (categoria != null)
            {
                return new CategoriaListDto()
                {
                    Id = categoria.Id,
                    Anyo = categoria.Anyo,
                    Codigo = categoria.Codigo,
                    Descripcion = categoria.Descripcion
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The service variant called here is the "Vigente" one, so the code returned is the one
        /// the service considers in force for the ficha.
        /// </summary>
        public CodigoCNOListDto ObtenerCodigoCNOFichaPeriodo(int fichaId)
        {
            CodigoCNO codigoCNO = TrabajadorService.ObtenerCodigoCNOVigenteFichaPeriodo(fichaId);

            if (codigoCNO != null)
            {
                return new CodigoCNOListDto()
                {
                    Id = codigoCNO.Id,
                    Codigo = codigoCNO.Codigo,
                    Descripcion = codigoCNO.Descripcion
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same four-field projection as ObtenerValoresAseguramientoJerarquiaOrganizativa,
        /// but for a fechaDesde..fechaHasta range instead of a single date. Keep the two mappings
        /// aligned.
        /// </summary>
        public IList<ValoresAseguramientoTrabajadorListDto> ObtenerValoresAseguramientoJerarquiaOrganizativaPeriodo(int fichaId, DateTime fechaDesde, DateTime fechaHasta)
        {
            IList<ValorAseguramientoTrabajador> valoresAseguramiento = this.TrabajadorService.ObtenerValoresAseguramientoJerarquiaOrganizativaPeriodo(fichaId, fechaDesde, fechaHasta);

            return valoresAseguramiento.Select(t => new ValoresAseguramientoTrabajadorListDto()
            {
                CategoriaFunciona = t.CategoriaFunciona,
                CodigoCNO = t.CodigoCNO,
                CodigoPuestoTrabajo = t.CodigoPuestoTrabajo,
                ComplementoSalarial = t.ComplementoSalarial
            }).ToList();
        }

        /// <summary>
        /// Returns only id, code and description of the ficha's contract, or null when the service
        /// finds no contract.
        /// </summary>
        public ContratoListDto ObtenerContratoFichaPeriodo(int fichaId)
        {
            Contrato contrato = TrabajadorService.ObtenerContratoFichaPeriodo(fichaId);

            if (contrato != null)
            {
                return new ContratoListDto()
                {
                    Id = contrato.Id,
                    Codigo = contrato.Codigo,
                    Descripcion = contrato.Descripcion
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Every Jornada flag is copied one by one. A property added to Jornada or JornadaListDto
        /// must be added here and in ObtenerJornadaFechaFichaTrabajador, or it will silently stay
        /// at its default.
        /// </summary>
        public JornadaListDto ObtenerJornadaFichaPeriodo(int fichaId)
        {
            Domain.Entities.Trabajadores.Jornada jornada = TrabajadorService.ObtenerJornadaFichaPeriodo(fichaId);

            if (jornada != null)
            {
                return new JornadaListDto()
                {
                    Abiertas = jornada.Abiertas,
                    ADistancia = jornada.ADistancia,
                    Completa = jornada.Completa,
                    DistribucionIrregular = jornada.DistribucionIrregular,
                    Fijas = jornada.Fijas,
                    FijasPrevGeneral = jornada.FijasPrevGeneral,
                    FijasPrevIrregular = jornada.FijasPrevIrregular,
                    Id = jornada.Id,
                    Parcial = jornada.Parcial,
                    Reducida = jornada.Reducida,
                    ReduccionHijoMenor = jornada.ReduccionHijoMenor,
                    ReduccionMayores = jornada.ReduccionMayores,
                    ReduccionPersonas = jornada.ReduccionPersonas,
                    Turnos = jornada.Turnos
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same projection as ObtenerJornadaFichaPeriodo, but the working-time record is chosen by
        /// the service from fechaDesde instead of from the ficha's period.
        /// </summary>
        public JornadaListDto ObtenerJornadaFechaFichaTrabajador(int fichaId, DateTime fechaDesde)
        {
            Domain.Entities.Trabajadores.Jornada jornada = TrabajadorService.ObtenerJornadaFechaFichaTrabajador(fichaId, fechaDesde);

            if (jornada != null)
            {
                return new JornadaListDto()
                {
                    Abiertas = jornada.Abiertas,
                    ADistancia = jornada.ADistancia,
                    Completa = jornada.Completa,
                    DistribucionIrregular = jornada.DistribucionIrregular,
                    Fijas = jornada.Fijas,
                    FijasPrevGeneral = jornada.FijasPrevGeneral,
                    FijasPrevIrregular = jornada.FijasPrevIrregular,
                    Id = jornada.Id,
                    Parcial = jornada.Parcial,
                    Reducida = jornada.Reducida,
                    ReduccionHijoMenor = jornada.ReduccionHijoMenor,
                    ReduccionMayores = jornada.ReduccionMayores,
                    ReduccionPersonas = jornada.ReduccionPersonas,
                    Turnos = jornada.Turnos
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the single insurance record in force for the ficha at fecha, copying ten fields
        /// including its Desde/Hasta validity range, or null when none applies.
        /// </summary>
        public ValorAseguramientoTrabajadorListDto ObtenerValoresAseguramientoFichaTrabajadorFechaVigor(int fichaId, DateTime fecha)
        {
            ValorAseguramientoTrabajador valoresAseguramiento = TrabajadorService.ObtenerValoresAseguramientoTrabajadorFechaVigor(fichaId, fecha);

            if (valoresAseguramiento != null)
            {
                return new ValorAseguramientoTrabajadorListDto()
                {
                    CategoriaFunciona = valoresAseguramiento.CategoriaFunciona,
                    CodigoCNO = valoresAseguramiento.CodigoCNO,
                    CodigoPuestoTrabajo = valoresAseguramiento.CodigoPuestoTrabajo,
                    ComplementoSalarial = valoresAseguramiento.ComplementoSalarial,
                    Desde = valoresAseguramiento.Desde,
                    Hasta = valoresAseguramiento.Hasta,
                    GrupoCotizacion = valoresAseguramiento.GrupoCotizacion,
                    Id = valoresAseguramiento.Id,
                    JornadaReal = valoresAseguramiento.JornadaReal,
                    NumeroPago = valoresAseguramiento.NumeroPago
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Lists social security variations for a template listing. It resolves a date range, picks
        /// the worker ids (one explicit worker or a mass filter), then projects the service rows
        /// into DTOs.
        /// </summary>
        public IList<ValorAseguramientoTrabajadorListDto> ObtenerVariacionesSSListadoPlantilla(ListadoPlantillaFiltroDto filtros)
        {
            // Filled by exactly one of the two branches below before it is used.
            IList<int> trabajadores;

            // DateTime.MinValue means "no start date given", and the range then defaults to the
            // first day of Anyo/Mes. The conditional evaluates only the chosen branch, so Anyo and
            // Mes are required only when a date is missing. A null Anyo or Mes becomes 0 and the
            // DateTime constructor throws.
            var fechaDesde = (filtros.FechaDesde == DateTime.MinValue) ? new DateTime(filtros.Anyo.GetValueOrDefault(), filtros.Mes.GetValueOrDefault(),1) : filtros.FechaDesde;
            // With no end date, the range ends on the last day of Anyo/Mes. For example, Mes = 2
            // in a non-leap year gives DaysInMonth = 28, so the range ends on day 28.
            // Convert.ToInt32 on a null nullable yields 0, which makes DaysInMonth throw.
            var fechaHasta = (filtros.FechaHasta == DateTime.MinValue) ? new DateTime(filtros.Anyo.GetValueOrDefault(), filtros.Mes.GetValueOrDefault(), DateTime.DaysInMonth(Convert.ToInt32(filtros.Anyo), Convert.ToInt32(filtros.Mes))) : filtros.FechaHasta;

            // A TrabajadorId of null, 0 or a negative value falls through to the mass filter; only
            // a positive id bypasses it.
            if (filtros.TrabajadorId.GetValueOrDefault() > 0)
            {
                // The explicit id goes straight into the list passed to the listing query, with no
                // check against centre, agreement or generation.
                trabajadores = new List<int>() { filtros.TrabajadorId.Value };
            }
            else
            {
                // Only the first selected centre is used, and an empty Centros list gives CentroId
                // 0. The dates are sent as short-date strings in the current culture, whereas the
                // variation methods below format them as dd/MM/yyyy.
                FichaMasivaFiltro filtroFicha = new FichaMasivaFiltro 
                {
                    Anyo = filtros.Anyo.GetValueOrDefault(),
                    CentroId = filtros.Centros.FirstOrDefault(),
                    ConvenioId = filtros.Convenio.GetValueOrDefault(),
                    FechaFinal = (filtros.FechaHasta != null) ? fechaHasta.ToShortDateString() : String.Empty,
                    FechaInicial = (filtros.FechaDesde != null) ? fechaDesde.ToShortDateString() : String.Empty,
                    Mes = filtros.Mes.GetValueOrDefault(),
                    NumGeneracion = filtros.Generacion,
                    Trabajador = filtros.Trabajador,
                    Categorias = filtros.Categoria,
                    CodigosCNO = filtros.CNO,
                    Contratos = filtros.Contrato
                };

                // The id list returned here feeds the listing query unchanged. An empty result
                // simply leads to a query over no ids.
                trabajadores = TrabajadorService.ObtenerTrabajadoresMasivoSeguridadSocial(filtroFicha);                
            }

            // Both branches use the same resolved fechaDesde..fechaHasta, so a single-worker
            // request covers the same range as a mass one.
            var valores = TrabajadorService.ObtenerValoresAseguramientosListadoPlantillasVariacionSS(trabajadores, fechaDesde, fechaHasta);

            // Several fields are renamed in the projection: Total becomes TotalDias,
            // CategoriaFunciona becomes Categoria, CodigoPuestoTrabajo becomes PuestoTrabajo and
            // CodigoContrato becomes Contrato.
            return valores.Select(t => new ValorAseguramientoTrabajadorListDto
            {
                TotalDias = t.Total,
                TotalPeriodos = t.TotalPeriodos,
                Desde = t.Desde,
                Hasta = t.Hasta,
                TrabajadorId = t.TrabajadorId,
                GrupoCotizacion = t.GrupoCotizacion,
                Trabajador = t.Trabajador,
                NumSS = t.NumSS,
                Categoria = t.CategoriaFunciona,
                PuestoTrabajo = t.CodigoPuestoTrabajo,
                NumGeneracion = t.NumGeneracion,
                BajaMotivo = t.BajaMotivo,
                Contrato = t.CodigoContrato,
                GrupoCNO = t.GrupoCNO,
                CentroId = t.CentroId,
                CentroNombre = t.CentroNombre,
                CCC = t.CCC,
                Convenio = t.Convenio,
                ComplementoSalarial = t.ComplementoSalarial,
                Jornada = t.Jornada
            }).ToList();
        }

        /// <summary>
        /// Same filter resolution and projection as ObtenerVariacionesSSListadoPlantilla; only the
        /// service query differs, returning header (cabecera) rows. Changes to date defaults,
        /// worker selection or mapping must be made in both methods to keep the two listings
        /// consistent.
        /// </summary>
        public IList<ValorAseguramientoTrabajadorListDto> ObtenerVariacionesCabecerasListadoPlantilla(ListadoPlantillaFiltroDto filtros)
        {
            IList<int> trabajadores;

            // The same MinValue convention applies: a missing start defaults to the first of
            // Anyo/Mes, and then Anyo and Mes must be valid.
            var fechaDesde = (filtros.FechaDesde == DateTime.MinValue) ? new DateTime(filtros.Anyo.GetValueOrDefault(), filtros.Mes.GetValueOrDefault(), 1) : filtros.FechaDesde;
            // A missing end defaults to the last day of Anyo/Mes; for example, Mes = 4 gives day
            // 30.
            var fechaHasta = (filtros.FechaHasta == DateTime.MinValue) ? new DateTime(filtros.Anyo.GetValueOrDefault(), filtros.Mes.GetValueOrDefault(), DateTime.DaysInMonth(Convert.ToInt32(filtros.Anyo), Convert.ToInt32(filtros.Mes))) : filtros.FechaHasta;

            // Only a positive TrabajadorId selects a single worker; anything else uses the mass
            // filter.
            if (filtros.TrabajadorId.GetValueOrDefault() > 0)
            {
                trabajadores = new List<int>() { filtros.TrabajadorId.Value };
            }
            else

            {
                // Only the first centre in Centros is used, and the dates are passed as
                // current-culture short-date strings.
                FichaMasivaFiltro filtroFicha = new FichaMasivaFiltro
                {
                    Anyo = filtros.Anyo.GetValueOrDefault(),
                    CentroId = filtros.Centros.FirstOrDefault(),
                    ConvenioId = filtros.Convenio.GetValueOrDefault(),
                    FechaFinal = (filtros.FechaHasta != null) ? fechaHasta.ToShortDateString() : String.Empty,
                    FechaInicial = (filtros.FechaDesde != null) ? fechaDesde.ToShortDateString() : String.Empty,
                    Mes = filtros.Mes.GetValueOrDefault(),
                    NumGeneracion = filtros.Generacion,
                    Trabajador = filtros.Trabajador,
                    Categorias = filtros.Categoria,
                    CodigosCNO = filtros.CNO,
                    Contratos = filtros.Contrato
                };

                // The resulting id list is passed as is to the header query below.
                trabajadores = TrabajadorService.ObtenerTrabajadoresMasivoSeguridadSocial(filtroFicha);
            }

            // Receives the same worker list and date range as the social security listing, so both
            // listings cover the same population.
            var valores = TrabajadorService.ObtenerValoresAseguramientosListadoPlantillasVariacionCabecerasSS(trabajadores, fechaDesde, fechaHasta);

            return valores.Select(t => new ValorAseguramientoTrabajadorListDto
            {
                TotalDias = t.Total,
                TotalPeriodos = t.TotalPeriodos,
                Desde = t.Desde,
                Hasta = t.Hasta,
                TrabajadorId = t.TrabajadorId,
                GrupoCotizacion = t.GrupoCotizacion,
                Trabajador = t.Trabajador,
                NumSS = t.NumSS,
                Categoria = t.CategoriaFunciona,
                PuestoTrabajo = t.CodigoPuestoTrabajo,
                NumGeneracion = t.NumGeneracion,
                BajaMotivo = t.BajaMotivo,
                Contrato = t.CodigoContrato,
                GrupoCNO = t.GrupoCNO,
                CentroId = t.CentroId,
                CentroNombre = t.CentroNombre,
                CCC = t.CCC,
                Convenio = t.Convenio,
                ComplementoSalarial = t.ComplementoSalarial,
                Jornada = t.Jornada
            }).ToList();
        }

        /// <summary>
        /// Unlike the variation listings, this one ignores FechaDesde/FechaHasta and always covers
        /// the whole Anyo/Mes. A missing TrabajadorId is passed to the service as 0 instead of
        /// switching to a separate branch.
        /// </summary>
        public IList<DIsListadoPlantillaDto> ObtenerDIsListadoPlantilla(ListadoPlantillaFiltroDto filtros)
        {
            // Only the first centre is used, and null Anyo, Convenio or TrabajadorId values are
            // passed as 0.
            var fichas = incidenciaTrabajadorService.ObtenerFichaTrabajadorParaDIs(filtros.Anyo.GetValueOrDefault(), filtros.Centros.FirstOrDefault(), filtros.Convenio.GetValueOrDefault(), filtros.Generacion, filtros.TrabajadorId.GetValueOrDefault());

            // Only the ficha ids are forwarded, with the range running from day 1 to DaysInMonth
            // of Anyo/Mes. For example, Mes = 12 gives days 1..31, and a null Anyo or Mes throws
            // when the dates are built.
            var dis = incidenciaTrabajadorService.ObtenerDIsListadosPlantilla(fichas.Select(t => t.Id).ToList(), new DateTime(filtros.Anyo.GetValueOrDefault(), filtros.Mes.GetValueOrDefault(), 1), new DateTime(filtros.Anyo.GetValueOrDefault(), filtros.Mes.GetValueOrDefault(), DateTime.DaysInMonth(Convert.ToInt32(filtros.Anyo), Convert.ToInt32(filtros.Mes))));

            // NumeroGeneracion goes through Convert.ToInt32, so a null value becomes 0. The other
            // fields are copied, with renames such as CodigoIT to Codigo, ApellidosNombre to
            // Trabajador, NumSegSoc to NumSeg and BajaIT to TipoBajaIT.
            return dis.Select(t => new DIsListadoPlantillaDto()
            {
                Codigo = t.CodigoIT,
                CodigoConvenio = t.Convenio,
                DescripcionIT = t.DescripcionIT,
                FaseAccidente = t.FaseAccidente,
                FechaInicioIncidencia = t.FechaInicioIncidencia,
                FechaFinIncidencia = t.FechaFinIncidencia,
                NumeroGeneracion = Convert.ToInt32(t.NumeroGeneracion),
                Trabajador = t.ApellidosNombre,
                TrabajadorId = t.TrabajadorId,
                Total = t.Total,
                FichaTrabajadorId = t.FichaTrabajadorId,
                NumSeg = t.NumSegSoc,
                Mes = t.Mes,
                Generacion = t.Generacion,
                Anyo = t.Anyo,
                BaseReguladora = t.BaseReguladora,
                BaseReguladoraIncidencia = t.BaseReguladoraIncidencia,
                FaseIncidencia = t.FaseIncidencia,
                NumeroParte = t.NumeroParte,
                Observaciones = t.Observaciones,
                Origen = t.Origen,
                PorcentajeBaseReg = t.PorcentajeBaseReg,
                TipoBajaIT = t.BajaIT
            }).ToList();
        }

        #region //....::: Variaciones

        /// <summary>
        /// First step of a mass variation. It resolves the generation, asks the service for
        /// candidate fichas, builds a month filter restricted to those ids, and returns the
        /// FichaTrabajadorId of each template row. That list is what
        /// ObtenerDatosPlantillaVariacionMasiva expects as fichasTrabajadores.
        /// </summary>
        public IList<int> ObtenerFichasVariacionMasiva(int anyoIntro, int mesIntro, int anyo, int mes, int generacion, int centroId, int convenioId, IList<int> categorias, IList<int> codigosCNO, IList<int> contratos)
        {
            // The centre's payment generation for the target month is always looked up, even when
            // the caller supplies one.
            int numGeneracion = EmpresaLaboralService.ObtenerGeneracionPago(centroId, anyo, mes);

            // A positive generacion from the caller wins; otherwise the looked-up one is used. For
            // example, generacion = 0 with a looked-up value of 3 resolves to 3.
            generacion = (generacion > 0) ? generacion : numGeneracion;

            // The bounds are the full target month, formatted as fixed dd/MM/yyyy strings. A mes
            // outside 1..12 throws in DaysInMonth. The candidate ficha query runs while the filter
            // is being built and receives the already resolved generacion, not the caller's raw
            // value.
            FichaMasivaFiltro filtro = new FichaMasivaFiltro
            {
                Anyo = anyo,
                CentroId = centroId,
                ConvenioId = convenioId,
                FechaFinal = (new DateTime(anyo, mes, DateTime.DaysInMonth(anyo, mes))).ToString("dd/MM/yyyy"),
                FechaInicial = (new DateTime(anyo, mes, 1)).ToString("dd/MM/yyyy"),
                Mes = mes,
                NumGeneracion = generacion,
                Categorias = categorias,
                CodigosCNO = codigosCNO,
                Contratos = contratos,
                IdFichasTrabajadores = TrabajadorService.ObtenerFichasTrabajadorVariacionMasiva(anyoIntro, mesIntro, anyo, mes, generacion, centroId, convenioId, categorias, codigosCNO, contratos).Select(f => f.Id).ToList()
            };

            // The template query sees both the month filter and the candidate ids, so it can
            // narrow the candidates further.
            IList<PlantillaTrabajadorDto> plantilla = TrabajadorService.ObtenerPlantillaVariacionMasiva(filtro);

            // Ids are returned in the order the service gives them, with no sorting or
            // de-duplication here.
            return plantilla.Select(x => x.FichaTrabajadorId).ToList();
        }

        /// <summary>
        /// Second step of a mass variation. It uses the same month filter and generation rule as
        /// ObtenerFichasVariacionMasiva, but takes the ficha ids from the caller instead of
        /// recomputing them. The rows are returned sorted by worker surname and name.
        /// </summary>
        public IList<PlantillaVariacionListDto> ObtenerDatosPlantillaVariacionMasiva(int anyoIntro, int mesIntro, int anyo, int mes, int generacion, int centroId, int convenioId, IList<int> categorias, IList<int> codigosCNO, IList<int> contratos, IList<int> fichasTrabajadores)
        {
            // The generation is looked up again here, so both steps resolve the same value when
            // the caller passes 0.
            int numGeneracion = EmpresaLaboralService.ObtenerGeneracionPago(centroId, anyo, mes);

            // Same rule as the first step: a positive generacion overrides the looked-up value.
            generacion = (generacion > 0) ? generacion : numGeneracion;

            // IdFichasTrabajadores is the caller's list as is. Passing the output of
            // ObtenerFichasVariacionMasiva keeps both steps on the same set of fichas.
            FichaMasivaFiltro filtro = new FichaMasivaFiltro
            {
                Anyo = anyo,
                CentroId = centroId,
                ConvenioId = convenioId,
                FechaFinal = (new DateTime(anyo, mes, DateTime.DaysInMonth(anyo, mes))).ToString("dd/MM/yyyy"),
                FechaInicial = (new DateTime(anyo, mes, 1)).ToString("dd/MM/yyyy"),
                Mes = mes,
                NumGeneracion = generacion,
                Categorias = categorias,
                CodigosCNO = codigosCNO,
                Contratos = contratos,
                IdFichasTrabajadores = fichasTrabajadores
            };

            // Returns one template row per ficha matching the filter, with contribution, payment
            // and IT data for the month.
            var plantilla = TrabajadorService.ObtenerPlantillaVariacionMasiva(filtro);

            // Rows are ordered by ApellidoNombreTrabajador using the default string comparison,
            // then copied field by field, including the CCC payment code and the RLC/RNT page
            // numbers.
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
        #endregion



    }
}
