/*
 * Contract for reading workers and their fichas by id, by company or by worker, and for the ids of
 * a company's fichas between two dates. It also resolves what applies to a ficha at a date or over
 * a period: bank accounts, ValorAseguramientoTrabajador entries, category, CNO code, contract and
 * jornada. Finally, it builds rows for bulk variation templates and social security listings from
 * a ProcesoLiquidacion, a FichaMasivaFiltro or plain ids.
 */
using System;
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Application.Dto.ListadosPlantillas;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Trabajadores;

public interface ITrabajadorService
{
    IList<int> ObtenerIdFichasTrabajadorEmpresaLaboral(DateTime fechaDesde, DateTime fechaHasta, int empresaLaboralId);
    Ficha ObtenerFicha(int fichaId);
    Trabajador ObtenerTrabajador(int trabajadorId);
    IEnumerable<Ficha> ObtenerFichasEmpresa(int empresaId);
    IEnumerable<Ficha> ObtenerFichasTrabajador(int trabajadorId);
    IEnumerable<Ficha> ObtenerFichasqueTengaAltaOUltimaBaja(int empresaLaboralId, int trabajadorId, int anyo, int centroId);
    /// <summary>
    /// Takes two year and month pairs, one with the Intro suffix, plus generation, centre and
    /// convenio ids and three id lists for categories, CNO codes and contracts.
    /// </summary>
    IList<Ficha> ObtenerFichasTrabajadorVariacionMasiva(int anyoIntro, int mesIntro, int anyo, int mes, int generacion, int centroId, int convenioId, IList<int> categorias, IList<int> codigosCNO, IList<int> contratos);
    IList<DatosCCCPago> ObtenerCuentasBancoTrabajadorFechaVigor(int fichaId, DateTime fecha);
    PlantillaTrabajadorDto ObtenerPlantillaVariacionMasivaTemporalde(int fichaId, int numGeneracion, DateTime fechaFin);
    IList<PlantillaTrabajadorDto> ObtenerPlantillaVariacionMasivaTemporal(ProcesoLiquidacion proceso);
    IList<PlantillaTrabajadorDto> ObtenerPlantillaVariacionMasiva(FichaMasivaFiltro filtro);
    IList<ParteTrabajoDto> ObtenerPartesDeTrabajoFichaTrabajador(int fichaTrabajadorId);
    /// <summary>
    /// The two JerarquiaOrganizativa methods differ only in taking one date or a range of two.
    /// </summary>
    IList<ValorAseguramientoTrabajador> ObtenerValoresAseguramientoJerarquiaOrganizativa(int fichaId, DateTime fecha);
    IList<ValorAseguramientoTrabajador> ObtenerValoresAseguramientoJerarquiaOrganizativaPeriodo(int fichaId, DateTime fechaDesde, DateTime fechaHasta);
    ValorAseguramientoTrabajador ObtenerValoresAseguramientoTrabajadorFechaVigor(int fichaId, DateTime fecha);
    Categoria ObtenerCategoriaFichaPeriodo(int fichaId);
    CodigoCNO ObtenerCodigoCNOVigenteFichaPeriodo(int fichaId);
    Contrato ObtenerContratoFichaPeriodo(int fichaId);
    Jornada ObtenerJornadaFichaPeriodo(int fichaId);
    /// <summary>
    /// Unlike ObtenerJornadaFichaPeriodo, which takes only the ficha id, this method also takes the
    /// date.
    /// </summary>
    Jornada ObtenerJornadaFechaFichaTrabajador(int fichaId, DateTime fecha);
    IList<int> ObtenerTrabajadoresMasivoSeguridadSocial(FichaMasivaFiltro filtro);
    IEnumerable<ValorAseguramientoListadoDto> ObtenerValoresAseguramientosListadoPlantillasVariacionSS(IList<int> trabajadores, DateTime fechaDesde, DateTime fechaHasta);
    IEnumerable<ValorAseguramientoListadoDto> ObtenerValoresAseguramientosListadoPlantillasVariacionCabecerasSS(IList<int> trabajadores, DateTime fechaDesde, DateTime fechaHasta);
}
