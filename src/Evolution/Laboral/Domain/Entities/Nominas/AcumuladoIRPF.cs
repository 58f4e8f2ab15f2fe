using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;

/// <summary>
/// Earnings and IRPF retentions of a worker in a year that were paid before this program
/// calculated its payslips (imported from the transfer template).
/// </summary>
public class AcumuladoIRPF : Entity
{
    public Trabajador Trabajador { get; set; }
    public int Ejercicio { get; set; }
    public decimal Percepciones { get; set; }
    public decimal Retenciones { get; set; }
}
