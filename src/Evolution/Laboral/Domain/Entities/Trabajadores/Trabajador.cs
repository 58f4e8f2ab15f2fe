/*
 * Models a worker's stored identity data and records (Ficha), plus read-only members derived from
 * them. The date and sex members all read from the Ficha with the highest Numero, so they follow
 * whatever Fichas holds when read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public class Trabajador : Entity
{
    public string CodigoTrabajador { get; set; }
    public string Nombre { get; set; }
    public string Apellido { get; set; }
    public string SegundoApellido { get; set; }
    public string NifCif { get; set; }
    public DateTime? FechaNacimiento { get; set; }
    public string NAF { get; set; }
    public Pais Nacionalidad { get; set; }
    public ICollection<Ficha> Fichas { get; set; } = new List<Ficha>();
    public EmpresaLaboral Empresa { get; set; }

    // Legacy flat members, computed from the stored data (not stored themselves).
    public string NombreCompleto
    {
        get
        {
            // Blank surnames are dropped and the rest trimmed and joined; e.g. Apellido " Ruiz ",
            // SegundoApellido null, Nombre "Ana" gives apellidos "Ruiz" and the result "Ruiz,
            // Ana".
            var apellidos = string.Join(" ", new[] { Apellido, SegundoApellido }.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
            var nombre = Nombre?.Trim() ?? string.Empty;
            if (apellidos.Length == 0) return nombre;
            return nombre.Length == 0 ? apellidos : apellidos + ", " + nombre;
        }
    }

    public string NumSeguridadSocial => NAF;
    public DateTime? FechaAlta => UltimaFicha?.FechaAlta;
    public DateTime? FechaBaja => UltimaFicha?.FechaBaja;
    public DateTime? FechaAntiguedad => UltimaFicha?.FechaAntiguedad;
    public TipoSexo Sexo => UltimaFicha?.DatosIdentificacion?.Sexo ?? default;

    /// <summary>
    /// Recomputed by sorting on every access; null when Fichas is null or empty, which makes the
    /// dates null and Sexo its default value.
    /// </summary>
    private Ficha UltimaFicha => Fichas?.OrderByDescending(f => f.Numero).FirstOrDefault();
}
