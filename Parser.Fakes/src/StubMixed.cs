/*
 * Lets tests put a Mixed subclass in place of a Mixed, and Fakes handles it as a stub through
 * IStub, IStubObservable and IPartialStub. The stored state is the CallBase flag and optional
 * per-instance behavior and observer. An unset behavior or observer is replaced on read by the
 * shared current default. Construction runs Mixed's parameterless constructor and then
 * InitializeStub.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для Mixed</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.Mixed))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of Mixed")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubMixed : global::Parser.Mixed, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.Mixed>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// False after construction until a test sets CallBase.
        /// </summary>
        private bool ___callBase;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        /// <summary>
        /// Null means this stub falls back to the shared current observer.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// Mixed's parameterless constructor runs implicitly before InitializeStub.
        /// </summary>
        public StubMixed() {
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
        /// Leaves the fields untouched, so a new stub has no behavior or observer of its own.
        /// </summary>
        private void InitializeStub() {
        }

        /// <summary>If set all calls will be redirected to the instance behavior.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior {
            get {
                // Example: unset, this returns the shared current behavior. Set to B, it returns
                // B, and reset to null it falls back again.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // Applies the same fallback to the observer.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
