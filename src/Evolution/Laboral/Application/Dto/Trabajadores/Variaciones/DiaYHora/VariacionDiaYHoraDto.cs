/*
 * Adds a Tipo and a list of days to the base variation DTO. Dias starts empty when the object is
 * built with new, and VariacionesBinder treats a null Dias as no days.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;

[DataContract]
public class VariacionDiaYHoraDto : VariacionBaseDto
{
    [DataMember]
    public TipoDiaYHoraEnum Tipo { get; set; }
    [DataMember]
    public IList<DiaVariacionDto> Dias { get; set; } = new List<DiaVariacionDto>();
}
