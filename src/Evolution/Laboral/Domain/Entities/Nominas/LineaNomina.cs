using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;

/// <summary>
/// One earning of a payslip: a salary concept with its units, price and amount.
/// </summary>
public class LineaNomina : Entity
{
    public int CodigoConcepto { get; set; }
    public string Descripcion { get; set; }
    public decimal? Unidades { get; set; }
    public decimal? Precio { get; set; }
    public decimal Importe { get; set; }
}
