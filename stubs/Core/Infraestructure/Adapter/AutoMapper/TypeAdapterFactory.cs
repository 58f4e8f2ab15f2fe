// Stand-in for the maker's shared framework (Ralrolio.Core): access to the current type adapter factory.
using System;

namespace Ralrolio.Core.Infraestructure.Adapter.AutoMapper;

public static class TypeAdapterFactory
{
    private static ITypeAdapterFactory current;

    public static void SetCurrent(ITypeAdapterFactory factory)
    {
        current = factory;
    }

    public static ITypeAdapter CreateAdapter()
    {
        ITypeAdapterFactory factory = current;
        if (factory == null)
            throw new InvalidOperationException("TypeAdapterFactory.SetCurrent has not been called.");
        return factory.Create();
    }
}
