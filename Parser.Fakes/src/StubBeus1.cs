/*
 * Lets a test stand a Beus1 subclass in for the real object, and the Fakes stub framework
 * recognises it through IStub, IStubObservable and IPartialStub. Each instance keeps its own
 * CallBase flag, behavior and observer. The behavior and observer getters fall back to the shared
 * current defaults when nothing was set on this instance. Both constructors run a Beus1
 * constructor first and then InitializeStub.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для Beus1</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.Beus1))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of Beus1")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubBeus1 : global::Parser.Beus1, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.Beus1>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Starts false and changes only through the CallBase setter.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Null until a test assigns InstanceBehavior, and the getter reads null as "no instance
        /// setting".
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        public StubBeus1() {
            InitializeStub();
        }
        /// <summary>
        /// Passes file unchanged to the Beus1 constructor, so all of that constructor's work is
        /// done before InitializeStub runs.
        /// </summary>
        public StubBeus1(string file)
            : 
                base(file) {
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
                // With the field null, the shared current behavior is returned. After a test sets
                // behavior B, B is returned, and setting null again brings the fallback back.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // Resolves the same way as InstanceBehavior, but against the shared current
                // observer.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
