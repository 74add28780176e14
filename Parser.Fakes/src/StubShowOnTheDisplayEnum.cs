/*
 * A subclass of ShowOnTheDisplayEnum that adds no overrides, so calls made through it reach
 * ShowOnTheDisplayEnum's code directly. It carries the CallBase flag plus an optional behavior and
 * observer for each instance.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System.Diagnostics;


    /// <summary>Stub type of Parser.ShowOnTheDisplayEnum</summary>
    [StubClass(typeof(ShowOnTheDisplayEnum))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of ShowOnTheDisplayEnum")]
    public class StubShowOnTheDisplayEnum : ShowOnTheDisplayEnum, IStub<ShowOnTheDisplayEnum>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>Initializes a new instance.</summary>
        public StubShowOnTheDisplayEnum() {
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
                // When ___instanceBehavior is still null, this returns the current behavior rather
                // than null.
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
                // Returns the observer set on this stub, or the current observer when none was
                // assigned.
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
