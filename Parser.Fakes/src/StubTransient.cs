/*
 * A subclass of Transient with no overrides, so calls reach Transient's own code unchanged. It
 * adds the per-instance CallBase flag, behavior and observer required by the stub interfaces.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System.Diagnostics;


    /// <summary>Stub type of Parser.Transient</summary>
    [StubClass(typeof(Transient))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of Transient")]
    public class StubTransient : Transient, IStub<Transient>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>Initializes a new instance.</summary>
        public StubTransient() {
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
                // An unassigned field resolves to the currently active behavior; setting null goes
                // back to that default.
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
                // Returns this stub's own observer, or the current one when no observer was set on
                // the instance.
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
