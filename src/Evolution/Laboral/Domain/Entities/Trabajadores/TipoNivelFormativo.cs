namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public enum TipoNivelFormativo
{
    SinEstudios,
    EstudiosPrimarios,
    EducacionSecundariaObligatoria,
    Bachillerato,
    FormacionProfesionalGradoMedio,
    FormacionProfesionalGradoSuperior,
    Universitarios
}
