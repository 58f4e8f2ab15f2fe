/*
 * Reads App_Data/Datos.json from the program's base directory only when asked to, and deserialises
 * it with Json.NET into a list of Entity objects. Each listed entity, and every entity it reaches
 * through its properties, is then handed to the repository factory. One visited set is shared by
 * the whole walk, so an object that is reachable along several paths is added once. The nested
 * binder turns an assembly-less "$type" name into an Entity subclass by its simple class name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Ralrolio.Core.Domain;
using Ralrolio.Core.Infraestructure.CrossCutting.Initialization;

namespace Ralrolio.Evolution.Application;

/// <summary>
/// Loads the master data of App_Data/Datos.json into the repository. The file is a list of
/// entities, each named by its class in "$type"; "$id" and "$ref" link one to another.
/// </summary>
public class ApplicationInitializer : IApplicationInitializer
{
    private readonly IRepositoryFactory repositoryFactory;

    public ApplicationInitializer(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public void InitializeApplication(bool cargarDatos)
    {
        // With cargarDatos false nothing is read or added, so the file need not exist.
        if (!cargarDatos)
            return;

        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Datos.json");
        // Auto type names let each element choose its Entity subclass from "$type". ReadAhead lets
        // the metadata properties appear anywhere in an object, not only first. Objects reference
        // handling resolves a "$ref" to the very instance read for that "$id", so a shared
        // Provincia stays one object.
        var settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            MetadataPropertyHandling = MetadataPropertyHandling.ReadAhead,
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            SerializationBinder = new EntityBinder()
        };
        var entities = JsonConvert.DeserializeObject<List<Entity>>(File.ReadAllText(path), settings);

        // The set is shared by every call, so cycles such as a Provincia listing a Poblacion that
        // points back to it end after the first visit, with equality judged by Entity.
        var added = new HashSet<Entity>();
        foreach (Entity entity in entities)
            Add(entity, added);
    }

    /// <summary>
    /// Adds the entity and every entity it reaches through its properties, each once.
    /// </summary>
    private void Add(Entity entity, HashSet<Entity> added)
    {
        // A null value ends the walk, and HashSet.Add returning false means the entity was already
        // visited.
        if (entity == null || !added.Add(entity))
            return;

        repositoryFactory.Add(entity);
        // Only read-write properties are followed. Indexers are left out because GetValue would
        // need index arguments for them.
        foreach (var property in entity.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
        {
            object value = property.GetValue(entity);
            if (value is Entity child)
                Add(child, added);
            else if (value is IEnumerable items && !(value is string))
                foreach (var item in items.OfType<Entity>())
                    Add(item, added);
        }
    }

    private class EntityBinder : DefaultSerializationBinder
    {
        /// <summary>
        /// Built once from every type in ApplicationInitializer's assembly that is Entity or
        /// derives from it, keyed by simple name. Two such types sharing a Name would make
        /// ToDictionary throw.
        /// </summary>
        private static readonly Dictionary<string, Type> EntityTypes = typeof(ApplicationInitializer).Assembly.GetTypes()
            .Where(t => typeof(Entity).IsAssignableFrom(t))
            .ToDictionary(t => t.Name);

        public override Type BindToType(string assemblyName, string typeName)
        {
            // A "$type" with no assembly part, such as "Provincia", maps to that class. Anything
            // else goes to Json.NET's default lookup.
            return assemblyName == null && EntityTypes.TryGetValue(typeName, out Type type) ? type : base.BindToType(assemblyName, typeName);
        }
    }
}
