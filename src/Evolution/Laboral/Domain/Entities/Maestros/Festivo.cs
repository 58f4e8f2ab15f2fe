/*
 * A holiday date with its description, pointing back to its Calendario.
 */
using System;
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

public class Festivo : Entity
{
    public DateTime Fecha { get; set; }
    public string Descripcion { get; set; }
    public Calendario Calendario { get; set; }
}
