using System;
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

/// <summary>
/// An IT (sick-leave) variation of a record card (Ficha.Incidencias): the situation from
/// FechaInicio (the leave) to FechaFin (the return, null while open), entered for the payroll
/// month Periodo.
/// </summary>
public class IncidenciaTrabajador : Entity
{
    public Ficha Ficha { get; set; }
    public DateTime Periodo { get; set; }
    public TipoSituacionPeriodoEnum Tipo { get; set; }
    public DateTime? FechaInicio { get; set; }
    public DateTime? FechaFin { get; set; }
    public bool Recaida { get; set; }
}
