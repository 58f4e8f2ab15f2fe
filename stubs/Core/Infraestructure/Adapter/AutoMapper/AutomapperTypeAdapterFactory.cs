// Stand-in for the maker's shared framework (Ralrolio.Core): type adapter factory over AutoMapper.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using global::AutoMapper;

namespace Ralrolio.Core.Infraestructure.Adapter.AutoMapper;

public class AutomapperTypeAdapterFactory : ITypeAdapterFactory
{
    private readonly IMapper mapper;

    // One configuration made of every concrete Profile found in the loaded assemblies.
    public AutomapperTypeAdapterFactory()
    {
        Assembly autoMapperAssembly = typeof(Profile).Assembly;
        List<Type> profileTypes = AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic && a != autoMapperAssembly)
            .SelectMany(GetLoadableTypes)
            .Where(t => typeof(Profile).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters
                        && t.GetConstructor(Type.EmptyTypes) != null)
            .ToList();

        var configuration = new MapperConfiguration(cfg =>
        {
            foreach (Type profileType in profileTypes)
                cfg.AddProfile(profileType);
        });
        mapper = configuration.CreateMapper();
    }

    public ITypeAdapter Create()
    {
        return new AutomapperTypeAdapter(mapper);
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
