/*
 * Serialized PlantillaVariacion row with Codigo, Nombre, Tipo and a TipoConceptoSalarialEnum from
 * the domain. It then holds flat worker and card data and payment details, all as scalars or ids
 * rather than nested contracts.
 */
using System;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class PlantillaVariacionListDto : BaseListDto
{
    public PlantillaVariacionListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public string Nombre { get; set; }

    [DataMember]
    public string Tipo { get; set; }

    [DataMember]
    public TipoConceptoSalarialEnum TipoConcepto { get; set; }

    /// <summary>
    /// CentroId, FichaTrabajadorId and TrabajadorId point to other records by plain int, and each
    /// is 0 when unset.
    /// </summary>
    [DataMember]
    public int CentroId { get; set; }

    [DataMember]
    public int FichaTrabajadorId { get; set; }

    [DataMember]
    public int TrabajadorId { get; set; }

    [DataMember]
    public string ApellidoNombreTrabajador { get; set; }

    [DataMember]
    public string CodigoConvenio { get; set; }

    /// <summary>
    /// These nullable members arrive as null when they are unknown. GrupoCotizacion, NumeroPago and
    /// PaginaRNT are non-nullable, so a missing value shows up as 0 and can't be told apart from a
    /// real 0.
    /// </summary>
    [DataMember]
    public DateTime? FechaBajaFicha { get; set; }

    [DataMember]
    public int? CodigoCategoria { get; set; }

    [DataMember]
    public string CodigoCNO { get; set; }

    [DataMember]
    public int? TipoContrato { get; set; }

    [DataMember]
    public int GrupoCotizacion { get; set; }

    [DataMember]
    public DateTime? FechaPago { get; set; }

    [DataMember]
    public int NumeroPago { get; set; }

    [DataMember]
    public decimal? ComplementoSalarial { get; set; }

    [DataMember]
    public string CCCPagoCodigo { get; set; }

    [DataMember]
    public decimal? PorcentajeIT { get; set; }

    [DataMember]
    public int? PaginaRLC { get; set; }

    [DataMember]
    public int PaginaRNT { get; set; }
}
