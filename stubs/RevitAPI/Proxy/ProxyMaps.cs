// Stand-in for Revit (not Revit's code): the proxy type map, the runtime creators and the wrapper-creator hooks that Module1 calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Autodesk.Revit
{
    public delegate object PublicAPICreator(object proxy);

    public static class PublicAPITypeMap
    {
        static readonly Dictionary<Type, Type> publicByProxy = new Dictionary<Type, Type>();

        public static void registerPublicTypeMap(Type publicType, Type proxyType)
        {
            lock (publicByProxy) publicByProxy[proxyType] = publicType;
        }

        internal static Type getPublicType(Type proxyType)
        {
            lock (publicByProxy)
                for (Type t = proxyType; t != null; t = t.BaseType)
                    if (publicByProxy.TryGetValue(t, out Type publicType)) return publicType;
            return null;
        }
    }

    public static class PublicAPIRuntimeMap
    {
        public static PublicAPICreator getPublicAPICreator(object proxy)
        {
            if (proxy == null) return null;
            Type proxyType = proxy.GetType();
            Type publicType = PublicAPITypeMap.getPublicType(proxyType);
            if (publicType == null) return null;
            ConstructorInfo ctor = publicType
                .GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsAssignableFrom(proxyType))
                .OrderByDescending(c => Depth(c.GetParameters()[0].ParameterType))
                .FirstOrDefault();
            if (ctor == null) return null;
            return p => ctor.Invoke(new[] { p });
        }

        static int Depth(Type t)
        {
            int depth = 0;
            for (; t != null; t = t.BaseType) depth++;
            return depth;
        }
    }

    public static class MapOfManagedWrapperCreators
    {
        static readonly Dictionary<Type, Func<object, object>> creators = new Dictionary<Type, Func<object, object>>();

        public static object createManagedWrapper(object managedObject, Type interfaceType)
        {
            Func<object, object> creator;
            lock (creators)
                if (managedObject == null || !creators.TryGetValue(interfaceType, out creator)) return null;
            return creator(managedObject);
        }
    }
}

namespace Autodesk.Revit.Proxy
{
    public struct IDuctFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreatorConstructor { }
    public struct IExternalResourceUIServerInterfaceWrapperCreatorConstructor { }
    public struct IPipeFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreatorConstructor { }
    public struct ISiteLinkerUIServerInterfaceWrapperCreatorConstructor { }
    public struct ISnappingServerInterfaceWrapperCreatorConstructor { }
}

namespace Autodesk.Revit.Utility
{
    public class IDuctFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreator
    {
        public static int createdCount { get; private set; }
        public static void create() => createdCount++;
    }

    public class IExternalResourceUIServerInterfaceWrapperCreator
    {
        public static int createdCount { get; private set; }
        public static void create() => createdCount++;
    }

    public class IPipeFittingAndAccessoryPressureDropUIServerInterfaceWrapperCreator
    {
        public static int createdCount { get; private set; }
        public static void create() => createdCount++;
    }

    public class ISiteLinkerUIServerInterfaceWrapperCreator
    {
        public static int createdCount { get; private set; }
        public static void create() => createdCount++;
    }

    public class ISnappingServerInterfaceWrapperCreator
    {
        public static int createdCount { get; private set; }
        public static void create() => createdCount++;
    }
}
