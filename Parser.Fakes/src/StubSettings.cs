/*
 * A test double derived from Settings that overrides nothing, so every call on it runs Settings'
 * own code. It adds only the per-instance CallBase flag, behavior and observer that the stub
 * interfaces expose.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System.Diagnostics;


    /// <summary>Stub type of Parser.Settings</summary>
    [StubClass(typeof(Settings))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of Settings")]
    public class StubSettings : Settings, IStub<Settings>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>Initializes a new instance.</summary>
        public StubSettings() {
            this.InitializeStub();
        }
        
        public bool CallBase
        {
            get {
                return this.___callBase;
            }
            set {
                this.___callBase = value;
            }
        }
        
        private void InitializeStub() {
        }
        
        private bool ___callBase;
        
        public IStubBehavior InstanceBehavior
        {
            get
            {
                // Returns the behavior assigned to this instance, or the currently active one
                // while the field is null.
                return StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set
            {
                this.___instanceBehavior = value;
            }
        }
        
        private IStubBehavior ___instanceBehavior;
        
        public IStubObserver InstanceObserver
        {
            get
            {
                // The observer is resolved the same way: the instance value when set, otherwise
                // the current one.
                return StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver = value;
            }
        }
        
        private IStubObserver ___instanceObserver;
    }
}
