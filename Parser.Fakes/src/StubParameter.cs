/*
 * Provides a Parameter subclass that tests can use in place of a Parameter, and that Fakes
 * recognises as an observable, partial stub. A CallBase flag, a behavior and an observer are held
 * per instance. The behavior and observer getters return the shared current default whenever the
 * instance value is null. The parameterless Parameter constructor runs first, then InitializeStub.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для Parameter</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.Parameter))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of Parameter")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubParameter : global::Parser.Parameter, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.Parameter>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Starts false; only CallBase reads or writes it.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Null until InstanceBehavior is set; null makes the getter use the shared behavior.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// Implicitly runs Parameter's parameterless constructor before InitializeStub.
        /// </summary>
        public StubParameter() {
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
        /// Sets no state, so CallBase starts false and both references start null.
        /// </summary>
        private void InitializeStub() {
        }

        /// <summary>If set all calls will be redirected to the instance behavior.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior {
            get {
                // GetValueOrCurrent returns the field if set, otherwise the shared current
                // behavior. Assigning null restores that default.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // Returns this stub's observer, or the shared current observer when none was
                // assigned.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
