/*
 * Gives tests an ErrorDescription subclass the Fakes framework recognises as an observable,
 * partial stub. Besides the parameterless form, one constructor forwards an error type and text to
 * the matching ErrorDescription constructor, so a stub can start with real values. Each instance
 * keeps its own CallBase flag, behavior and observer. Unset behavior and observer values resolve
 * to the shared current defaults on read.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для ErrorDescription</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.ErrorDescription))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of ErrorDescription")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubErrorDescription : global::Parser.ErrorDescription, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.ErrorDescription>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Starts false; only the CallBase setter changes it.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Null until a test sets InstanceBehavior, and then the getter returns that value.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// Runs ErrorDescription's parameterless constructor implicitly, then InitializeStub.
        /// </summary>
        public StubErrorDescription() {
            InitializeStub();
        }
        /// <summary>
        /// Passes type and mess unchanged to the ErrorDescription constructor. Whatever that
        /// constructor does with them is finished before InitializeStub runs.
        /// </summary>
        public StubErrorDescription(global::Parser.ErrorDescription.ErrorType type, string mess)
            : 
                base(type, mess) {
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
        /// Sets nothing, so both constructors leave CallBase false and the behavior and observer
        /// fields null.
        /// </summary>
        private void InitializeStub() {
        }

        /// <summary>If set all calls will be redirected to the instance behavior.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior {
            get {
                // A null field resolves to the shared current behavior on every read, and a set
                // one is returned directly.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // Same fallback for the observer: this stub's own first, otherwise the shared
                // current observer.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
