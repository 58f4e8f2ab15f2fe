/*
 * Declares what VariacionesBinder fulfils: one aggregate ToDtos for a whole Ficha, typed by the
 * shared base DTO, and a ToDto overload per variation entity type. ToEntity overloads fill an
 * entity the caller already holds instead of returning a new one.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Binders.Interfaces;

/// <summary>
/// Turns the variation entities of a record card into their DTOs and back.
/// </summary>
public interface IVariacionesBinder
{
    IList<VariacionBaseDto> ToDtos(Ficha ficha);
    VariacionConceptoSalarialTrabajadorDto ToDto(VariacionConceptoSalarial variacion);
    VariacionDiaYHoraDto ToDto(VariacionDiaHora variacion);
    VariacionPeriodoITDto ToDto(IncidenciaTrabajador variacion);
    void ToEntity(VariacionConceptoSalarialTrabajadorDto dto, VariacionConceptoSalarial variacion);
    void ToEntity(VariacionDiaYHoraDto dto, VariacionDiaHora variacion);
    void ToEntity(VariacionPeriodoITDto dto, IncidenciaTrabajador variacion);
}
