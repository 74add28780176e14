/*
 * Lets a test replace the Settings constructor, its ValueInPosition lookup, and the ValueSettings
 * list accessors, either on one object or on all of them. Per-object delegates leave out the
 * Settings argument and are adapted with Uncurrify. The AllInstances versions take Settings
 * explicitly and register with a null instance.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using Parser;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [ShimClass(typeof(Settings))]
    [DebuggerDisplay("Оболочка совместимости для Settings")]
    [DebuggerNonUserCode]
    public class ShimSettings : ShimBase<Settings>
    {
        public ShimSettings()
        {
        }

        public ShimSettings(Settings instance) : base(instance)
        {
        }

        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        public static void BehaveAsNotImplemented()
        {
            Behavior = ShimBehaviors.NotImplemented;
        }

        public static IShimBehavior Behavior
        {
            set
            {
                ShimBehaviors.AttachToType(typeof(Settings), value);
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Settings> Constructor
        {
            [ShimMethod(".ctor", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value, typeof(Settings), null, ".ctor", typeof(void));
            }
        }

        /// <summary>
        /// Per-object replacement of ValueInPosition. The delegate receives the int argument and
        /// returns the ValueSetting the caller will see. For example, pos =&gt; pos == 0 ? first :
        /// null returns first for position 0 and null for any other position, whatever the real
        /// list holds.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int, ValueSetting> ValueInPositionInt32
        {
            [ShimMethod("ValueInPosition", 20)]
            set
            {
                // The signature is a ValueSetting return followed by one int parameter. Uncurrify
                // adds the Settings receiver as the first delegate argument.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Settings, int, ValueSetting>(), typeof(Settings), base.Instance, "ValueInPosition", typeof(ValueSetting), typeof(int));
            }
        }

        /// <summary>
        /// The list the delegate returns is handed straight to the caller, so any changes the
        /// caller makes are made to that same list object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<List<ValueSetting>> ValueSettingsGet
        {
            [ShimMethod("get_ValueSettings", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Settings, List<ValueSetting>>(), typeof(Settings), base.Instance, "get_ValueSettings", typeof(List<ValueSetting>));
            }
        }

        /// <summary>
        /// Setter shim for the list. The assigned List&lt;ValueSetting&gt; reaches the delegate,
        /// and the real setter does not run for this object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<List<ValueSetting>> ValueSettingsSetListOfValueSetting
        {
            [ShimMethod("set_ValueSettings", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Settings, List<ValueSetting>>(), typeof(Settings), base.Instance, "set_ValueSettings", typeof(void), typeof(List<ValueSetting>));
            }
        }

        /// <summary>
        /// Type-wide forms: each registers with a null instance and takes the Settings object as
        /// its first delegate argument.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// The delegate gets both the Settings being queried and the position, so one delegate
            /// can answer differently for each object.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Settings, int, ValueSetting> ValueInPositionInt32
            {
                [ShimMethod("ValueInPosition", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Settings), null, "ValueInPosition", typeof(ValueSetting), typeof(int));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Settings, List<ValueSetting>> ValueSettingsGet
            {
                [ShimMethod("get_ValueSettings", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Settings), null, "get_ValueSettings", typeof(List<ValueSetting>));
                }
            }

            /// <summary>
            /// Type-wide list setter. Every assignment of ValueSettings on any Settings goes to
            /// this delegate with the object and the new list.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Settings, List<ValueSetting>> ValueSettingsSetListOfValueSetting
            {
                [ShimMethod("set_ValueSettings", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Settings), null, "set_ValueSettings", typeof(void), typeof(List<ValueSetting>));
                }
            }
        }
    }
}
