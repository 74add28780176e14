/*
 * Makes an EnumItem subclass usable as a Fakes stub in tests, through the stub, observable and
 * partial-stub interfaces. Three fields hold this instance's settings: the CallBase flag, a
 * behavior and an observer. The behavior and observer properties hand back the shared current
 * default whenever this instance has none of its own. The parameterless EnumItem constructor runs
 * before InitializeStub.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для EnumItem</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.EnumItem))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of EnumItem")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubEnumItem : global::Parser.EnumItem, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.EnumItem>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Defaults to false, so CallBase reads false until set.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Null means no behavior of its own, and the InstanceBehavior getter then returns the
        /// shared one.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// EnumItem's parameterless constructor runs implicitly before InitializeStub.
        /// </summary>
        public StubEnumItem() {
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
                // Example: a fresh stub returns the shared current behavior. Once a test sets
                // behavior B, B is returned, and setting null again returns the shared one.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // Returns this stub's observer when one is set, otherwise the shared current
                // observer.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
