/*
 * Stand-in for Microsoft.QualityTools.Testing.Fakes: the shim context.
 * THIS STAND-IN DETOURS NOTHING. The real framework rewrites calls at run time through a profiler;
 * here a shim a test sets is only recorded in the open ShimsContext (ShimRuntime.SetShim*), where a
 * caller can read it back (ShimRuntime.GetShim), and the code under test keeps running its real code.
 * Setting a shim with no context open throws InvalidOperationException, as in the real framework;
 * disposing the context drops every shim recorded in it.
 */
using System;
using System.Collections.Generic;
using Microsoft.QualityTools.Testing.Fakes.Shims;

namespace Microsoft.QualityTools.Testing.Fakes
{
    public sealed class ShimsContext : IDisposable
    {
        internal static readonly object Sync = new object();
        private static ShimsContext current;

        internal readonly List<ShimEntry> Shims = new List<ShimEntry>();

        private ShimsContext()
        {
        }

        /// <summary>Opens the one process-wide context; dispose it to drop its shims.</summary>
        public static IDisposable Create()
        {
            lock (Sync)
            {
                if (current != null)
                    throw new InvalidOperationException("A ShimsContext is already open; dispose it before creating another.");
                current = new ShimsContext();
                return current;
            }
        }

        /// <summary>The open context; throws when none is open. Call under Sync.</summary>
        internal static ShimsContext Required()
        {
            if (current == null)
                throw new InvalidOperationException("A ShimsContext must be open to set shims: wrap the test in using (ShimsContext.Create()).");
            return current;
        }

        /// <summary>The open context or null. Call under Sync.</summary>
        internal static ShimsContext Open
        {
            get { return current; }
        }

        public void Dispose()
        {
            lock (Sync)
            {
                Shims.Clear();
                if (current == this)
                    current = null;
            }
        }
    }
}
