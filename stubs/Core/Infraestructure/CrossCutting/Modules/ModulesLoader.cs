// Stand-in for the maker's shared framework (Ralrolio.Core): loader of module assemblies.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Ralrolio.Core.Infraestructure.CrossCutting.Modules;

public static class ModulesLoader
{
    // path is relative to the application base directory; an absolute path is used as it is.
    public static void LoadModules(string path)
    {
        string directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path ?? string.Empty);
        if (!Directory.Exists(directory))
            return;

        foreach (string file in Directory.GetFiles(directory, "*.dll"))
        {
            try
            {
                string name = AssemblyName.GetAssemblyName(file).Name;
                bool loaded = AppDomain.CurrentDomain.GetAssemblies()
                    .Any(a => string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
                if (!loaded)
                    Assembly.LoadFrom(file);
            }
            catch (BadImageFormatException)
            {
            }
            catch (FileLoadException)
            {
            }
        }
    }
}
