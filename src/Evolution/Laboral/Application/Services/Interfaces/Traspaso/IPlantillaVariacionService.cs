using System;
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Traspaso;

/// <summary>
/// The variation templates: which there are, their columns and the cards they list.
/// </summary>
public interface IPlantillaVariacionService
{
    IList<PlantillaVariacionMasiva> ObtenerPlantillas();

    /// <summary>
    /// The template with that code; an unknown code is an error.
    /// </summary>
    PlantillaVariacionMasiva ObtenerPlantilla(string codigo);

    /// <summary>
    /// The columns of the template: Periodo, company, worker, card and name, then those of its type.
    /// </summary>
    string[] Cabecera(PlantillaVariacionMasiva plantilla);

    /// <summary>
    /// For each worker of the company with a card in force some day of the month of the period,
    /// the last such card.
    /// </summary>
    IList<Ficha> ObtenerFichasEnVigor(EmpresaLaboral empresa, DateTime periodo);
}
