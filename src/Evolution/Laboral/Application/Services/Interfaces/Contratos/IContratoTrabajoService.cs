/*
 * Contract for turning a Ficha, a TipoComunicacionContratoEnum and the
 * indicadorIncorporacionActividad flag into a ComunicacionContrato.
 */
using Ficheros.Contratos;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Enums.Contratos;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Contratos;

public interface IContratoTrabajoService
{
    ComunicacionContrato ObtenerComunicacionContrato(Ficha ficha, TipoComunicacionContratoEnum tipoComunicacion, bool indicadorIncorporacionActividad);
}
