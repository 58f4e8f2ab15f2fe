/*
 * ConvenioSeguridadSocial entry: a string code with its description.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

public class ConvenioSeguridadSocial : Entity
{
    public string Codigo { get; set; }
    public string Descripcion { get; set; }
}
