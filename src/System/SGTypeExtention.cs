/*
 * Provides reflection helpers over Type. They find loaded types assignable to a given type, list a
 * type's bases and interfaces under a root in SGOrderAttribute order, test inheritance from a
 * generic type definition, and fetch one custom attribute. The enumerating methods use yield, so
 * assemblies are scanned only as results are consumed.
 */
using RENNOTIA;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace System
{
    public static class SGTypeExtention
    {
        /// <summary>
        /// Yields every type in every loaded assembly that can be assigned to instance, including
        /// instance itself, interfaces and abstract types.
        /// </summary>
        public static IEnumerable<Type> EnumerateAssinable(this Type instance)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var type in assembly.GetTypes())
                {
                    if (instance.IsAssignableFrom(type))
                    {
                        yield return type;
                    }
                }
            }
        }

        public static IEnumerable<Type> EnumerateAssinableClasses(this Type instance)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var type in assembly.GetTypes())
                {
                    // Interfaces are neither classes nor value types, so this check drops them
                    // while keeping abstract classes.
                    if (type.IsValueType || type.IsClass)
                    {
                        if (instance.IsAssignableFrom(type))
                        {
                            yield return type;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers instance and each base still assignable to root, then each interface of instance
        /// assignable to root. Each type is tagged with its SGOrderAttribute order, or 0 when the
        /// attribute is absent, and all are yielded after List.Sort using the container's
        /// comparison. For a non-class instance, only interfaces are gathered.
        /// </summary>
        public static IEnumerable<Type> EnumerateOrderedImplementations(this Type instance, Type root)
        {
            var order = 0;
            var orderedTypes = new List<SGOrderedContainer<int, Type>>();

            if (instance.IsClass)
            {
                // Past object, BaseType is null and IsAssignableFrom(null) is false, so the walk
                // always ends.
                for (var type = instance; root.IsAssignableFrom(type); type = type.BaseType)
                {
                    order = 0;
                    // Passing false reads only attributes declared on this type, so a base class's
                    // order does not carry over to its subclasses.
                    var attribute = type.GetCustomAttribute<SGOrderAttribute>(false);

                    if (attribute != null)
                    {
                        order = attribute.Order;
                    }

                    orderedTypes.Add(new SGOrderedContainer<int, Type>(order, type));
                }
            }

            foreach (var t in instance.FindInterfaces((typeObj, criteriaObj) => { return root.IsAssignableFrom(typeObj); }, null))
            {
                order = 0;
                var attribute = t.GetCustomAttribute<SGOrderAttribute>(false);

                if (attribute != null)
                {
                    order = attribute.Order;
                }
                
                orderedTypes.Add(new SGOrderedContainer<int, Type>(order, t));
            }

            orderedTypes.Sort();

            foreach (var container in orderedTypes)
            {
                yield return container.Value;
            }
        }

        /// <summary>
        /// Checks instance and its base classes, but not interfaces, against the generic
        /// definition; e.g. a class deriving from List&lt;int&gt; matches typeof(List&lt;&gt;).
        /// </summary>
        public static bool ExtendsGeneric(this Type instance, Type type)
        {
            for (var t = instance; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == type)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first attribute of type T, also searching inherited ones when enhrit is
        /// true, or null if there are none.
        /// </summary>
        public static T GetFirstCustomAttribute<T>(this Type instance, bool enhrit) where T : Attribute
        {
            var attributes = instance.GetCustomAttributes(typeof(T), enhrit);

            foreach (T attribute in attributes)
            {
                return attribute;
            }

            return null;
        }
    }
}
