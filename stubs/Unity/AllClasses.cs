// Shim that replaces the Unity 4 helper AllClasses.FromLoadedAssemblies(), which Unity 5 no longer ships.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.Unity;

public static class AllClasses
{
    /// <summary>
    /// Skips assemblies by name, third-party ones included; Unity's helper skips only system and
    /// Unity assemblies, each chosen by a flag.
    /// </summary>
    private static readonly string[] SkippedPrefixes = { "System", "Microsoft", "Mono", "Unity", "Newtonsoft", "xunit" };
    private static readonly string[] SkippedNames = { "mscorlib", "AutoMapper", "log4net" };

    // Non-abstract classes of the loaded, non-dynamic, non-framework assemblies.
    public static IEnumerable<Type> FromLoadedAssemblies()
    {
        return AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic && !IsSkipped(a.GetName().Name))
            .SelectMany(GetLoadableTypes)
            .Where(t => t.IsClass && !t.IsAbstract)
            .ToList();
    }

    private static bool IsSkipped(string name)
    {
        return SkippedNames.Any(n => string.Equals(name, n, StringComparison.OrdinalIgnoreCase))
            || SkippedPrefixes.Any(p => name.StartsWith(p, StringComparison.OrdinalIgnoreCase));
    }

    private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException ex)
        {
            return ex.Types.Where(t => t != null);
        }
    }
}
