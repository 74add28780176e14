/*
 * Stand-in for Microsoft.QualityTools.Testing.Fakes: the delegate types the generated stubs and shims
 * declare, and Uncurrify, which turns a delegate written for one shimmed object into the form the shim
 * runtime stores (the object as first argument, ignored).
 */
namespace Microsoft.QualityTools.Testing.Fakes
{
    public static class FakesDelegates
    {
        public delegate void Action();
        public delegate void Action<T1>(T1 arg1);
        public delegate void Action<T1, T2>(T1 arg1, T2 arg2);
        public delegate void Action<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
        public delegate TResult Func<TResult>();
        public delegate TResult Func<T1, TResult>(T1 arg1);
        public delegate TResult Func<T1, T2, TResult>(T1 arg1, T2 arg2);
        public delegate TResult Func<T1, T2, T3, TResult>(T1 arg1, T2 arg2, T3 arg3);
        public delegate void RefAction<T1, T2>(T1 arg1, ref T2 arg2);
        public delegate void RefAction<T1, T2, T3>(T1 arg1, T2 arg2, ref T3 arg3);
    }

    /// <summary>A null delegate stays null, so assigning null to a shim property removes the shim.</summary>
    public static class FakesExtensions
    {
        public static FakesDelegates.Action<T> Uncurrify<T>(this FakesDelegates.Action action)
        {
            if (action == null) return null;
            return me => action();
        }

        public static FakesDelegates.Action<T, T1> Uncurrify<T, T1>(this FakesDelegates.Action<T1> action)
        {
            if (action == null) return null;
            return (me, a1) => action(a1);
        }

        public static FakesDelegates.Action<T, T1, T2> Uncurrify<T, T1, T2>(this FakesDelegates.Action<T1, T2> action)
        {
            if (action == null) return null;
            return (me, a1, a2) => action(a1, a2);
        }

        public static FakesDelegates.Func<T, TResult> Uncurrify<T, TResult>(this FakesDelegates.Func<TResult> func)
        {
            if (func == null) return null;
            return me => func();
        }

        public static FakesDelegates.Func<T, T1, TResult> Uncurrify<T, T1, TResult>(this FakesDelegates.Func<T1, TResult> func)
        {
            if (func == null) return null;
            return (me, a1) => func(a1);
        }

        public static FakesDelegates.Func<T, T1, T2, TResult> Uncurrify<T, T1, T2, TResult>(this FakesDelegates.Func<T1, T2, TResult> func)
        {
            if (func == null) return null;
            return (me, a1, a2) => func(a1, a2);
        }

        public static FakesDelegates.RefAction<T, T1, T2> Uncurrify<T, T1, T2>(this FakesDelegates.RefAction<T1, T2> action)
        {
            if (action == null) return null;
            return (T me, T1 a1, ref T2 a2) => action(a1, ref a2);
        }
    }
}

namespace Microsoft.QualityTools.Testing.Fakes.Instances
{
    // Five of the Parser.Fakes files import this namespace and use nothing from it; a namespace exists in an
    // assembly only through a type, so this one holds an empty internal marker.
    internal static class NamespaceMarker
    {
    }
}
