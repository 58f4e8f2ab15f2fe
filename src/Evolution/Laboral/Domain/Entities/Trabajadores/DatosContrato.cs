/*
 * Contract data of a worker card, grouping the Contrato master, its dates, the part-time settings,
 * presence hours and day type for each weekday, and the nested DatosBaja and
 * DatosContratoAfiliacion objects.
 */
using System;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public class DatosContrato : Entity
{
    public Contrato Contrato { get; set; }
    public int? Tarifa { get; set; }
    /// <summary>
    /// Unlike the other dates, FechaAlta is not nullable; Ficha.FechaAlta reads default(DateTime)
    /// when the card has no DatosContrato at all.
    /// </summary>
    public DateTime FechaAlta { get; set; }
    public DateTime? FechaBaja { get; set; }
    public DateTime? FechaAntiguedad { get; set; }
    public bool ContratoTiempoParcial { get; set; }
    public decimal? CoeficienteTiempoParcial { get; set; }
    /// <summary>
    /// Hours and day type come in parallel per-weekday pairs, so a change for one day touches both
    /// its HorasDePresencia and TipoDiaPresencia members.
    /// </summary>
    public decimal HorasDePresenciaLunes { get; set; }
    public decimal HorasDePresenciaMartes { get; set; }
    public decimal HorasDePresenciaMiercoles { get; set; }
    public decimal HorasDePresenciaJueves { get; set; }
    public decimal HorasDePresenciaViernes { get; set; }
    public decimal HorasDePresenciaSabado { get; set; }
    public decimal HorasDePresenciaDomingo { get; set; }
    /// <summary>
    /// An unset day type reads as Laborable, the enum's zero value.
    /// </summary>
    public TipoDiaPresencia TipoDiaPresenciaLunes { get; set; }
    public TipoDiaPresencia TipoDiaPresenciaMartes { get; set; }
    public TipoDiaPresencia TipoDiaPresenciaMiercoles { get; set; }
    public TipoDiaPresencia TipoDiaPresenciaJueves { get; set; }
    public TipoDiaPresencia TipoDiaPresenciaViernes { get; set; }
    public TipoDiaPresencia TipoDiaPresenciaSabado { get; set; }
    public TipoDiaPresencia TipoDiaPresenciaDomingo { get; set; }
    public DatosBaja DatosBaja { get; set; }
    public DatosContratoAfiliacion DatosContratoAfiliacion { get; set; }
}
