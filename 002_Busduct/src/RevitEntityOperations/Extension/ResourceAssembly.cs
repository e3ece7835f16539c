/*
 * Supplies the add-in's own assembly and the namespace prefix "DorvaLia.", with which embedded
 * resource names begin.
 */
using System.Reflection;

namespace DorvaLia
{
    public static class ResourceAssembly
    {
        public static Assembly GetAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }

        public static string GetNamespace()
        {
            return typeof(ResourceAssembly).Namespace + ".";
        }
    }
}
