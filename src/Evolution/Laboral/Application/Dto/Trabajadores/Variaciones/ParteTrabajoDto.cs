namespace Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;

public class ParteTrabajoDto
{
}
