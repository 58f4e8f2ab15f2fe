/*
 * A contribution account code with a year; AltaEmpresa stamps the current year.
 */
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Tablas;

public class CCC : Entity
{
    public string Codigo { get; set; }
    public int Anyo { get; set; }
}
