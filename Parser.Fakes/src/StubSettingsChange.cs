/*
 * Derives from SettingsChange without overriding any member, so SettingsChange's logic runs
 * unchanged. The class holds only CallBase, a behavior and an observer for each instance.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System.Diagnostics;


    /// <summary>Stub type of Parser.SettingsChange</summary>
    [StubClass(typeof(SettingsChange))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of SettingsChange")]
    public class StubSettingsChange : SettingsChange, IStub<SettingsChange>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>Initializes a new instance.</summary>
        public StubSettingsChange() {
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
                // A null field means no behavior was set for this instance, and the currently
                // active behavior is returned instead.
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
                // Falls back to the current observer until a test assigns one directly; assigning
                // null resumes the fallback.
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
