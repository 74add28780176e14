/*
 * Lets a test swap LoggerParser's static members (the Log getter, InitLogger and the static
 * constructor) for delegates it supplies, and choose how members without a shim behave. Each
 * setter registers its delegate with the shim runtime by member name, return type and an empty
 * parameter array, so only the parameterless form is matched.
 */
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes.Shims;
namespace InfoPortalEX2.Fakes
{
    [ShimClassAttribute(typeof(global::InfoPortalEX2.LoggerParser))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Оболочка совместимости для LoggerParser")]
    public sealed class ShimLoggerParser : ShimBase
    {
        /// <summary>
        /// Private, so no instance is ever made and every member is used statically.
        /// </summary>
        private ShimLoggerParser() : base(typeof(global::InfoPortalEX2.LoggerParser))
        {
        }

        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        public static void BehaveAsNotImplemented()
        {
            // Members with no shim then throw NotImplementedException instead of running
            // LoggerParser's own code.
            Behavior = ShimBehaviors.NotImplemented;
        }

        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                // Applies to the whole LoggerParser type, not to a single member.
                ShimBehaviors.AttachToType(typeof(global::InfoPortalEX2.LoggerParser), value);
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::log4net.ILog> LogGet
        {
            [ShimMethodAttribute("get_Log", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(global::InfoPortalEX2.LoggerParser), "get_Log", typeof(global::log4net.ILog), new System.Type[0]);
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action InitLogger
        {
            [ShimMethodAttribute("InitLogger", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(global::InfoPortalEX2.LoggerParser), "InitLogger", typeof(void), new System.Type[0]);
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action StaticConstructor
        {
            [ShimMethodAttribute(".cctor", 40)]
            set
            {
                // Uses the non-public setter because a type initializer is never public.
                ShimRuntime.SetShimNonPublicStatic(value, typeof(global::InfoPortalEX2.LoggerParser), ".cctor", typeof(void), new System.Type[0]);
            }
        }
    }
}
