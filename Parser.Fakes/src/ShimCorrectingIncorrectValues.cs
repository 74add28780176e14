/*
 * Lets a unit test detour the divide_Kt, if_cpch and then_cpch accessors and the public
 * constructor of Parser.CorrectingIncorrectValues. Instance setters on a
 * ShimCorrectingIncorrectValues bind an uncurried delegate to the one object it wraps. The nested
 * AllInstances setters bind a delegate that takes the receiver to every object of the type, and
 * the static Constructor setter replaces the constructor body. Accessors left without a delegate
 * fall back to the behaviour attached to the type through Behavior. Every setter only records a
 * detour with ShimRuntime, so assignments must happen inside an open ShimsContext and before the
 * accessor is called.
 */
namespace Parser.Fakes {
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using Parser;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    
    
    /// <summary>
    /// Оболочка совместимости для CorrectingIncorrectValues.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerDisplay("Оболочка совместимости для CorrectingIncorrectValues")]
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Parser.CorrectingIncorrectValues))]
    public class ShimCorrectingIncorrectValues : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Parser.CorrectingIncorrectValues> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimCorrectingIncorrectValues"/> class.
        /// </summary>
        public ShimCorrectingIncorrectValues() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimCorrectingIncorrectValues"/> class.
        /// </summary>
        public ShimCorrectingIncorrectValues(global::Parser.CorrectingIncorrectValues instance) : 
                base(instance) {
        }
        
        /// <summary>
        /// Устанавливает или обращается к общему поведению оболочки совместимости.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // There is no getter, so the active fallback can be replaced but never read back or
            // saved for later restoring.
            set {
                // The behaviour is attached to typeof(CorrectingIncorrectValues) itself, so it
                // reaches every object of the type, wrapped or not.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Parser.CorrectingIncorrectValues), value);
            }
        }
        /// <summary>
        /// Устанавливает commitance о текущем поведении при делегировании по умолчанию для всех методов всех экземпляров,
        /// представленных фальсификатором оболочки совместимости для класса CorrectingIncorrectValues.
        /// Это представляет поведение простого прохождения метода.
        /// </summary>
        public static void BehaveAsCurrent() {
            // After this call, divide_Kt, if_cpch and then_cpch run their real code on any object
            // without a delegate, so a test can override one value and keep the others real.
            ShimCorrectingIncorrectValues.Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        /// <summary>
        /// Устанавливает commitance о текущем поведении NotImplemented по умолчанию для всех методов всех экземпляров,
        /// представленных фальсификатором оболочки совместимости для класса CorrectingIncorrectValues.
        /// </summary>
        public static void BehaveAsNotImplemented() {
            // NotImplemented makes any unshimmed accessor throw when called; both Behave methods
            // write through the same Behavior setter.
            ShimCorrectingIncorrectValues.Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;divide_Kt&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<double> divide_KtSetDouble {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_divide_Kt", 20)]
            set {
                // divide_Kt is a double, so the detour is registered as returning void with one
                // double parameter; v => seen = v lets a test capture the value the code under
                // test stores, and the real setter does not run.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.CorrectingIncorrectValues, double>(), typeof(global::Parser.CorrectingIncorrectValues), base.Instance, "set_divide_Kt", typeof(void), typeof(double));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;divide_Kt&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<double> divide_KtGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_divide_Kt", 20)]
            set {
                // With divide_KtGet = () => 2.0, every read of divide_Kt on the wrapped object
                // yields 2.0 whatever was stored; other objects are not affected by this delegate.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.CorrectingIncorrectValues, double>(), typeof(global::Parser.CorrectingIncorrectValues), base.Instance, "get_divide_Kt", typeof(double));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;if_cpch&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> if_cpchSetInt32 {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_if_cpch", 20)]
            set {
                // if_cpch and then_cpch have identical int signatures, so only the name string
                // set_if_cpch keeps this detour off then_cpch's setter.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.CorrectingIncorrectValues, int>(), typeof(global::Parser.CorrectingIncorrectValues), base.Instance, "set_if_cpch", typeof(void), typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;if_cpch&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> if_cpchGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_if_cpch", 20)]
            set {
                // Getters pass only the return type, typeof(int), after the name, because the
                // accessor takes no arguments.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.CorrectingIncorrectValues, int>(), typeof(global::Parser.CorrectingIncorrectValues), base.Instance, "get_if_cpch", typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;then_cpch&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> then_cpchSetInt32 {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_then_cpch", 20)]
            set {
                // then_cpch is detoured separately from if_cpch; shimming one pair leaves the
                // other on the type-wide behaviour, so a test that controls both must set both.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.CorrectingIncorrectValues, int>(), typeof(global::Parser.CorrectingIncorrectValues), base.Instance, "set_then_cpch", typeof(void), typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;then_cpch&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> then_cpchGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_then_cpch", 20)]
            set {
                // base.Instance is the object this shim wraps, so this delegate answers then_cpch
                // reads for that object only.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.CorrectingIncorrectValues, int>(), typeof(global::Parser.CorrectingIncorrectValues), base.Instance, "get_then_cpch", typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется конструктор экземпляра.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.CorrectingIncorrectValues> Constructor {
            // Unlike the BlockXML shim, this constructor attribute carries 20, the same as the
            // accessors, matching the public registration below.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set {
                // A null target makes the constructor detour apply to every
                // CorrectingIncorrectValues created while it is active; the delegate receives the
                // new object and the real constructor body does not run, so fields that body would
                // set keep their default values unless the delegate sets them.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.CorrectingIncorrectValues), null, ".ctor", typeof(void));
            }
        }
        
        /// <summary>
        /// Предоставляет подстановки для всех экземпляров типа оболочки совместимости.
        /// </summary>
        public static class AllInstances {
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;divide_Kt&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.CorrectingIncorrectValues, double> divide_KtSetDouble {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_divide_Kt", 20)]
                set {
                    // Type-wide setter delegates receive the object first and the new value
                    // second, so (o, v) => { } drops every divide_Kt assignment on any object.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.CorrectingIncorrectValues), null, "set_divide_Kt", typeof(void), typeof(double));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;divide_Kt&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.CorrectingIncorrectValues, double> divide_KtGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_divide_Kt", 20)]
                set {
                    // Because the receiver is passed in, one delegate can return 1.0 for a chosen
                    // object and 0.0 for all others.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.CorrectingIncorrectValues), null, "get_divide_Kt", typeof(double));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;if_cpch&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.CorrectingIncorrectValues, int> if_cpchSetInt32 {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_if_cpch", 20)]
                set {
                    // These static registrations are not tied to any wrapper, so they also reach
                    // objects created inside the code under test that the test never holds.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.CorrectingIncorrectValues), null, "set_if_cpch", typeof(void), typeof(int));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;if_cpch&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.CorrectingIncorrectValues, int> if_cpchGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_if_cpch", 20)]
                set {
                    // If a test sets if_cpchGet both here and on a wrapped instance, the same
                    // accessor has two delegates, and ShimRuntime, not this file, decides which
                    // one runs for that object.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.CorrectingIncorrectValues), null, "get_if_cpch", typeof(int));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;then_cpch&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.CorrectingIncorrectValues, int> then_cpchSetInt32 {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_then_cpch", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.CorrectingIncorrectValues), null, "set_then_cpch", typeof(void), typeof(int));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;then_cpch&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.CorrectingIncorrectValues, int> then_cpchGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_then_cpch", 20)]
                set {
                    // Once set, this delegate answers then_cpch reads on every object of the type,
                    // and the real getter does not run for any of them.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.CorrectingIncorrectValues), null, "get_then_cpch", typeof(int));
                }
            }
        }
    }
}
