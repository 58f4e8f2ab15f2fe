/*
 * Serialized contract data of a worker card. It holds the Contrato, an optional Tarifa, presence
 * hours and a TipoDiaPresencia for each weekday, the start and end dates, and several flags and
 * registry numbers. HorasTrabajoSemana and the three Changed flags have no DataMember, so they
 * never leave the process. The weekly total is recomputed from the seven daily fields on every
 * read.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

[DataContract]
public class DatosContratoListDto : BaseListDto
{
    [DataMember]
    public ContratoListDto Contrato { get; set; }

    /// <summary>
    /// Tarifa is nullable, so a missing tariff travels as null instead of 0.
    /// </summary>
    [DataMember]
    public int? Tarifa { get; set; }

    [DataMember]
    public decimal HorasDePresenciaLunes { get; set; }

    [DataMember]
    public decimal HorasDePresenciaMartes { get; set; }

    [DataMember]
    public decimal HorasDePresenciaMiercoles { get; set; }

    [DataMember]
    public decimal HorasDePresenciaJueves { get; set; }

    [DataMember]
    public decimal HorasDePresenciaViernes { get; set; }

    [DataMember]
    public decimal HorasDePresenciaSabado { get; set; }

    [DataMember]
    public decimal HorasDePresenciaDomingo { get; set; }

    [DataMember]
    public TipoDiaPresencia TipoDiaPresenciaLunes { get; set; }

    [DataMember]
    public TipoDiaPresencia TipoDiaPresenciaMartes { get; set; }

    [DataMember]
    public TipoDiaPresencia TipoDiaPresenciaMiercoles { get; set; }

    [DataMember]
    public TipoDiaPresencia TipoDiaPresenciaJueves { get; set; }

    [DataMember]
    public TipoDiaPresencia TipoDiaPresenciaViernes { get; set; }

    [DataMember]
    public TipoDiaPresencia TipoDiaPresenciaSabado { get; set; }

    [DataMember]
    public TipoDiaPresencia TipoDiaPresenciaDomingo { get; set; }

    /// <summary>
    /// The total is computed, not stored, so it can't drift from the daily values. For example, 8
    /// hours Monday to Friday and 0 on Saturday and Sunday give 40.
    /// </summary>
    public decimal HorasTrabajoSemana
    {
        get => HorasDePresenciaLunes + HorasDePresenciaMartes + HorasDePresenciaMiercoles + HorasDePresenciaJueves + HorasDePresenciaViernes + HorasDePresenciaSabado + HorasDePresenciaDomingo;
    }

    /// <summary>
    /// FechaAlta is non-nullable and defaults to DateTime.MinValue. FechaBaja is nullable, and null
    /// means no end date is set.
    /// </summary>
    [DataMember]
    public DateTime FechaAlta { get; set; }

    [DataMember]
    public DateTime? FechaBaja { get; set; }

    [DataMember]
    public bool NoCalcularVacacionesNoDisfrutadas { get; set; }

    [DataMember]
    public TipoNivelFormativo NivelFormativo { get; set; }

    [DataMember]
    public string NombreEvento { get; set; }

    [DataMember]
    public string DireccionEvento { get; set; }

    [DataMember]
    public bool IndicadorIncorporacionActividad { get; set; }

    [DataMember]
    public string NumeroRegistroContrato { get; set; }

    [DataMember]
    public string NumeroRegistroLlamamiento { get; set; }

    /// <summary>
    /// These flags exist only in the local instance. A deserialized object always starts with all
    /// three false, so they can't report changes across the service boundary.
    /// </summary>
    public bool HorasTrabajoSemanaChanged { get; set; }
    public bool CoeficienteTParcialChanged { get; set; }

    public bool ContratoChanged { get; set; }
}
