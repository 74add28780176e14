/*
 * Redirects calls on BeusLogs, the parser's logging component, to delegates that a test supplies,
 * with one setter per block-logging method plus one for the constructor. Each setter hands its
 * delegate to ShimRuntime along with the target type, method name, return type and parameter
 * types, which together identify the method to replace. Instance-level setters bind the detour to
 * the one wrapped object. The AllInstances setters and the constructor setter pass null instead,
 * so their detour covers every BeusLogs. Shims only take effect inside a ShimsContext, so tests
 * must open one before setting any of these properties.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;

namespace Parser.Fakes
{
    /// <summary>
    /// Wraps a single BeusLogs object, held in the base class's Instance, and the per-instance
    /// properties below affect only that object.
    /// </summary>
    [ShimClass(typeof(BeusLogs))]
    [DebuggerDisplay("Оболочка совместимости для BeusLogs")]
    [DebuggerNonUserCode]
    public class ShimBeusLogs : ShimBase<BeusLogs>
    {
        /// <summary>
        /// Every ShimMethod attribute quotes these flags, so the detoured members are looked up as
        /// public instance methods of BeusLogs.
        /// </summary>
        private const BindingFlags PublicInstance = BindingFlags.Instance | BindingFlags.Public;

        public ShimBeusLogs()
        {
        }

        /// <summary>
        /// Wraps an existing object, typically the one handed to the Constructor delegate, so
        /// per-instance detours can be set on each newly built BeusLogs.
        /// </summary>
        public ShimBeusLogs(BeusLogs instance) : base(instance)
        {
        }

        /// <summary>
        /// Members without a detour run their real BeusLogs code, so a test can replace one logging
        /// method and let the rest behave normally.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Members without a detour throw instead of running real code, which makes any logging
        /// call the test did not set up fail loudly.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// The property is write-only, and the behavior is attached to the whole BeusLogs type, so
        /// it applies to every instance and not just the one this shim wraps.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                ShimBehaviors.AttachToType(typeof(BeusLogs), value);
            }
        }

        /// <summary>
        /// Replaces the public parameterless constructor for all instances, since no instance is
        /// passed. The delegate receives the object being built and is the usual place to wrap it
        /// in a new ShimBeusLogs.
        /// </summary>
        public static FakesDelegates.Action<BeusLogs> Constructor
        {
            [ShimMethod(".ctor", PublicInstance)]
            set
            {
                // The empty Type array means only the parameterless constructor is matched.
                ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, ".ctor", typeof(void), new Type[0]);
            }
        }

        #region Properties
        /// <summary>
        /// The test's delegate receives just the Action argument that EnumerationsLogs was called
        /// with. The original body does not run, so that Action is invoked only if the delegate
        /// itself calls it.
        /// </summary>
        public FakesDelegates.Action<Action> EnumerationsLogsAction
        {
            [ShimMethod("EnumerationsLogs", PublicInstance)]
            set
            {
                // Uncurrify turns the one-argument delegate into one taking (BeusLogs, Action)
                // that ignores the receiver, which is the shape ShimRuntime expects. Passing
                // Instance limits the detour to the wrapped object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<BeusLogs, Action>(value), typeof(BeusLogs), Instance, "EnumerationsLogs", typeof(void), new[] { typeof(Action) });
            }
        }

        /// <summary>
        /// Follows the same pattern as EnumerationsLogsAction: a void method with one Action
        /// parameter, detoured for the wrapped object only.
        /// </summary>
        public FakesDelegates.Action<Action> FastTrendBlockLogsAction
        {
            [ShimMethod("FastTrendBlockLogs", PublicInstance)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<BeusLogs, Action>(value), typeof(BeusLogs), Instance, "FastTrendBlockLogs", typeof(void), new[] { typeof(Action) });
            }
        }

        public FakesDelegates.Action<Action> LaunchesBlockLogsAction
        {
            [ShimMethod("LaunchesBlockLogs", PublicInstance)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<BeusLogs, Action>(value), typeof(BeusLogs), Instance, "LaunchesBlockLogs", typeof(void), new[] { typeof(Action) });
            }
        }

        /// <summary>
        /// A test that only needs to observe measurement logging can record the call here and then
        /// invoke the received Action to keep the original work happening.
        /// </summary>
        public FakesDelegates.Action<Action> MeasureBlockLogsAction
        {
            [ShimMethod("MeasureBlockLogs", PublicInstance)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<BeusLogs, Action>(value), typeof(BeusLogs), Instance, "MeasureBlockLogs", typeof(void), new[] { typeof(Action) });
            }
        }

        public FakesDelegates.Action<Action> MixedBlockLogsAction
        {
            [ShimMethod("MixedBlockLogs", PublicInstance)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<BeusLogs, Action>(value), typeof(BeusLogs), Instance, "MixedBlockLogs", typeof(void), new[] { typeof(Action) });
            }
        }

        /// <summary>
        /// Setting this property again replaces the earlier delegate for this instance, because
        /// each setter registers under the same method identity.
        /// </summary>
        public FakesDelegates.Action<Action> SettingChangesBlockLogsAction
        {
            [ShimMethod("SettingChangesBlockLogs", PublicInstance)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<BeusLogs, Action>(value), typeof(BeusLogs), Instance, "SettingChangesBlockLogs", typeof(void), new[] { typeof(Action) });
            }
        }

        public FakesDelegates.Action<Action> SettingsBlockLogsAction
        {
            [ShimMethod("SettingsBlockLogs", PublicInstance)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<BeusLogs, Action>(value), typeof(BeusLogs), Instance, "SettingsBlockLogs", typeof(void), new[] { typeof(Action) });
            }
        }

        public FakesDelegates.Action<Action> StatesBlockLogsAction
        {
            [ShimMethod("StatesBlockLogs", PublicInstance)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<BeusLogs, Action>(value), typeof(BeusLogs), Instance, "StatesBlockLogs", typeof(void), new[] { typeof(Action) });
            }
        }

        public FakesDelegates.Action<Action> SystemMessageBlockLogsAction
        {
            [ShimMethod("SystemMessageBlockLogs", PublicInstance)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<BeusLogs, Action>(value), typeof(BeusLogs), Instance, "SystemMessageBlockLogs", typeof(void), new[] { typeof(Action) });
            }
        }

        /// <summary>
        /// This is the last per-instance setter. Any BeusLogs method without a property here cannot
        /// be detoured through this shim and follows the type's Behavior.
        /// </summary>
        public FakesDelegates.Action<Action> TransientBlockLogsAction
        {
            [ShimMethod("TransientBlockLogs", PublicInstance)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<BeusLogs, Action>(value), typeof(BeusLogs), Instance, "TransientBlockLogs", typeof(void), new[] { typeof(Action) });
            }
        }
        #endregion

        /// <summary>
        /// These are the type-wide counterparts of the properties above. Each delegate also
        /// receives the BeusLogs the call was made on, so one delegate can serve every instance and
        /// still tell them apart.
        /// </summary>
        public static class AllInstances
        {
            public static FakesDelegates.Action<BeusLogs, Action> EnumerationsLogsAction
            {
                [ShimMethod("EnumerationsLogs", PublicInstance)]
                set
                {
                    // A null instance makes the detour apply to every BeusLogs object rather than
                    // one, and the delegate is passed through without Uncurrify because it already
                    // takes the receiver.
                    ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, "EnumerationsLogs", typeof(void), new[] { typeof(Action) });
                }
            }

            public static FakesDelegates.Action<BeusLogs, Action> FastTrendBlockLogsAction
            {
                [ShimMethod("FastTrendBlockLogs", PublicInstance)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, "FastTrendBlockLogs", typeof(void), new[] { typeof(Action) });
                }
            }

            public static FakesDelegates.Action<BeusLogs, Action> LaunchesBlockLogsAction
            {
                [ShimMethod("LaunchesBlockLogs", PublicInstance)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, "LaunchesBlockLogs", typeof(void), new[] { typeof(Action) });
                }
            }

            /// <summary>
            /// For example, a test can count measurement-block calls across all parser objects by
            /// incrementing a counter here, without wrapping each instance first.
            /// </summary>
            public static FakesDelegates.Action<BeusLogs, Action> MeasureBlockLogsAction
            {
                [ShimMethod("MeasureBlockLogs", PublicInstance)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, "MeasureBlockLogs", typeof(void), new[] { typeof(Action) });
                }
            }

            public static FakesDelegates.Action<BeusLogs, Action> MixedBlockLogsAction
            {
                [ShimMethod("MixedBlockLogs", PublicInstance)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, "MixedBlockLogs", typeof(void), new[] { typeof(Action) });
                }
            }

            public static FakesDelegates.Action<BeusLogs, Action> SettingChangesBlockLogsAction
            {
                [ShimMethod("SettingChangesBlockLogs", PublicInstance)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, "SettingChangesBlockLogs", typeof(void), new[] { typeof(Action) });
                }
            }

            public static FakesDelegates.Action<BeusLogs, Action> SettingsBlockLogsAction
            {
                [ShimMethod("SettingsBlockLogs", PublicInstance)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, "SettingsBlockLogs", typeof(void), new[] { typeof(Action) });
                }
            }

            public static FakesDelegates.Action<BeusLogs, Action> StatesBlockLogsAction
            {
                [ShimMethod("StatesBlockLogs", PublicInstance)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, "StatesBlockLogs", typeof(void), new[] { typeof(Action) });
                }
            }

            public static FakesDelegates.Action<BeusLogs, Action> SystemMessageBlockLogsAction
            {
                [ShimMethod("SystemMessageBlockLogs", PublicInstance)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, "SystemMessageBlockLogs", typeof(void), new[] { typeof(Action) });
                }
            }

            public static FakesDelegates.Action<BeusLogs, Action> TransientBlockLogsAction
            {
                [ShimMethod("TransientBlockLogs", PublicInstance)]
                set
                {
                    // As with the other setters, the name string must match the method in BeusLogs
                    // exactly, because the lookup uses the name, a void return and a single Action
                    // parameter.
                    ShimRuntime.SetShimPublicInstance(value, typeof(BeusLogs), null, "TransientBlockLogs", typeof(void), new[] { typeof(Action) });
                }
            }
        }
    }
}
