/*
 * Wraps BeusProp in a subclass that the Fakes framework accepts as a stub, so a test can pass it
 * wherever a BeusProp is expected. Per-instance state is limited to the CallBase flag and optional
 * behavior and observer references. An unset behavior or observer resolves to the shared current
 * one at each read. The only constructor runs BeusProp's parameterless constructor and then
 * InitializeStub, which sets nothing.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для BeusProp</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.BeusProp))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of BeusProp")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubBeusProp : global::Parser.BeusProp, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.BeusProp>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Only the CallBase accessors read or write this flag.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Null means this stub follows the shared current behavior; a test overrides it by setting
        /// InstanceBehavior.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// BeusProp's parameterless constructor runs implicitly first, then InitializeStub.
        /// </summary>
        public StubBeusProp() {
            InitializeStub();
        }

        /// <summary>Obtains or sets whether or not the base member should be called.</summary>
        public bool CallBase {
            get {
                return ___callBase;
            }
            set {
                ___callBase = value;
            }
        }

        /// <summary>
        /// Sets no state, so a fresh stub has CallBase false and both behavior and observer fields
        /// null.
        /// </summary>
        private void InitializeStub() {
        }

        /// <summary>If set all calls will be redirected to the instance behavior.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior {
            get {
                // The fallback is looked up at each read rather than captured once. A change to
                // the shared current behavior is therefore seen by every stub that has no behavior
                // of its own.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // Falls back to the shared current observer at each read while the field is null.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
