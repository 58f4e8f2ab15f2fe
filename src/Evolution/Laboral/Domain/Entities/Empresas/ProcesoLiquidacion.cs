/*
 * A liquidation run of one EmpresaLaboral: a day count, optional base and effect dates, a
 * language, a provisional flag and a type string.
 */
using System;
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

public class ProcesoLiquidacion : Entity
{
    public int Dias { get; set; }
    public DateTime? FechaBase { get; set; }
    public DateTime? FechaEfecto { get; set; }
    public string Idioma { get; set; }
    public bool Provisional { get; set; }
    public string Tipo { get; set; }
    public EmpresaLaboral EmpresaLaboral { get; set; }
}
