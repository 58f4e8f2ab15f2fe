/*
 * Contract for remittances: the CuentaOrdenante of a ficha and the split of liquido across
 * DatosCCCPago accounts as account and amount pairs. It also saves a Remesa and deletes one by id,
 * returning a bool.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Laboral.Domain.Entities.Remesas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Remesas;

public interface IRemesaService
{
    CuentaBanco CuentaOrdenante(Ficha ficha);
    IList<KeyValuePair<DatosCCCPago, decimal>> Repartir(decimal liquido, IEnumerable<DatosCCCPago> cuentas);
    Remesa Guardar(Remesa remesa);
    bool Eliminar(int remesaId);
}
