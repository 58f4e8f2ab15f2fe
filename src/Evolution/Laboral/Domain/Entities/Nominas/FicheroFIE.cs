using System;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;

/// <summary>
/// The FIE file (contribution bases per worker) generated for a company and month, kept as generated.
/// </summary>
public class FicheroFIE : Entity
{
    public EmpresaLaboral Empresa { get; set; }
    public DateTime Periodo { get; set; }
    public DateTime Fecha { get; set; }
    public byte[] Data { get; set; }
}
