/*
 * Lets a test detour the constructor and the property accessors of Parameter, either on one chosen
 * object or on every object of the type. Each setter passes a delegate to
 * ShimRuntime.SetShimPublicInstance, together with the target type, an instance or null, the
 * accessor's name and its signature. From then on, inside an active ShimsContext, calls to that
 * member run the delegate instead of the real code. Instance-level properties bind to the object
 * held by the ShimBase, while the nested AllInstances class registers with no instance, so its
 * delegates get the receiving object as their first argument. The static Behavior decides what
 * happens to members that have no delegate.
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

    /// <summary>
    /// Shim wrapper for a single Parameter. The generic base keeps the wrapped object as Instance,
    /// and every instance-level setter below passes that object to the runtime, so the detour
    /// covers that object alone.
    /// </summary>
    [ShimClass(typeof(Parameter))]
    [DebuggerDisplay("Оболочка совместимости для Parameter")]
    [DebuggerNonUserCode]
    public class ShimParameter : ShimBase<Parameter>
    {
        /// <summary>
        /// Creates a wrapper without supplying an object, so the base provides the Instance.
        /// Per-object shims set on this wrapper then affect only that Instance and not Parameter
        /// objects created elsewhere.
        /// </summary>
        public ShimParameter()
        {
        }

        /// <summary>
        /// Wraps an existing Parameter, typically the object handed to a Constructor delegate.
        /// Per-object shims set afterwards apply to exactly that object, and other Parameter
        /// objects keep their normal behaviour.
        /// </summary>
        public ShimParameter(Parameter instance) : base(instance)
        {
        }

        /// <summary>
        /// Members of Parameter that have no delegate fall back to whichever shim behaviour is
        /// current at the moment of the call, not to a behaviour fixed now.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Any Parameter member without a delegate throws when called, so a test sees when the code
        /// under test touches something it did not set up. For example, if only NameGet is shimmed,
        /// reading Position fails instead of returning the real value.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Write-only. It attaches the chosen behaviour to the Parameter type as a whole, so the
        /// behaviour covers every instance, and there is no getter to read the setting back.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                ShimBehaviors.AttachToType(typeof(Parameter), value);
            }
        }

        /// <summary>
        /// Replaces the parameterless Parameter constructor for every new object, because the
        /// instance argument is null. The delegate receives the newly allocated object and runs in
        /// place of the real constructor body, so fields it does not set keep their default values.
        /// Wrapping that argument in new ShimParameter(p) lets a test attach per-object shims to
        /// objects created by the code under test.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Parameter> Constructor
        {
            [ShimMethod(".ctor", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, ".ctor", typeof(void));
            }
        }

        /// <summary>
        /// Replaces the DanTag getter on this wrapper's object only. The string-returning delegate
        /// takes no Parameter argument, so Uncurrify turns it into a delegate that also accepts the
        /// receiving object, which is the shape the runtime stores.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> DanTagGet
        {
            [ShimMethod("get_DanTag", 20)]
            set
            {
                // The name get_DanTag and the return type string together identify the accessor to
                // detour. A getter lists no parameter types after its return type.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, string>(), typeof(Parameter), base.Instance, "get_DanTag", typeof(string));
            }
        }

        /// <summary>
        /// Replaces the DanTag setter on this object, identified by a void return and one string
        /// parameter. Shimming the setter leaves the getter alone, so with only this delegate set,
        /// a later read of DanTag still goes to the real getter or to Behavior.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> DanTagSetString
        {
            [ShimMethod("set_DanTag", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, string>(), typeof(Parameter), base.Instance, "set_DanTag", typeof(void), typeof(string));
            }
        }

        /// <summary>
        /// Dimension follows the DanTag pattern, with one shim per accessor per object. For
        /// example, DimensionGet = () =&gt; "m" makes every read of this object's Dimension return
        /// "m", even after a DimensionSetString call, because that call never reaches the getter.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> DimensionGet
        {
            [ShimMethod("get_Dimension", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, string>(), typeof(Parameter), base.Instance, "get_Dimension", typeof(string));
            }
        }

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> DimensionSetString
        {
            [ShimMethod("set_Dimension", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, string>(), typeof(Parameter), base.Instance, "set_Dimension", typeof(void), typeof(string));
            }
        }

        /// <summary>
        /// EnumID is an int, so typeof(int) appears as the getter's return type and as the setter's
        /// single parameter type, and the Uncurrify type arguments carry the same int.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> EnumIDGet
        {
            [ShimMethod("get_EnumID", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, int>(), typeof(Parameter), base.Instance, "get_EnumID", typeof(int));
            }
        }

        /// <summary>
        /// Per-object replacement of the EnumID setter. The delegate receives only the new int
        /// value, because this wrapper already fixes the object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> EnumIDSetInt32
        {
            [ShimMethod("set_EnumID", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, int>(), typeof(Parameter), base.Instance, "set_EnumID", typeof(void), typeof(int));
            }
        }

        /// <summary>
        /// Format getter and setter shims, int-valued like EnumID and limited to this wrapper's
        /// object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> FormatGet
        {
            [ShimMethod("get_Format", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, int>(), typeof(Parameter), base.Instance, "get_Format", typeof(int));
            }
        }

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> FormatSetInt32
        {
            [ShimMethod("set_Format", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, int>(), typeof(Parameter), base.Instance, "set_Format", typeof(void), typeof(int));
            }
        }

        /// <summary>
        /// Name getter and setter shims for this object only, found by the runtime under get_Name
        /// and set_Name with a string signature.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> NameGet
        {
            [ShimMethod("get_Name", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, string>(), typeof(Parameter), base.Instance, "get_Name", typeof(string));
            }
        }

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> NameSetString
        {
            [ShimMethod("set_Name", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, string>(), typeof(Parameter), base.Instance, "set_Name", typeof(void), typeof(string));
            }
        }

        /// <summary>
        /// OisTag getter and setter shims for this object only, string-valued like DanTag.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> OisTagGet
        {
            [ShimMethod("get_OisTag", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, string>(), typeof(Parameter), base.Instance, "get_OisTag", typeof(string));
            }
        }

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> OisTagSetString
        {
            [ShimMethod("set_OisTag", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, string>(), typeof(Parameter), base.Instance, "set_OisTag", typeof(void), typeof(string));
            }
        }

        /// <summary>
        /// Position is int-valued. A test can shim PositionGet alone to give this object a chosen
        /// position while its other properties stay real.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> PositionGet
        {
            [ShimMethod("get_Position", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, int>(), typeof(Parameter), base.Instance, "get_Position", typeof(int));
            }
        }

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> PositionSetInt32
        {
            [ShimMethod("set_Position", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, int>(), typeof(Parameter), base.Instance, "set_Position", typeof(void), typeof(int));
            }
        }

        /// <summary>
        /// Priority getter and setter shims for this object, int-valued like Position.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> PriorityGet
        {
            [ShimMethod("get_Priority", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, int>(), typeof(Parameter), base.Instance, "get_Priority", typeof(int));
            }
        }

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> PrioritySetInt32
        {
            [ShimMethod("set_Priority", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, int>(), typeof(Parameter), base.Instance, "set_Priority", typeof(void), typeof(int));
            }
        }

        /// <summary>
        /// Trend is the only bool-valued property here, so its getter signature uses typeof(bool).
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> TrendGet
        {
            [ShimMethod("get_Trend", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, bool>(), typeof(Parameter), base.Instance, "get_Trend", typeof(bool));
            }
        }

        /// <summary>
        /// Per-object Trend setter. The delegate sees only the bool being assigned, and the real
        /// setter does not run for this object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> TrendSetBoolean
        {
            [ShimMethod("set_Trend", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parameter, bool>(), typeof(Parameter), base.Instance, "set_Trend", typeof(void), typeof(bool));
            }
        }

        /// <summary>
        /// Type-wide counterparts of the per-object properties. Each one passes null as the
        /// instance, so the detour applies to every Parameter, including objects created by the
        /// code under test. Their delegates take the receiving Parameter as the first argument, so
        /// no Uncurrify step is needed.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// For example, DanTagGet = p =&gt; "T" makes every Parameter report "T" as its DanTag,
            /// whichever object is read.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Parameter, string> DanTagGet
            {
                [ShimMethod("get_DanTag", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "get_DanTag", typeof(string));
                }
            }

            /// <summary>
            /// The delegate receives the object and the assigned string. If it ignores them, the
            /// assignment is dropped, because the real setter is replaced.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Parameter, string> DanTagSetString
            {
                [ShimMethod("set_DanTag", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "set_DanTag", typeof(void), typeof(string));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Parameter, string> DimensionGet
            {
                [ShimMethod("get_Dimension", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "get_Dimension", typeof(string));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Parameter, string> DimensionSetString
            {
                [ShimMethod("set_Dimension", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "set_Dimension", typeof(void), typeof(string));
                }
            }

            /// <summary>
            /// Type-wide EnumID getter. The delegate gets the Parameter being read and returns the
            /// int the caller will see.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Parameter, int> EnumIDGet
            {
                [ShimMethod("get_EnumID", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "get_EnumID", typeof(int));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Parameter, int> EnumIDSetInt32
            {
                [ShimMethod("set_EnumID", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "set_EnumID", typeof(void), typeof(int));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Parameter, int> FormatGet
            {
                [ShimMethod("get_Format", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "get_Format", typeof(int));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Parameter, int> FormatSetInt32
            {
                [ShimMethod("set_Format", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "set_Format", typeof(void), typeof(int));
                }
            }

            /// <summary>
            /// Type-wide Name getter. Every read of Name on any Parameter calls this delegate with
            /// that object.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Parameter, string> NameGet
            {
                [ShimMethod("get_Name", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "get_Name", typeof(string));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Parameter, string> NameSetString
            {
                [ShimMethod("set_Name", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "set_Name", typeof(void), typeof(string));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Parameter, string> OisTagGet
            {
                [ShimMethod("get_OisTag", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "get_OisTag", typeof(string));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Parameter, string> OisTagSetString
            {
                [ShimMethod("set_OisTag", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "set_OisTag", typeof(void), typeof(string));
                }
            }

            /// <summary>
            /// Because the delegate receives the object being read, it can give each object its own
            /// value, for example by looking up the object in a table prepared by the test.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Parameter, int> PositionGet
            {
                [ShimMethod("get_Position", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "get_Position", typeof(int));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Parameter, int> PositionSetInt32
            {
                [ShimMethod("set_Position", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "set_Position", typeof(void), typeof(int));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Parameter, int> PriorityGet
            {
                [ShimMethod("get_Priority", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "get_Priority", typeof(int));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Parameter, int> PrioritySetInt32
            {
                [ShimMethod("set_Priority", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "set_Priority", typeof(void), typeof(int));
                }
            }

            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Parameter, bool> TrendGet
            {
                [ShimMethod("get_Trend", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "get_Trend", typeof(bool));
                }
            }

            /// <summary>
            /// Type-wide Trend setter. It receives the object and the new bool, and the real setter
            /// is bypassed for every Parameter.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Parameter, bool> TrendSetBoolean
            {
                [ShimMethod("set_Trend", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(Parameter), null, "set_Trend", typeof(void), typeof(bool));
                }
            }
        }
    }
}
