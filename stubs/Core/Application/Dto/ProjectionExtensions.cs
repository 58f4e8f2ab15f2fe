// Stand-in for the maker's shared framework (Ralrolio.Core): projection of entities to DTOs through the type adapter.
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Domain;
using Ralrolio.Core.Infraestructure.Adapter.AutoMapper;

namespace Ralrolio.Core.Application.Dto;

public static class ProjectionExtensions
{
    public static TProjection ProjectedAs<TProjection>(this Entity item)
    {
        if (item == null)
            return default;
        return TypeAdapterFactory.CreateAdapter().Adapt<TProjection>(item);
    }

    public static List<TProjection> ProjectedAsCollection<TSource, TProjection>(this IEnumerable<TSource> items)
    {
        if (items == null)
            return new List<TProjection>();
        ITypeAdapter adapter = TypeAdapterFactory.CreateAdapter();
        return items.Select(item => adapter.Adapt<TProjection>(item)).ToList();
    }
}
