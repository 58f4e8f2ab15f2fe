// Stand-in for the maker's shared framework (Ralrolio.Core): AutoMapper profile base whose maps are made in Configure().
namespace Ralrolio.Core.Infraestructure.Adapter.AutoMapper;

public abstract class EntityProfile : global::AutoMapper.Profile
{
    protected EntityProfile()
    {
        Configure();
    }

    protected abstract void Configure();
}
