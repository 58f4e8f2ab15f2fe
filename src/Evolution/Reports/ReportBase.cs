/*
 * Declares an abstract class with no members; it cannot be instantiated directly.
 */
namespace Ralrolio.Evolution.Reports;

public abstract class ReportBase
{
}
