/*
 * A convenio category with an int code and year, and optional start and end dates.
 */
using System;
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

public class Categoria : Entity
{
    public int Codigo { get; set; }
    public string Descripcion { get; set; }
    public int Anyo { get; set; }
    public DateTime? FechaInicio { get; set; }
    public DateTime? FechaFin { get; set; }
}
