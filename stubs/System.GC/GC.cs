// Stand-in for the members of System.GC that 009 calls, compiled into ArchivingIntegrationDll
// (this source type shadows the framework's System.GC there: warning CS0436). Mono 6.8 does not
// implement GC.WaitForFullGCComplete (NotImplementedException); on .NET, with no full-collection
// notification registered, it answers NotApplicable at once, and so does this. Collect and
// MaxGeneration hand on to the runtime's collector.
using System.Reflection;

namespace System
{
    internal static class GC
    {
        private static readonly Type Runtime = typeof(object).Assembly.GetType("System.GC");

        public static int MaxGeneration
        {
            get { return (int)Runtime.GetProperty("MaxGeneration").GetValue(null); }
        }

        public static void Collect()
        {
            Runtime.GetMethod("Collect", Type.EmptyTypes).Invoke(null, null);
        }

        public static void Collect(int generation)
        {
            Runtime.GetMethod("Collect", new[] { typeof(int) }).Invoke(null, new object[] { generation });
        }

        public static GCNotificationStatus WaitForFullGCComplete()
        {
            return GCNotificationStatus.NotApplicable;
        }
    }
}
