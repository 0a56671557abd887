// Stand-in for AutoMapper's old API (IMappingEngine, static Mapper.Map): no served AutoMapper version keeps
// it (IMappingEngine left in 5.0, the static Mapper in 9.0). A small working replacement: a map copies every
// public readable source property onto the destination property of the same name and type that has a public
// setter. Called members only (070 EditEntityViewModel clones an entity and copies the clone back).
using System;
using System.Linq;
using System.Reflection;

namespace AutoMapper
{
    public interface IMappingEngine
    {
        /// <summary>Creates a new TDestination and copies source onto it.</summary>
        TDestination Map<TSource, TDestination>(TSource source);
    }

    public static class Mapper
    {
        /// <summary>The engine the static map uses; hand it to classes that take an IMappingEngine.</summary>
        public static IMappingEngine Engine { get; } = new MappingEngine();

        /// <summary>Copies source onto the existing destination and returns it.</summary>
        public static TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
        {
            if (source == null || destination == null) return destination;

            var targets = destination.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                     .Where(p => p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                                     .ToDictionary(p => p.Name);
            foreach (var property in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyInfo target;
                if (property.GetGetMethod() == null || property.GetIndexParameters().Length > 0) continue;
                if (!targets.TryGetValue(property.Name, out target) || !target.PropertyType.IsAssignableFrom(property.PropertyType)) continue;
                target.SetValue(destination, property.GetValue(source, null), null);
            }
            return destination;
        }

        private sealed class MappingEngine : IMappingEngine
        {
            public TDestination Map<TSource, TDestination>(TSource source)
            {
                if (source == null) return default(TDestination);
                var destination = (TDestination)Activator.CreateInstance(typeof(TDestination), true);
                return Mapper.Map(source, destination);
            }
        }
    }
}
