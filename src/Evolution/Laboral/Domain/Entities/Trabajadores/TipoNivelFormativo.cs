/*
 * Education levels with display labels in DescriptionAttribute; the implicit values run 0 to 6 in
 * declaration order, so inserting a member shifts every later value.
 */
using System.ComponentModel;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public enum TipoNivelFormativo
{
    [Description("Sin estudios")]
    SinEstudios,
    [Description("Estudios primarios")]
    EstudiosPrimarios,
    [Description("Educación secundaria obligatoria")]
    EducacionSecundariaObligatoria,
    [Description("Bachillerato")]
    Bachillerato,
    [Description("Formación profesional de grado medio")]
    FormacionProfesionalGradoMedio,
    [Description("Formación profesional de grado superior")]
    FormacionProfesionalGradoSuperior,
    [Description("Estudios universitarios")]
    Universitarios
}
