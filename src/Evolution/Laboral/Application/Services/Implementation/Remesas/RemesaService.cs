using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Remesas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Remesas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Remesas;

public class RemesaService : IRemesaService
{
    private readonly IRepositoryFactory repositoryFactory;

    public RemesaService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    /// <summary>
    /// The card's centre payment account, else the main payment account of the card's work centre.
    /// </summary>
    public CuentaBanco CuentaOrdenante(Ficha ficha)
    {
        return ficha?.DatosParametros?.FormasPago?.CuentaPagoCentro
            ?? ficha?.DatosIdentificacion?.CentroTrabajo?.CuentasBanco.Where(x => x.TipoCuenta == TipoCuentaBanco.Pago).OrderByDescending(x => x.Principal).FirstOrDefault();
    }

    /// <summary>
    /// Fixed amounts are paid first, then what is left is split by the percentages; any rest (rounding,
    /// percentages short of 100) goes to the last account, so the accounts receive the whole net pay.
    /// </summary>
    public IList<KeyValuePair<DatosCCCPago, decimal>> Repartir(decimal liquido, IEnumerable<DatosCCCPago> cuentas)
    {
        List<DatosCCCPago> lista = cuentas.ToList();
        var importes = new decimal[lista.Count];
        decimal resto = liquido;
        for (int i = 0; i < lista.Count; i++)
            if (lista[i].ImporteFijo is decimal fijo)
                resto -= importes[i] = Math.Min(fijo, resto);
        decimal aRepartir = resto;
        for (int i = 0; i < lista.Count; i++)
            if (lista[i].ImporteFijo == null && lista[i].Importe is decimal porcentaje)
                resto -= importes[i] = Math.Min(Math.Round(aRepartir * porcentaje / 100m, 2), resto);
        if (lista.Count > 0)
            importes[lista.Count - 1] += resto;
        return lista.Select((x, i) => new KeyValuePair<DatosCCCPago, decimal>(x, importes[i])).Where(x => x.Value > 0).ToList();
    }

    public Remesa Guardar(Remesa remesa)
    {
        repositoryFactory.Add(remesa);
        return remesa;
    }

    public bool Eliminar(int remesaId)
    {
        Remesa remesa = repositoryFactory.GetAll<Remesa>().FirstOrDefault(x => x.Id == remesaId);
        repositoryFactory.Remove(remesa);
        return remesa != null;
    }
}
