/*
 * Lets a unit test replace what an ErrorList does when it is built, when records are added or
 * cleared, when it is asked about or filtered by error type, and when its Errors list is read or
 * assigned, either for one wrapped list or for every list. Each setter registers its delegate with
 * ShimRuntime under the method's runtime name plus its return and parameter types, which is how
 * the two Add overloads stay distinct. Instance setters bind to the wrapped ErrorList through
 * base.Instance, while Constructor and the AllInstances setters pass null and apply type-wide.
 * Nothing takes effect outside an active ShimsContext, and unset members follow the type-wide
 * Behavior.
 */
namespace Parser.Fakes {
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// Фальшивое представление класса для ErrorList
/// </summary>
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[System.Diagnostics.DebuggerDisplayAttribute("Оболочка совместимости для ErrorList")]
[Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(ErrorList))]
public class ShimErrorList : ShimBase<ErrorList> {
    /// <summary>
    /// Инициализирует новый shim-объект
    /// </summary>
    public ShimErrorList() {
    }

    /// <summary>
    /// Инициализирует новый shim-объект для заданного экземпляра
    /// </summary>
    public ShimErrorList(ErrorList instance) : base(instance) {
    }

#pragma warning disable 1591

    /// <summary>
    /// Detours Add(ErrorDescription) on the wrapped list; the delegate gets the record being added,
    /// and its return value becomes Add's result, so a test can capture records without the real
    /// Add body running.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription, ErrorDescription> AddErrorDescription {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Add", 20)]
        set {
                    // The last typeof(ErrorDescription) is the single parameter and the one before
                    // it is the return type; this pair is what separates this overload from the
                    // Add(ErrorType, string) registration below.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorList, ErrorDescription, ErrorDescription>(value), typeof(ErrorList), base.Instance, "Add", typeof(ErrorDescription), typeof(ErrorDescription));
        }
    }

    /// <summary>
    /// Detours the Add overload that takes an ErrorType and a message; the delegate must return the
    /// ErrorDescription that callers of this Add receive, and if it returns null, those callers get
    /// null.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription.ErrorType, string, ErrorDescription> AddErrorDescriptionErrorTypeString {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Add", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorList, ErrorDescription.ErrorType, string, ErrorDescription>(value), typeof(ErrorList), base.Instance, "Add", typeof(ErrorDescription), typeof(ErrorDescription.ErrorType), typeof(string));
        }
    }

    /// <summary>
    /// Назначает поведение CurrentProxy для всех методов shim-типа
    /// </summary>
    public static void BehaveAsCurrent() {
        // Unset ErrorList members defer to the framework's current shim behavior at the time of
        // the call.
        Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
    }

    /// <summary>
    /// Назначает поведение NotImplemented для всех методов shim-типа
    /// </summary>
    public static void BehaveAsNotImplemented() {
        // Any ErrorList member without a detour then throws, so a test notices calls it did not
        // plan for.
        Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
    }

    /// <summary>
    /// Задает поведение для всех методов shim-типа
    /// </summary>
    public static IShimBehavior Behavior {
        // Write-only and type-wide: this attaches the fallback to ErrorList itself rather than to
        // this shim's instance.
        set {
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(ErrorList), value);
        }
    }

    /// <summary>
    /// Clear has no parameters and no result, so the shim is a plain Action;
    /// Uncurrify&lt;ErrorList&gt; adds the receiver parameter that the runtime expects.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Clear {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Clear", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorList>(value), typeof(ErrorList), base.Instance, "Clear", typeof(void));
        }
    }

    /// <summary>
    /// Detours the parameterless constructor of every ErrorList; the real constructor body does not
    /// run, so anything it would have set stays at its default unless the delegate sets it, for
    /// example through a shim on the new object.
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ErrorList> Constructor {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorList), null, ".ctor", typeof(void));
        }
    }

    /// <summary>
    /// ContainCountErrors takes an ErrorType and returns an int, so a test might return 2 for the
    /// type it cares about and 0 otherwise, regardless of what the list holds.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription.ErrorType, int> ContainCountErrorsErrorDescriptionErrorType {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ContainCountErrors", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorList, ErrorDescription.ErrorType, int>(value), typeof(ErrorList), base.Instance, "ContainCountErrors", typeof(int), typeof(ErrorDescription.ErrorType));
        }
    }

    /// <summary>
    /// ContainErrors is detoured separately from ContainCountErrors, so faking one does not change
    /// the other; keep them consistent (a count of 0 with false) if the code under test uses both.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription.ErrorType, bool> ContainErrorsErrorDescriptionErrorType {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ContainErrors", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorList, ErrorDescription.ErrorType, bool>(value), typeof(ErrorList), base.Instance, "ContainErrors", typeof(bool), typeof(ErrorDescription.ErrorType));
        }
    }

    /// <summary>
    /// Replacing get_Errors changes what the wrapped ErrorList reports as its errors; the
    /// delegate's List&lt;ErrorDescription&gt; reference goes straight to callers, so their edits
    /// change the test's list.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Generic.List<ErrorDescription>> ErrorsGet {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Errors", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorList, System.Collections.Generic.List<ErrorDescription>>(value), typeof(ErrorList), base.Instance, "get_Errors", typeof(System.Collections.Generic.List<ErrorDescription>));
        }
    }

    /// <summary>
    /// Assignments to Errors on the wrapped object go to this delegate, so the list passed in is
    /// kept only if the delegate keeps it.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Collections.Generic.List<ErrorDescription>> ErrorsSetListOfErrorDescription {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Errors", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorList, System.Collections.Generic.List<ErrorDescription>>(value), typeof(ErrorList), base.Instance, "set_Errors", typeof(void), typeof(System.Collections.Generic.List<ErrorDescription>));
        }
    }

    /// <summary>
    /// GetFilteredErrors maps an ErrorType to a list; a test can return a prepared
    /// List&lt;ErrorDescription&gt; for each type, or an empty list, because the real filtering is
    /// bypassed.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorDescription.ErrorType, System.Collections.Generic.List<ErrorDescription>> GetFilteredErrorsErrorDescriptionErrorType {
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetFilteredErrors", 20)]
        set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ErrorList, ErrorDescription.ErrorType, System.Collections.Generic.List<ErrorDescription>>(value), typeof(ErrorList), base.Instance, "GetFilteredErrors", typeof(System.Collections.Generic.List<ErrorDescription>), typeof(ErrorDescription.ErrorType));
        }
    }

#pragma warning restore 1591
    /// <summary>
    /// Класс-контейнер для shim-объектов всех экземпляров
    /// </summary>
    public static class AllInstances {
#pragma warning disable 1591

        /// <summary>
        /// Every ErrorList's Add(ErrorDescription) calls this delegate with the list as its first
        /// argument, which lets one test collect records from lists it never created itself.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorList, ErrorDescription, ErrorDescription> AddErrorDescription {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Add", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorList), null, "Add", typeof(ErrorDescription), typeof(ErrorDescription));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorList, ErrorDescription.ErrorType, string, ErrorDescription> AddErrorDescriptionErrorTypeString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Add", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorList), null, "Add", typeof(ErrorDescription), typeof(ErrorDescription.ErrorType), typeof(string));
            }
        }

        /// <summary>
        /// Type-wide Clear: the receiver argument tells the delegate which ErrorList was cleared.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ErrorList> Clear {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Clear", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorList), null, "Clear", typeof(void));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorList, ErrorDescription.ErrorType, int> ContainCountErrorsErrorDescriptionErrorType {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ContainCountErrors", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorList), null, "ContainCountErrors", typeof(int), typeof(ErrorDescription.ErrorType));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorList, ErrorDescription.ErrorType, bool> ContainErrorsErrorDescriptionErrorType {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ContainErrors", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorList), null, "ContainErrors", typeof(bool), typeof(ErrorDescription.ErrorType));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorList, System.Collections.Generic.List<ErrorDescription>> ErrorsGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Errors", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorList), null, "get_Errors", typeof(System.Collections.Generic.List<ErrorDescription>));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ErrorList, System.Collections.Generic.List<ErrorDescription>> ErrorsSetListOfErrorDescription {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Errors", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorList), null, "set_Errors", typeof(void), typeof(System.Collections.Generic.List<ErrorDescription>));
            }
        }

        /// <summary>
        /// Null target and no Uncurrify: the delegate already takes the ErrorList first and then
        /// the ErrorType, and it returns the list the caller receives.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorList, ErrorDescription.ErrorType, System.Collections.Generic.List<ErrorDescription>> GetFilteredErrorsErrorDescriptionErrorType {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetFilteredErrors", 20)]
            set {
                            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ErrorList), null, "GetFilteredErrors", typeof(System.Collections.Generic.List<ErrorDescription>), typeof(ErrorDescription.ErrorType));
            }
        }

#pragma warning restore 1591
    }
}
}
