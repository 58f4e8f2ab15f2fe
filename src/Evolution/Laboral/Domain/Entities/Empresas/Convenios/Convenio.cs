/*
 * A convenio with its categories, salary concepts, extra payments and ConvenioSeguridadSocial. Its
 * collections start empty, and every date as well as DiasTrabajables is nullable.
 */
using System;
using System.Collections.Generic;
using Ralrolio.Core.Domain;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;

public class Convenio : Entity
{
    public string Codigo { get; set; }
    public string Descripcion { get; set; }
    /// <summary>
    /// Anyo is a string here, unlike Categoria's int, so AltaEmpresa's newest-first order on it
    /// compares text.
    /// </summary>
    public string Anyo { get; set; }
    public string AmbitoAplicacion { get; set; }
    public string Boletin { get; set; }
    public ICollection<Categoria> Categorias { get; set; } = new List<Categoria>();
    public ConvenioSeguridadSocial ConvenioSeguridadSocial { get; set; }
    public ICollection<ConceptoSalarial> ConceptosSalariales { get; set; } = new List<ConceptoSalarial>();
    public DateTime? FechaAplicacion { get; set; }
    public DateTime? FechaCaducidad { get; set; }
    public DateTime? FechaEntradaVigor { get; set; }
    public DateTime? FechaPublicacion { get; set; }
    public DateTime? FechaRevision { get; set; }
    public ICollection<PagaExtra> PagasExtra { get; set; } = new List<PagaExtra>();
    public int? DiasTrabajables { get; set; }
}
