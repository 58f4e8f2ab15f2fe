using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

/// <summary>
/// Identification data: address, sex, work centre, collective agreement, category and occupation
/// code.
/// </summary>
[DataContract]
public class DatosIdentificacionListDto : BaseListDto
{
    public DatosIdentificacionListDto()
    {
        // Sets TipoSexo to Hombre when the object is built with new.
        TipoSexo = TipoSexo.Hombre;
    }

    [DataMember]
    public DomicilioListDto Domicilio { get; set; }

    [DataMember]
    public TipoSexo TipoSexo { get; set; }

    [DataMember]
    public CentroListDto CentroTrabajo { get; set; }

    [DataMember]
    public ConvenioListDto ConvenioColectivo { get; set; }

    [DataMember]
    public CategoriaListDto CategoriaConvenio { get; set; }

    [DataMember]
    public CodigoCNOListDto CodigoCNO { get; set; }

    /// <summary>
    /// Not serialized; the flag exists only on the side that sets it.
    /// </summary>
    public bool CategoriaConvenioChanged { get; set; }
}
