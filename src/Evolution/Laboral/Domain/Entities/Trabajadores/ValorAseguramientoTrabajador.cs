/*
 * Flat record of strings, numbers and an optional Desde–Hasta range; GrupoCotizacion and
 * NumeroPago are not nullable, so they read 0 when unset.
 */
using System;
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public class ValorAseguramientoTrabajador : Entity
{
    public string CategoriaFunciona { get; set; }
    public string CodigoCNO { get; set; }
    public string CodigoPuestoTrabajo { get; set; }
    public decimal? ComplementoSalarial { get; set; }
    public DateTime? Desde { get; set; }
    public DateTime? Hasta { get; set; }
    public int GrupoCotizacion { get; set; }
    public decimal? JornadaReal { get; set; }
    public int NumeroPago { get; set; }
}
