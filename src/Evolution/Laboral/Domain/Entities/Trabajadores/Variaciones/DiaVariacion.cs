/*
 * One day of a VariacionDiaHora: its date and optional hours.
 */
using System;
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

public class DiaVariacion : Entity
{
    public DateTime Fecha { get; set; }
    public decimal? Horas { get; set; }
}
