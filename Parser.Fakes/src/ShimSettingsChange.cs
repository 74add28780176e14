/*
 * Lets a test replace the parameterless SettingsChange constructor for all objects, or choose how
 * SettingsChange members without a delegate behave. Unlike the other shims here, it offers no
 * property detours.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using Parser;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [ShimClass(typeof(SettingsChange))]
    [DebuggerDisplay("Оболочка совместимости для SettingsChange")]
    [DebuggerNonUserCode]
    public class ShimSettingsChange : ShimBase<SettingsChange>
    {
        public ShimSettingsChange()
        {
        }

        public ShimSettingsChange(SettingsChange instance) : base(instance)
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
                ShimBehaviors.AttachToType(typeof(SettingsChange), value);
            }
        }

        /// <summary>
        /// The delegate runs instead of the real constructor body for every new SettingsChange and
        /// receives the new object. Fields it leaves untouched keep their default values.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<SettingsChange> Constructor
        {
            [ShimMethod(".ctor", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value, typeof(SettingsChange), null, ".ctor", typeof(void));
            }
        }
    }
}
