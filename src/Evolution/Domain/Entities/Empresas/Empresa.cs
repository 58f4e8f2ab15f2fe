using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Domain.Entities.Empresas;

public class Empresa : Entity
{
    public string Codigo { get; set; }
    public string NombreEmpresa { get; set; }
    public string NifCif { get; set; }
}
