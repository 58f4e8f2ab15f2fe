/*
 * List row describing a Jornada as an Id plus thirteen independent boolean flags. Any combination
 * can be carried, such as Completa together with Parcial, and every flag defaults to false.
 */
namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores;

public class JornadaListDto
{
    public int Id { get; set; }
    public bool Abiertas { get; set; }
    public bool ADistancia { get; set; }
    public bool Completa { get; set; }
    public bool DistribucionIrregular { get; set; }
    public bool Fijas { get; set; }
    public bool FijasPrevGeneral { get; set; }
    public bool FijasPrevIrregular { get; set; }
    public bool Parcial { get; set; }
    public bool Reducida { get; set; }
    public bool ReduccionHijoMenor { get; set; }
    public bool ReduccionMayores { get; set; }
    public bool ReduccionPersonas { get; set; }
    public bool Turnos { get; set; }
}
