/*
 * Supplies tests with a CorrectingIncorrectValues subclass that the Fakes framework sees as a stub
 * through IStub, IStubObservable and IPartialStub. A stub instance remembers whether base members
 * should be called and may hold its own behavior and observer. When either of those is not set,
 * the getter returns the shared current default instead of null. The parameterless
 * CorrectingIncorrectValues constructor runs before InitializeStub.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для CorrectingIncorrectValues</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.CorrectingIncorrectValues))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of CorrectingIncorrectValues")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubCorrectingIncorrectValues : global::Parser.CorrectingIncorrectValues, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.CorrectingIncorrectValues>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Initialised to false by default and written only by the CallBase setter.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Null until InstanceBehavior is assigned.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        /// <summary>
        /// Null until InstanceObserver is assigned.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// CorrectingIncorrectValues' parameterless constructor runs implicitly here, before
        /// InitializeStub.
        /// </summary>
        public StubCorrectingIncorrectValues() {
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
        /// Adds nothing to the state, so all three fields keep their default values after
        /// construction.
        /// </summary>
        private void InitializeStub() {
        }

        /// <summary>If set all calls will be redirected to the instance behavior.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior {
            get {
                // Reads pass through GetValueOrCurrent, so a null field yields the shared current
                // behavior and a set field yields itself.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // A null field yields the shared current observer, and a set field is returned as
                // is.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
