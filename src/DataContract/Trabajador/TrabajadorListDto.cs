/*
 * Serialized worker summary with the code, the names, NifCif, birth date, NAF and social security
 * number, the nationality, the Empresa with its centres, the alta, baja and antiguedad dates, and
 * several card references. Ficha, FichaTrabajador and FichaActual are three separate FichaListDto
 * members, next to the FichasTrabajador list. Nothing here links them, so each is filled or left
 * null by whatever code builds the object.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using System;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

[DataContract]
public class TrabajadorListDto : BaseListDto
{
    public TrabajadorListDto()
    {
    }

    [DataMember]
    public string CodigoTrabajador { get; set; }

    [DataMember]
    public string Nombre { get; set; }

    [DataMember]
    public string Apellido { get; set; }

    [DataMember]
    public string SegundoApellido { get; set; }

    [DataMember]
    public string NifCif { get; set; }

    [DataMember]
    public DateTime? FechaNacimiento { get; set; }

    [DataMember]
    public string NAF { get; set; }

    [DataMember]
    public PaisListDto Nacionalidad { get; set; }

    [DataMember]
    public EmpresaLaboralListDto Empresa { get; set; }

    [DataMember]
    public FichaListDto Ficha { get; set; }

    [DataMember]
    public string NumSeguridadSocial { get; set; }

    /// <summary>
    /// These worker-level dates sit beside the same dates on each FichaListDto, and this class does
    /// not derive one from the other.
    /// </summary>
    [DataMember]
    public DateTime? FechaAlta { get; set; }

    [DataMember]
    public DateTime? FechaBaja { get; set; }

    [DataMember]
    public DateTime? FechaAntiguedad { get; set; }

    [DataMember]
    public IList<FichaListDto> FichasTrabajador { get; set; }

    [DataMember]
    public FichaListDto FichaTrabajador { get; set; }

    [DataMember]
    public FichaListDto FichaActual { get; set; }
}
