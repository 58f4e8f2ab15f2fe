/*
 * Serialized document payload that does not derive from BaseListDto and so has no Id. It carries
 * the raw bytes in Data with their Extension, Error and Warning texts, the worker and company it
 * belongs to by code and NifCif, free Informacion and a TipoDocumentoEnum.
 */
using System;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class DocumentoDto
{
    public DocumentoDto()
    {

    }

    [DataMember]
    public byte[] Data { get; set; }

    [DataMember]
    public string Error { get; set; }

    [DataMember]
    public string Warning { get; set; }

    [DataMember]
    public string Extension { get; set; }

    [DataMember]
    public string CodigoTrabajador { get; set; }

    [DataMember]
    public string NifCifTrabajador { get; set; }

    [DataMember]
    public string CodigoEmpresa { get; set; }

    [DataMember]
    public string NifCifEmpresa { get; set; }

    /// <summary>
    /// Periodo is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than null.
    /// </summary>
    [DataMember]
    public DateTime Periodo { get; set; }

    [DataMember]
    public string Informacion { get; set; }

    [DataMember]
    public TipoDocumentoEnum TipoDocumento { get; set; }
}
