/*
 * Builds one MovimientoAfiliacion from a worker's Ficha. Worker and company identity come from
 * ficha.Trabajador, and contract terms come from ficha.DatosContrato. The movement type chooses
 * both the action text and the effective date. That single date feeds FechaReal and the
 * ficha.CuentaCotizacion lookup, so the account reported is the one that applies on the movement's
 * date. Nothing is stored, and the authorisation key and name are assigned as passed.
 */
using System;
using Ficheros.Afiliacion;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Contratos;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Siltra;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Siltra;

/// <summary>
/// The AFI movement of a card sent by an authorised RED user, with the worker's identification and
/// the card's contract, contribution group and occupation.
/// </summary>
public class MovimientoAfiliacionService : IMovimientoAfiliacionService
{
    public MovimientoAfiliacion ObtenerMovimientoAfiliacion(Ficha ficha, TipoMovimientoAFIEnum tipoMovimiento, string claveAutorizacion, string nombreAutorizado)
    {
        Trabajador trabajador = ficha.Trabajador;
        DatosContrato contrato = ficha.DatosContrato;
        // Baja and EliminacionBaja are dated by the contract's FechaBaja and every other type by
        // FechaAlta. For those two types FechaBaja must be set, because .Value on an empty
        // nullable throws InvalidOperationException.
        bool baja = tipoMovimiento == TipoMovimientoAFIEnum.Baja || tipoMovimiento == TipoMovimientoAFIEnum.EliminacionBaja;
        DateTime fecha = baja ? contrato.FechaBaja.Value : contrato.FechaAlta;
        // EliminacionBaja has no arm of its own: it, and any value outside the four named ones,
        // falls to the default and becomes ELIMINACION_BAJA. The null-conditional fields stay null
        // when DatosIdentificacion, Nacionalidad or Contrato is missing, but Trabajador and
        // Trabajador.Empresa.Empresa must be present.
        return new MovimientoAfiliacion
        {
            Accion = tipoMovimiento switch
            {
                TipoMovimientoAFIEnum.Alta => "ALTA",
                TipoMovimientoAFIEnum.Baja => "BAJA",
                TipoMovimientoAFIEnum.Modificacion => "MODIFICACION",
                TipoMovimientoAFIEnum.EliminacionAlta => "ELIMINACION_ALTA",
                _ => "ELIMINACION_BAJA"
            },
            ClaveAutorizacion = claveAutorizacion,
            NombreAutorizado = nombreAutorizado,
            CuentaCotizacion = ficha.CuentaCotizacion(fecha),
            NifCifEmpresa = trabajador.Empresa.Empresa.NifCif,
            RazonSocial = trabajador.Empresa.Empresa.NombreEmpresa,
            NAF = trabajador.NAF,
            NifTrabajador = trabajador.NifCif,
            Nombre = trabajador.Nombre,
            PrimerApellido = trabajador.Apellido,
            SegundoApellido = trabajador.SegundoApellido,
            FechaNacimiento = trabajador.FechaNacimiento,
            Sexo = ficha.DatosIdentificacion?.Sexo.ToString(),
            Nacionalidad = trabajador.Nacionalidad?.Codigo,
            FechaReal = fecha,
            CodigoContrato = contrato.Contrato?.Codigo,
            CoeficienteParcialidad = contrato.CoeficienteTiempoParcial,
            GrupoCotizacion = contrato.Tarifa,
            CodigoCNO = ficha.DatosIdentificacion?.CodigoCNO?.Codigo
        };
    }
}
