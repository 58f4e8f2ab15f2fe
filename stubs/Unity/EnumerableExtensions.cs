// Shim that replaces the Unity 4 helper ObjectBuilder2 EnumerableExtensions.ForEach, which Unity 5 no longer ships.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2;

public static class EnumerableExtensions
{
    public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
    {
        foreach (TItem item in sequence)
            action(item);
    }
}
