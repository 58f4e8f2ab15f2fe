namespace Ralrolio.Evolution.Laboral.Application.Dto.Tablas;

public class PeriodosIntroduccionDatosDto
{
}
