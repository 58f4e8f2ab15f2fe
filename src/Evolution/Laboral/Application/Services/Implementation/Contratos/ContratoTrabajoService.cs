/*
 * Builds one ComunicacionContrato from a single Ficha, with no state of its own and no repository
 * access. The worker, the contract, the identification data and the contract's affiliation data
 * are all read from the Ficha. The communication type decides the label, the effective date and
 * which registry number is sent. Trabajador, DatosContrato and the worker's Empresa chain are
 * dereferenced directly, so they must be present; missing identification, affiliation or catalogue
 * links simply leave their fields null.
 */
using System.Linq;
using Ficheros.Contratos;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Contratos;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Enums.Contratos;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Contratos;

/// <summary>
/// The communication of a card's contract, or of the call-up (or its end) of a fixed-discontinuous
/// worker, from the card's contract, working hours, category and the worker's data.
/// </summary>
public class ContratoTrabajoService : IContratoTrabajoService
{
    public ComunicacionContrato ObtenerComunicacionContrato(Ficha ficha, TipoComunicacionContratoEnum tipoComunicacion, bool indicadorIncorporacionActividad)
    {
        Trabajador trabajador = ficha.Trabajador;
        DatosContrato contrato = ficha.DatosContrato;
        DatosIdentificacion identificacion = ficha.DatosIdentificacion;
        DatosContratoAfiliacion afiliacion = contrato.DatosContratoAfiliacion;
        // Both call-up kinds, the call-up and its end, count as llamamiento; only Contrato does
        // not.
        bool llamamiento = tipoComunicacion != TipoComunicacionContratoEnum.Contrato;
        // Presence hours from Monday to Sunday, in that order. The same array feeds HorasDia and,
        // summed, HorasSemanales, so 8, 8, 8, 8, 8, 0, 0 gives 40.
        decimal[] horas =
        {
            contrato.HorasDePresenciaLunes, contrato.HorasDePresenciaMartes, contrato.HorasDePresenciaMiercoles, contrato.HorasDePresenciaJueves,
            contrato.HorasDePresenciaViernes, contrato.HorasDePresenciaSabado, contrato.HorasDePresenciaDomingo
        };
        // Contrato is labelled CONTRATO, LlamamientoFijoDiscontinuo is labelled LLAMAMIENTO, and
        // any other value BAJA_LLAMAMIENTO. IncorporacionActividad is sent only for call-ups and
        // is null for a contract. FechaEfecto is FechaBaja only for the end of a call-up;
        // otherwise it is FechaAlta. The Ficha resolves the cuenta de cotización as of FechaAlta,
        // even for an end of call-up. Categoria joins code and description with a space, so 12 and
        // Peón give "12 Peón".
        return new ComunicacionContrato
        {
            TipoComunicacion = tipoComunicacion == TipoComunicacionContratoEnum.Contrato ? "CONTRATO"
                : tipoComunicacion == TipoComunicacionContratoEnum.LlamamientoFijoDiscontinuo ? "LLAMAMIENTO" : "BAJA_LLAMAMIENTO",
            IncorporacionActividad = llamamiento ? indicadorIncorporacionActividad : (bool?)null,
            FechaEfecto = tipoComunicacion == TipoComunicacionContratoEnum.BajaLlamamientoFijoDiscontinuo ? contrato.FechaBaja : contrato.FechaAlta,
            NumeroRegistro = llamamiento ? afiliacion?.NumeroRegistroLlamamiento : afiliacion?.NumeroRegistroContrato,
            NifCifEmpresa = trabajador.Empresa.Empresa.NifCif,
            RazonSocial = trabajador.Empresa.Empresa.NombreEmpresa,
            CuentaCotizacion = ficha.CuentaCotizacion(contrato.FechaAlta),
            CentroTrabajo = identificacion?.CentroTrabajo?.Codigo,
            NifTrabajador = trabajador.NifCif,
            NAF = trabajador.NAF,
            Nombre = trabajador.Nombre,
            PrimerApellido = trabajador.Apellido,
            SegundoApellido = trabajador.SegundoApellido,
            FechaNacimiento = trabajador.FechaNacimiento,
            Sexo = identificacion?.Sexo.ToString(),
            Nacionalidad = trabajador.Nacionalidad?.Codigo,
            NivelFormativo = afiliacion?.NivelFormativo?.ToString(),
            CodigoContrato = contrato.Contrato?.Codigo,
            DescripcionContrato = contrato.Contrato?.Descripcion,
            FechaInicio = contrato.FechaAlta,
            FechaFin = contrato.FechaBaja,
            TiempoParcial = contrato.ContratoTiempoParcial,
            CoeficienteParcialidad = contrato.CoeficienteTiempoParcial,
            HorasSemanales = horas.Sum(),
            HorasDia = horas,
            GrupoCotizacion = contrato.Tarifa,
            Convenio = identificacion?.ConvenioColectivo?.Codigo,
            Categoria = identificacion?.CategoriaConvenio == null ? null : identificacion.CategoriaConvenio.Codigo + " " + identificacion.CategoriaConvenio.Descripcion,
            CodigoCNO = identificacion?.CodigoCNO?.Codigo
        };
    }
}
