// Stand-in for the maker's shared framework (Ralrolio.Core): type adapter over AutoMapper.
using global::AutoMapper;

namespace Ralrolio.Core.Infraestructure.Adapter.AutoMapper;

public class AutomapperTypeAdapter : ITypeAdapter
{
    private readonly IMapper mapper;

    public AutomapperTypeAdapter(IMapper mapper)
    {
        this.mapper = mapper;
    }

    public TTarget Adapt<TTarget>(object source)
    {
        if (source == null)
            return default;
        return mapper.Map<TTarget>(source);
    }
}
