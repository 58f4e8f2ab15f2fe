/*
 * Day and hour variation of a card for one period and Tipo; its day list starts empty, though
 * saving requires at least one day.
 */
using System;
using System.Collections.Generic;
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

public class VariacionDiaHora : Entity
{
    public Ficha Ficha { get; set; }
    public DateTime Periodo { get; set; }
    public TipoDiaYHoraEnum Tipo { get; set; }
    public ICollection<DiaVariacion> Dias { get; set; } = new List<DiaVariacion>();
}
