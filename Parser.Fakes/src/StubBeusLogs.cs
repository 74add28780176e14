/*
 * Gives tests a BeusLogs subclass that Fakes treats as a partial, observable stub through its
 * interfaces. The class holds three per-instance settings: whether base members should be called,
 * a behavior and an observer. Reading InstanceBehavior or InstanceObserver never yields a value
 * set on another stub; when this instance has none, the shared current default is returned.
 * Construction runs the parameterless BeusLogs constructor first and then InitializeStub.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для BeusLogs</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.BeusLogs))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of BeusLogs")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubBeusLogs : global::Parser.BeusLogs, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.BeusLogs>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Default false, so a new stub reports CallBase as off until a test turns it on.
        /// </summary>
        private bool ___callBase;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        /// <summary>
        /// Stays null unless InstanceObserver is assigned, and a null here means the shared
        /// observer is used.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// The implicit base call runs the BeusLogs parameterless constructor before
        /// InitializeStub.
        /// </summary>
        public StubBeusLogs() {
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
                // GetValueOrCurrent returns the field when it is not null and otherwise returns
                // the shared current behavior. Clearing the property with null therefore restores
                // the default.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // Returns this stub's observer, or the shared current observer when none was set
                // here.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
