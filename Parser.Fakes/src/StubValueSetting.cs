/*
 * A ValueSetting subclass with no overrides, so ValueSetting's own code handles every call. The
 * stub stores the CallBase flag, an optional behavior and an optional observer for each instance.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System.Diagnostics;


    /// <summary>Stub type of Parser.ValueSetting</summary>
    [StubClass(typeof(ValueSetting))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of ValueSetting")]
    public class StubValueSetting : ValueSetting, IStub<ValueSetting>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>Initializes a new instance.</summary>
        public StubValueSetting() {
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
                // Returns the assigned behavior, or the currently active one if this instance
                // never received its own.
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
                // Falls back to the current observer whenever ___instanceObserver has not been set
                // for this stub.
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
