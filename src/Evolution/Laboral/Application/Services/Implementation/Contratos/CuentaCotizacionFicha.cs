using System;
using System.Linq;
using Ralrolio.Evolution.Laboral.Domain.Entities.Tablas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Contratos;

/// <summary>
/// The contribution account of the card's work centre for the year of a date: the latest year not
/// after it, else the earliest one.
/// </summary>
internal static class CuentaCotizacionFicha
{
    public static string CuentaCotizacion(this Ficha ficha, DateTime fecha)
    {
        var cuentas = ficha.DatosIdentificacion?.CentroTrabajo?.CuentasCotizacion.OrderBy(x => x.Anyo).ToList();
        CCC ccc = cuentas?.LastOrDefault(x => x.Anyo <= fecha.Year) ?? cuentas?.FirstOrDefault();
        return ccc?.Codigo;
    }
}
