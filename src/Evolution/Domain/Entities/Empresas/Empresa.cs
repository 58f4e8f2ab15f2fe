/*
 * Company entity with Codigo, NombreEmpresa and NifCif. DomicilioFiscal is itself a Domicilio
 * entity.
 */
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Maestros;

namespace Ralrolio.Evolution.Domain.Entities.Empresas;

public class Empresa : Entity
{
    public string Codigo { get; set; }
    public string NombreEmpresa { get; set; }
    public string NifCif { get; set; }
    public Domicilio DomicilioFiscal { get; set; }
}
