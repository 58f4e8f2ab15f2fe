/*
 * Worker card: one numbered set of contract, identification, IRPF, payment and salary concept data
 * belonging to a Trabajador, together with its extra pays, incidences and monthly variations. The
 * nested data objects are plain references that may be null, while every collection starts as an
 * empty list. LaboralService finds a card by company, worker and number and then edits these
 * collections in place.
 */
using System;
using System.Collections.Generic;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Irpf;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.PagasExtra;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public class Ficha : Entity
{
    public int Numero { get; set; }
    public Trabajador Trabajador { get; set; }
    public DatosContrato DatosContrato { get; set; }
    public DatosIdentificacion DatosIdentificacion { get; set; }
    /// <summary>
    /// Nullable, so a card with no reason set is null, which differs from Ninguno, the value 0.
    /// </summary>
    public RazonDuplicacionEnum? RazonDuplicacion { get; set; }
    public TipoCalculoTrabajador TipoCalculoTrabajador { get; set; }
    public DatosParametros DatosParametros { get; set; }
    public ICollection<Departamento> Departamentos { get; set; } = new List<Departamento>();
    public DatosIRPF DatosIRPF { get; set; }
    public DatosConceptosSalarialesTrabajador DatosConceptosSalariales { get; set; }
    public ICollection<PagaExtraTrabajador> PagasExtra { get; set; } = new List<PagaExtraTrabajador>();
    public ICollection<IncidenciaTrabajador> Incidencias { get; set; } = new List<IncidenciaTrabajador>();
    public ICollection<VariacionConceptoSalarial> VariacionesConceptoSalarial { get; set; } = new List<VariacionConceptoSalarial>();
    public ICollection<VariacionDiaHora> VariacionesDiaHora { get; set; } = new List<VariacionDiaHora>();

    // Legacy flat members, computed from the nested data (not stored themselves).
    public int Codigo => Numero;
    /// <summary>
    /// Reads default(DateTime), that is DateTime.MinValue, when DatosContrato is null, while the
    /// other flat members return null in that case.
    /// </summary>
    public DateTime FechaAlta => DatosContrato?.FechaAlta ?? default;
    public DateTime? FechaBaja => DatosContrato?.FechaBaja;
    public DateTime? FechaAntiguedad => DatosContrato?.FechaAntiguedad;
    public Convenio Convenio => DatosIdentificacion?.ConvenioColectivo;
    public string Nombre => Trabajador?.NombreCompleto;
    public string NumSeguridadSocial => Trabajador?.NAF;
}
