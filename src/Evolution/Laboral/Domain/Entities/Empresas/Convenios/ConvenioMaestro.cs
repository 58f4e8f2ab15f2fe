/*
 * A Convenio subtype that adds nothing; AltaEmpresa looks up only this kind.
 */
namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

public class ConvenioMaestro : Convenio
{
}
