using System;
using System.Runtime.Serialization;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

/// <summary>
/// A dated change of a record card for one payroll month (Periodo, the first day of the month).
/// Id &lt;= 0 marks a variation still to be added.
/// </summary>
[KnownType(typeof(VariacionConceptoSalarialTrabajadorDto))]
[KnownType(typeof(VariacionDiaYHoraDto))]
[KnownType(typeof(VariacionPeriodoITDto))]
[DataContract]
public class VariacionBaseDto
{
    [DataMember]
    public int Id { get; set; }
    [DataMember]
    public int NumeroFicha { get; set; }
    [DataMember]
    public DateTime Periodo { get; set; }

    public bool IsNew => Id <= 0;
}
