/*
 * Serialized worker card (Ficha). It holds a number, optional alta, baja and antiguedad dates, the
 * contract and part-time details, a Tarifa, the convenio, category and work centre, a
 * RazonDuplicacionEnum, the nested DatosContrato, and the worker name, social security number and
 * TipoCalculoTrabajador. Contrato and Tarifa also appear inside DatosContrato, and nothing here
 * ties the two copies together.
 */
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Convenio;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using System;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

[DataContract]
public class FichaListDto : BaseListDto
{
    public FichaListDto()
    {
    }

    [DataMember]
    public int Numero { get; set; }

    /// <summary>
    /// All three card dates are nullable, unlike DatosContratoListDto.FechaAlta, which always has a
    /// value.
    /// </summary>
    [DataMember]
    public DateTime? FechaAlta { get; set; }

    [DataMember]
    public DateTime? FechaBaja { get; set; }

    [DataMember]
    public DateTime? FechaAntiguedad { get; set; }

    [DataMember]
    public ContratoListDto Contrato { get; set; }

    /// <summary>
    /// ContratoTiempoParcial and CoeficienteTiempoParcial are set independently. The coefficient
    /// can be null whatever the flag says.
    /// </summary>
    [DataMember]
    public bool ContratoTiempoParcial { get; set; }

    [DataMember]
    public decimal? CoeficienteTiempoParcial { get; set; }

    [DataMember]
    public int? Tarifa { get; set; }

    [DataMember]
    public ConvenioListDto Convenio { get; set; }

    [DataMember]
    public CategoriaListDto Categoria { get; set; }

    [DataMember]
    public CentroListDto CentroTrabajo { get; set; }

    [DataMember]
    public RazonDuplicacionEnum RazonDuplicacion { get; set; }

    /// <summary>
    /// The card's contract data (hours and day types of the working week).
    /// </summary>
    [DataMember]
    public DatosContratoListDto DatosContrato { get; set; }

    [DataMember]
    public string Nombre { get; set; }

    [DataMember]
    public string NumSeguridadSocial { get; set; }

    [DataMember]
    public TipoCalculoTrabajador TipoCalculoTrabajador { get; set; }
}
