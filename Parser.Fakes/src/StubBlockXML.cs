/*
 * Presents a BlockXML subclass to tests as a Fakes stub that can be observed and partially
 * stubbed. The class stores a CallBase flag plus an optional behavior and observer, all per
 * instance. The getters for the behavior and observer substitute the shared current default
 * whenever the instance value is null. Creating one runs BlockXML's parameterless constructor,
 * then InitializeStub.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для BlockXML</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.BlockXML))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of BlockXML")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubBlockXML : global::Parser.BlockXML, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.BlockXML>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// False on construction; a test sets CallBase to change it.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Holds the behavior assigned through InstanceBehavior; null when none has been set.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// Implicitly runs the BlockXML parameterless constructor first, so base fields are ready
        /// before InitializeStub.
        /// </summary>
        public StubBlockXML() {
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
                // Instance value wins when it is not null, and otherwise the shared current
                // behavior is returned. Assigning null is the way to return to the default.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // Same resolution as the behavior getter: this instance's observer first,
                // otherwise the shared current observer.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
