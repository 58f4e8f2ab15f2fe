// Stand-in for the maker's shared framework (Ralrolio.Core): base class of every domain entity.
namespace Ralrolio.Core.Domain;

public abstract class Entity
{
    public int Id { get; set; }
}
