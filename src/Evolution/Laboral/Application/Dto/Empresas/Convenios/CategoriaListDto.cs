/*
 * Carries the same six data members as CategoriaDto, under a separate data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;

[DataContract]
public class CategoriaListDto
{
    [DataMember]
    public int Id { get; set; }
    [DataMember]
    public int Codigo { get; set; }
    [DataMember]
    public string Descripcion { get; set; }
    [DataMember]
    public int Anyo { get; set; }
    [DataMember]
    public DateTime? FechaInicio { get; set; }
    [DataMember]
    public DateTime? FechaFin { get; set; }
}
