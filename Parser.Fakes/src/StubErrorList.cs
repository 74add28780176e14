/*
 * Lets tests use an ErrorList subclass as a Fakes stub, with the interfaces that make it
 * observable and partially stubbable. The per-instance state is a CallBase flag plus optional
 * behavior and observer references. When no behavior or observer has been set here, the getters
 * supply the shared current default. Construction runs ErrorList's parameterless constructor
 * before InitializeStub.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для ErrorList</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.ErrorList))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of ErrorList")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubErrorList : global::Parser.ErrorList, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.ErrorList>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// False after construction; CallBase is its only accessor.
        /// </summary>
        private bool ___callBase;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        /// <summary>
        /// Null means this stub uses the shared current observer.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// The implicit base call runs ErrorList's parameterless constructor first, so any state it
        /// sets up exists before InitializeStub.
        /// </summary>
        public StubErrorList() {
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
                // GetValueOrCurrent gives back the field if it is set, or else the shared current
                // behavior. Setting the property to null undoes an override.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // Returns the assigned observer, or the shared current one while none is assigned.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
