/*
 * One day of a day-and-hour variation: Fecha and an optional Horas. VariacionesBinder keeps only
 * the date part of Fecha.
 */
using System;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;

[DataContract]
public class DiaVariacionDto
{
    [DataMember]
    public DateTime Fecha { get; set; }
    [DataMember]
    public decimal? Horas { get; set; }
}
