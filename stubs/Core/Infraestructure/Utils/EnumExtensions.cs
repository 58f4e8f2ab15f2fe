// Stand-in for the maker's shared framework (Ralrolio.Core): enum helpers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Ralrolio.Core.Infraestructure.Utils;

public static class EnumExtensions
{
    // Each value is mapped to its Description text, or to its name when it has none.
    public static Dictionary<T, string> GetTranslatedValues<T>(bool ordenado) where T : struct
    {
        Type type = typeof(T);
        if (!type.IsEnum)
            throw new ArgumentException(type.FullName + " is not an enum.");

        IEnumerable<KeyValuePair<T, string>> values = Enum.GetValues(type)
            .Cast<T>()
            .Distinct()
            .Select(value => new KeyValuePair<T, string>(value, GetText(type, value)));

        if (ordenado)
            values = values.OrderBy(x => x.Value, StringComparer.CurrentCulture);

        var result = new Dictionary<T, string>();
        foreach (KeyValuePair<T, string> value in values)
            result.Add(value.Key, value.Value);
        return result;
    }

    private static string GetText(Type type, object value)
    {
        string name = Enum.GetName(type, value);
        DescriptionAttribute description = type.GetField(name)?.GetCustomAttribute<DescriptionAttribute>();
        return description?.Description ?? name;
    }
}
