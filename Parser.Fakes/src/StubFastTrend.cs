/*
 * Provides a FastTrend subclass that tests can pass in place of a FastTrend, and that Fakes
 * handles as a stub through its interfaces. The class keeps three instance settings: CallBase, a
 * behavior and an observer. A null behavior or observer is never returned by the getters; the
 * shared current default takes its place. The parameterless FastTrend constructor runs ahead of
 * InitializeStub.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Заглушка для FastTrend</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Parser.FastTrend))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of FastTrend")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubFastTrend : global::Parser.FastTrend, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.FastTrend>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
        , global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Holds the behavior set through InstanceBehavior, or null if none.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        /// <summary>
        /// FastTrend's parameterless constructor runs implicitly before InitializeStub.
        /// </summary>
        public StubFastTrend() {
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
        /// Leaves all three fields at their defaults.
        /// </summary>
        private void InitializeStub() {
        }

        /// <summary>If set all calls will be redirected to the instance behavior.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior {
            get {
                // The fallback is resolved at read time. Two stubs with no behavior of their own
                // both return whatever the shared current behavior is at that moment.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }

        /// <summary>If set all calls will be observed by the observer (partial mock).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // Uses this stub's observer if one is set, otherwise the shared current observer.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
    }
}
