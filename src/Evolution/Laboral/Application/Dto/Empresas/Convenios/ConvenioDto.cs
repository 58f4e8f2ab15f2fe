/*
 * Plain DTO with Id, Codigo and Anyo. It converts implicitly to the WCF ConvenioListDto by copying
 * those three fields, and a null source gives null.
 */
namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;

public class ConvenioDto
{
    public int Id { get; set; }
    public string Codigo { get; set; }
    public string Anyo { get; set; }

    public static implicit operator WCF.DataContract.Convenio.ConvenioListDto(ConvenioDto convenio)
    {
        if (convenio == null)
            return null;

        return new WCF.DataContract.Convenio.ConvenioListDto { Id = convenio.Id, Codigo = convenio.Codigo, Anyo = convenio.Anyo };
    }
}
