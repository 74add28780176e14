/*
 * Lets a unit test replace the constructors and property accessors of ErrorDescription with its
 * own delegates, either for one wrapped object or, through AllInstances, for every object of the
 * type. Each setter below hands a delegate to ShimRuntime along with the member's runtime name,
 * its return type and its parameter types, and together these pick out exactly one method to
 * detour. Per-instance setters bind the detour to the wrapped Instance, while the static setters
 * and AllInstances pass null so the detour applies to the whole type. Detours take effect only
 * inside an active ShimsContext, and Behavior decides what happens to members a test leaves unset.
 */
namespace Parser.Fakes {
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

/// <summary>
/// Фальшивое представление класса для ErrorDescription
/// </summary>
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[System.Diagnostics.DebuggerDisplayAttribute("Оболочка совместимости для ErrorDescription")]
[Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(ErrorDescription))]
public class ShimErrorDescription : ShimBase<ErrorDescription> {
    /// <summary>
    /// Инициализирует новый shim-объект
    /// </summary>
    public ShimErrorDescription() {
    }

    /// <summary>
    /// Инициализирует новый shim-объект для заданного экземпляра
    /// </summary>
    public ShimErrorDescription(ErrorDescription instance) : base(instance) {
    }

    /// <summary>
    /// Назначает поведение CurrentProxy для всех методов shim-типа
    /// </summary>
    public static void BehaveAsCurrent() {
        // Type-wide fallback: members with no explicit detour defer to the framework's current
        // shim behavior rather than a fixed one, so later changes to that global setting still
        // apply to ErrorDescription.
        Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
    }

    /// <summary>
    /// Назначает поведение NotImplemented для всех методов shim-типа
    /// </summary>
    public static void BehaveAsNotImplemented() {
        // After this call, any ErrorDescription member that a test has not detoured throws instead
        // of running its real body, so an unexpected call makes the test fail loudly.
        Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
    }

    /// <summary>
    /// Задает поведение для всех методов shim-типа
    /// </summary>
    public static IShimBehavior Behavior {
        // Write-only: the behavior is attached at once to the whole ErrorDescription type, not to
        // one shim object, and there is no getter to read it back.
        set {
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(ErrorDescription), value);
        }
    }

#pragma warning disable 1591

    /// <summary>
    /// Detours the parameterless constructor for every new ErrorDescription; the delegate receives
    /// the freshly allocated object, which a test can wrap in new ShimErrorDescription(obj) to set
    /// per-instance detours on it.
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ErrorDescription> Constructor {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
        set {
                    // The target is null because a constructor has no existing receiver to bind
                    // to; typeof(void) is the constructor's return type, and since no parameter
                    // types follow, the overload with no parameters is selected.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, ".ctor", typeof(void));
        }
    }

    /// <summary>
    /// Same ".ctor" name as above, and only the signature differs, so this detour catches new
    /// ErrorDescription(type, text); its delegate gets the new object first and then the two
    /// constructor arguments.
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ErrorDescription, ErrorDescription.ErrorType, string> ConstructorErrorDescriptionErrorTypeString {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
        set {
                    // The trailing typeof(ErrorDescription.ErrorType), typeof(string) keep this
                    // registration apart from the parameterless one and must match the real
                    // constructor's parameters in the same order.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, ".ctor", typeof(void), typeof(ErrorDescription.ErrorType), typeof(string));
        }
    }

    /// <summary>
    /// Per-instance getter detour: reads of DateTime on the wrapped object return the delegate's
    /// value, while other ErrorDescription objects keep their real getter.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.DateTime> DateTimeGet {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_DateTime", 20)]
        set {
                    // Uncurrify adapts the receiver-less Func<DateTime> to the receiver-first form
                    // the runtime calls, and base.Instance restricts the detour to that one
                    // object.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, System.DateTime>(value), typeof(ErrorDescription), base.Instance, "get_DateTime", typeof(System.DateTime));
        }
    }

    /// <summary>
    /// Setters are detoured through their compiled name set_DateTime, with a void return and the
    /// new value as the sole parameter, so assignments to DateTime on the wrapped object call the
    /// delegate instead of storing the value.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.DateTime> DateTimeSetDateTime {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_DateTime", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, System.DateTime>(value), typeof(ErrorDescription), base.Instance, "set_DateTime", typeof(void), typeof(System.DateTime));
        }
    }

    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ErrorGet {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Error", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, string>(value), typeof(ErrorDescription), base.Instance, "get_Error", typeof(string));
        }
    }

    /// <summary>
    /// Since both accessors of Error bypass the real storage once detoured, a test that fakes both
    /// must keep its own backing variable, e.g. the set delegate stores "x" into a local and the
    /// get delegate returns it.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> ErrorSetString {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Error", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, string>(value), typeof(ErrorDescription), base.Instance, "set_Error", typeof(void), typeof(string));
        }
    }

    /// <summary>
    /// IsCritical, IsMessage and IsWarning are registered only as getters here, with no set_
    /// counterpart, so they can be faked as reads but not as writes.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> IsCriticalGet {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsCritical", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, bool>(value), typeof(ErrorDescription), base.Instance, "get_IsCritical", typeof(bool));
        }
    }

    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> IsMessageGet {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsMessage", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, bool>(value), typeof(ErrorDescription), base.Instance, "get_IsMessage", typeof(bool));
        }
    }

    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> IsWarningGet {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsWarning", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, bool>(value), typeof(ErrorDescription), base.Instance, "get_IsWarning", typeof(bool));
        }
    }

    /// <summary>
    /// TError is typed by the nested ErrorDescription.ErrorType, and that same type must be passed
    /// as the return type to ShimRuntime for get_TError to be matched.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription.ErrorType> TErrorGet {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_TError", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, ErrorDescription.ErrorType>(value), typeof(ErrorDescription), base.Instance, "get_TError", typeof(ErrorDescription.ErrorType));
        }
    }

    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ErrorDescription.ErrorType> TErrorSetErrorDescriptionErrorType {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_TError", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, ErrorDescription.ErrorType>(value), typeof(ErrorDescription), base.Instance, "set_TError", typeof(void), typeof(ErrorDescription.ErrorType));
        }
    }

    /// <summary>
    /// Tag is object-typed, so the delegate may return any value, including null, to whatever code
    /// reads Tag on the wrapped object.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object> TagGet {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Tag", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, object>(value), typeof(ErrorDescription), base.Instance, "get_Tag", typeof(object));
        }
    }

    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object> TagSetObject {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Tag", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorDescription, object>(value), typeof(ErrorDescription), base.Instance, "set_Tag", typeof(void), typeof(object));
        }
    }

#pragma warning restore 1591
    /// <summary>
    /// Класс-контейнер для shim-объектов всех экземпляров
    /// </summary>
    public static class AllInstances {
#pragma warning disable 1591

        /// <summary>
        /// The AllInstances variants take the receiver explicitly as the first delegate parameter,
        /// so one delegate serves every ErrorDescription and can still tell objects apart, e.g. by
        /// returning a different DateTime per instance.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription, System.DateTime> DateTimeGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_DateTime", 20)]
            set {
                            // No Uncurrify and a null target here: the delegate already has the
                            // receiver-first shape, and null makes the detour type-wide.
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "get_DateTime", typeof(System.DateTime));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ErrorDescription, System.DateTime> DateTimeSetDateTime {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_DateTime", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "set_DateTime", typeof(void), typeof(System.DateTime));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription, string> ErrorGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Error", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "get_Error", typeof(string));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ErrorDescription, string> ErrorSetString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Error", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "set_Error", typeof(void), typeof(string));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription, bool> IsCriticalGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsCritical", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "get_IsCritical", typeof(bool));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription, bool> IsMessageGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsMessage", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "get_IsMessage", typeof(bool));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription, bool> IsWarningGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsWarning", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "get_IsWarning", typeof(bool));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription, ErrorDescription.ErrorType> TErrorGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_TError", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "get_TError", typeof(ErrorDescription.ErrorType));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ErrorDescription, ErrorDescription.ErrorType> TErrorSetErrorDescriptionErrorType {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_TError", 20)]
            set {
                            // For set_TError, the delegate receives the receiver and then the new
                            // ErrorType value, which matches the void return and the single
                            // parameter type listed after the name.
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "set_TError", typeof(void), typeof(ErrorDescription.ErrorType));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription, object> TagGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Tag", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "get_Tag", typeof(object));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ErrorDescription, object> TagSetObject {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Tag", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorDescription), null, "set_Tag", typeof(void), typeof(object));
            }
        }

#pragma warning restore 1591
    }
}
}
