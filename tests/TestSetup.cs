using Xunit;

// The tests share the GL context, the registry and static settings: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    // net48 lacks the attribute; the compiler only needs its name.
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace FieldTerminal.Tests
{
    static class TestSetup
    {
        // The CAN adapter stand-in binds its socket when the first CAN port opens, whichever test
        // opens it: the bus's ports are set before any test runs.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void SetBusPorts()
        {
            CanPeer.Bus.Drain();
        }
    }
}
