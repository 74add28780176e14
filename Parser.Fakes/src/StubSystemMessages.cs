/*
 * Derives from SystemMessages and overrides none of its members, so message logic runs exactly as
 * in SystemMessages. The stub holds CallBase, a behavior and an observer for each instance.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System.Diagnostics;


    /// <summary>Stub type of Parser.SystemMessages</summary>
    [StubClass(typeof(SystemMessages))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of SystemMessages")]
    public class StubSystemMessages : SystemMessages, IStub<SystemMessages>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>Initializes a new instance.</summary>
        public StubSystemMessages() {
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
                // Falls back to the currently active behavior whenever nothing was assigned to
                // this stub.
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
                // Uses the observer assigned to this stub, or the current observer when the field
                // is null.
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
