/*
 * Serialisable IT period variation. VariacionesBinder fills Tipo, Recaida, the two dates,
 * IncidenciaTrabajadorId, FichaTrabajadorId and TipoInvalidezCodigo, the enum name of Tipo, from
 * an IncidenciaTrabajador. It reads back only Periodo, Tipo, the dates and Recaida. Origen,
 * SugerenciaAccion, CodigoCIE10, FechaFinPrevista, Guid, NaturalezaAT, FechaInicioAtCom, LugarOAT
 * and AccesoEnf are carried but not mapped by that binder.
 */
using System;
using System.Runtime.Serialization;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

[DataContract]
public class VariacionPeriodoITDto : VariacionBaseDto
{
    [DataMember]
    public TipoSituacionPeriodoEnum Tipo { get; set; }
    [DataMember]
    public bool Recaida { get; set; }
    [DataMember]
    public DateTime? FechaInicio { get; set; }
    [DataMember]
    public DateTime? FechaFin { get; set; }
    [DataMember]
    public int IncidenciaTrabajadorId { get; set; }
    [DataMember]
    public string TipoInvalidezCodigo { get; set; }
    [DataMember]
    public string Origen { get; set; }
    [DataMember]
    public string SugerenciaAccion { get; set; }
    [DataMember]
    public string CodigoCIE10 { get; set; }
    [DataMember]
    public int FichaTrabajadorId { get; set; }
    [DataMember]
    public DateTime? FechaFinPrevista { get; set; }
    [DataMember]
    public Guid Guid { get; set; }
    [DataMember]
    public string NaturalezaAT { get; set; }
    [DataMember]
    public DateTime? FechaInicioAtCom { get; set; }
    [DataMember]
    public string LugarOAT { get; set; }
    [DataMember]
    public string AccesoEnf { get; set; }
}
