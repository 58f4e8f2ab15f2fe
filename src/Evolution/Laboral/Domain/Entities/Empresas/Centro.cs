/*
 * A company centre with its convenio, calendar, address, bank accounts, departments and CCC
 * accounts. Every collection starts as an empty list, so AltaEmpresa can add a CCC without
 * creating the list first.
 */
using System.Collections.Generic;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Tablas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

public class Centro : Entity
{
    public string Codigo { get; set; }
    public string Nombre { get; set; }
    public string Idioma { get; set; }
    public Convenio Convenio { get; set; }
    public Calendario Calendario { get; set; }
    public Domicilio DomicilioSocial { get; set; }
    public ICollection<CuentaBanco> CuentasBanco { get; set; } = new List<CuentaBanco>();
    public ICollection<Departamento> Departamentos { get; set; } = new List<Departamento>();
    public ICollection<CCC> CuentasCotizacion { get; set; } = new List<CCC>();
}
