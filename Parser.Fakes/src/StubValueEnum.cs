/*
 * Derives from ValueEnum without overriding anything, so ValueEnum's members run as written. Only
 * CallBase, a behavior and an observer are stored for each instance.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System.Diagnostics;


    /// <summary>Stub type of Parser.ValueEnum</summary>
    [StubClass(typeof(ValueEnum))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of ValueEnum")]
    public class StubValueEnum : ValueEnum, IStub<ValueEnum>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>Initializes a new instance.</summary>
        public StubValueEnum() {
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
                // Uses the behavior assigned here, falling back to the current behavior while the
                // field remains null.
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
                // The observer resolves the same way: the instance field first, then the current
                // observer.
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
