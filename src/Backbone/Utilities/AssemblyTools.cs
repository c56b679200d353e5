using System.Reflection;

namespace Backbone.Utilities
{
    /// <summary>
    /// Product name and version of the app assembly, for logs.
    /// </summary>
    public static class AssemblyTools
    {
        public static string ProductName { get { return typeof(AssemblyTools).Assembly.GetName().Name; } }

        public static string AssemblyVersion { get { return typeof(AssemblyTools).Assembly.GetName().Version.ToString(); } }
    }
}
