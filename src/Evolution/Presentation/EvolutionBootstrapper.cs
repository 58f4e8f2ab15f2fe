/*
 * Declares an empty, non-abstract class with no members, state or behaviour.
 */
namespace Ralrolio.Evolution.Presentation;

public class EvolutionBootstrapper
{
}
