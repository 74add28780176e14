/*
 * Lets tests stand an Idd subclass in for the real type; Fakes treats it as a stub through IStub,
 * IStubObservable and IPartialStub. A CallBase flag, a behavior and an observer are kept per
 * instance. Reading the behavior or observer falls back to the shared current default while the
 * instance value is null. The parameterless Idd constructor runs before InitializeStub.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для Idd</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.Idd))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of Idd")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubIdd : global::Parser.Idd, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.Idd>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// False until set through CallBase.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Null means no behavior of its own, so the shared one is used.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// Idd's parameterless constructor runs implicitly ahead of InitializeStub.
        /// </summary>
        public StubIdd() {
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

        private void InitializeStub() {
        }

        /// <summary>If set all calls will be redirected to the instance behavior.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior {
            get {
                // Example: before any assignment this returns the shared current behavior. After
                // InstanceBehavior = B it returns B, and after InstanceBehavior = null it returns
                // the shared one again.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // A null field gives the shared current observer, and a set field is returned
                // unchanged.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
