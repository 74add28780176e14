/*
 * Stands in for ParserExeption in tests. Each overridable Exception member handles a call in a
 * fixed order. It first reports the call to the observer, if there is one. It then runs the test's
 * delegate for that member, or the real base member when CallBase is true, or otherwise asks
 * InstanceBehavior for a result. On first access, HelpLink and Source can switch to a shared value
 * holder taken from the behavior, so a value written through the setter comes back on later reads.
 * CallBase, InstanceBehavior and InstanceObserver are per-instance state that every member reads.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.Serialization;


    /// <summary>Stub type of Parser.ParserExeption</summary>
    [StubClass(typeof(ParserExeption))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of ParserExeption")]
    public class StubParserExeption : ParserExeption, IStub<ParserExeption>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>Initializes a new instance.</summary>
        public StubParserExeption() {
            // Construction adds nothing beyond ParserExeption's own parameterless constructor;
            // InitializeStub has an empty body.
            this.InitializeStub();
        }
        
        /// <summary>Initializes a new instance.</summary>
        public StubParserExeption(string m) : 
                base(m) 
        {
            // m goes to the base constructor, but Message is overridden below. With CallBase false
            // and no MessageGet, new StubParserExeption("bad").Message returns whatever
            // InstanceBehavior produces, not "bad".
            this.InitializeStub();
        }
        
        /// <summary>Initializes a new instance.</summary>
        public StubParserExeption(string m, System.Exception ie) : 
                base(m, ie) 
        {
            // InnerException has no override here, so it returns the ie stored by the base
            // constructor whatever CallBase is set to.
            this.InitializeStub();
        }
        
        
        /// <summary>Sets the stub of Exception.get_HelpLink()</summary>
        public FakesDelegates.Func<string> HelpLinkGet;
        
        /// <summary>Sets the stub of Exception.set_HelpLink(String value)</summary>
        public FakesDelegates.Action<string> HelpLinkSetString;
        
        /// <summary>Attaches a backing field to stubs of HelpLink</summary>
        public void AttachBackingFieldToHelpLink() {
            // This is either the behavior assigned to this instance or the fallback returned by
            // StubBehaviors.GetValueOrCurrent.
            IStubBehavior backing = ((IStub)(this)).InstanceBehavior;
            string value;
            // Attaching happens only when the test has set up no route of its own: no getter, no
            // setter and CallBase false. A delegate or CallBase set by the test is therefore never
            // overwritten. The behavior must also supply a starting value.
            if ((((this.HelpLinkGet == null) 
                        && (this.HelpLinkSetString == null)) 
                        && (this.___callBase == false)) 
                        && backing.TryGetValue(this, out value)) {
                // The getter and setter share one holder. After HelpLink = "a", a read returns "a"
                // instead of asking the behavior again.
                StubValueHolder<string> valueHolder = new StubValueHolder<string>(value);
                this.HelpLinkGet = valueHolder.GetGetter();
                this.HelpLinkSetString = valueHolder.GetSetter();
            }
        }
        
        /// <summary>Sets the value stub of Exception.get_HelpLink()</summary>
        public override string HelpLink {
            get {
                // This runs before dispatch on every get and set, so the first access can install
                // the holder. Afterwards HelpLinkGet is non-null and the check fails at once.
                this.AttachBackingFieldToHelpLink();
                IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
                if ((observer != null)) {
                    // The true argument binds the HelpLink getter declared on System.Exception.
                    // The observer sees the call before any handler runs, so the call is recorded
                    // even if the handler throws.
                    FakesDelegates.Func<string> check = ((FakesDelegates.Func<string>)(StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(System.Exception), "HelpLink", true, typeof(string))));
                    observer.Enter(typeof(System.Exception), check);
                }
                // The test delegate comes first, then the real base property, then the behavior.
                // Setting HelpLinkGet therefore overrides CallBase.
                if ((this.HelpLinkGet != null)) {
                    return this.HelpLinkGet();
                }
                if (this.___callBase) {
                    return base.HelpLink;
                }
                // Reached only with no delegate and CallBase false. The behavior is given the
                // accessor name get_HelpLink to decide the result.
                return ((IStub)(this)).InstanceBehavior.Result<StubParserExeption, string>(this, "get_HelpLink");
            }
            set {
                this.AttachBackingFieldToHelpLink();
                IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
                if ((observer != null)) {
                    // The false argument binds the setter, and value is passed on to the observer
                    // so the recorded call includes the assigned text.
                    FakesDelegates.Action<string> check = ((FakesDelegates.Action<string>)(StubRuntime.BindProperty(typeof(FakesDelegates.Action<string>), this, typeof(System.Exception), "HelpLink", false, typeof(string))));
                    observer.Enter(typeof(System.Exception), check, value);
                }
                // Returning here means neither the base property nor the behavior sees the
                // assigned value.
                if ((this.HelpLinkSetString != null)) {
                    this.HelpLinkSetString(value);
                    return;
                }
                if (this.___callBase) {
                    base.HelpLink = value;
                    return;
                }
                ((IStub)(this)).InstanceBehavior.VoidResult<StubParserExeption>(this, "set_HelpLink");
            }
        }
        
        /// <summary>Sets the stub of Exception.get_Message()</summary>
        public FakesDelegates.Func<string> MessageGet;
        
        /// <summary>Sets the value stub of Exception.get_Message()</summary>
        public override string Message {
            // Message has no backing-field step. Without MessageGet or CallBase, every read asks
            // the behavior again.
            get {
                IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
                if ((observer != null)) {
                    FakesDelegates.Func<string> check = ((FakesDelegates.Func<string>)(StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(System.Exception), "Message", true, typeof(string))));
                    observer.Enter(typeof(System.Exception), check);
                }
                if ((this.MessageGet != null)) {
                    return this.MessageGet();
                }
                if (this.___callBase) {
                    return base.Message;
                }
                return ((IStub)(this)).InstanceBehavior.Result<StubParserExeption, string>(this, "get_Message");
            }
        }
        
        /// <summary>Sets the stub of Exception.get_Source()</summary>
        public FakesDelegates.Func<string> SourceGet;
        
        /// <summary>Sets the stub of Exception.set_Source(String value)</summary>
        public FakesDelegates.Action<string> SourceSetString;
        
        /// <summary>Attaches a backing field to stubs of Source</summary>
        public void AttachBackingFieldToSource() {
            IStubBehavior backing = ((IStub)(this)).InstanceBehavior;
            string value;
            // Uses the same rule as HelpLink, with its own getter and setter, so attaching one
            // property never touches the other.
            if ((((this.SourceGet == null) 
                        && (this.SourceSetString == null)) 
                        && (this.___callBase == false)) 
                        && backing.TryGetValue(this, out value)) {
                StubValueHolder<string> valueHolder = new StubValueHolder<string>(value);
                this.SourceGet = valueHolder.GetGetter();
                this.SourceSetString = valueHolder.GetSetter();
            }
        }
        
        /// <summary>Sets the value stub of Exception.get_Source()</summary>
        public override string Source {
            get {
                // Attaching before the observer and handler checks means the very first read of
                // Source can already be served by the holder.
                this.AttachBackingFieldToSource();
                IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
                if ((observer != null)) {
                    FakesDelegates.Func<string> check = ((FakesDelegates.Func<string>)(StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(System.Exception), "Source", true, typeof(string))));
                    observer.Enter(typeof(System.Exception), check);
                }
                if ((this.SourceGet != null)) {
                    return this.SourceGet();
                }
                if (this.___callBase) {
                    return base.Source;
                }
                return ((IStub)(this)).InstanceBehavior.Result<StubParserExeption, string>(this, "get_Source");
            }
            set {
                this.AttachBackingFieldToSource();
                IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
                if ((observer != null)) {
                    FakesDelegates.Action<string> check = ((FakesDelegates.Action<string>)(StubRuntime.BindProperty(typeof(FakesDelegates.Action<string>), this, typeof(System.Exception), "Source", false, typeof(string))));
                    observer.Enter(typeof(System.Exception), check, value);
                }
                // A test delegate for Source takes the assignment instead of the base property,
                // even when CallBase is true.
                if ((this.SourceSetString != null)) {
                    this.SourceSetString(value);
                    return;
                }
                if (this.___callBase) {
                    base.Source = value;
                    return;
                }
                ((IStub)(this)).InstanceBehavior.VoidResult<StubParserExeption>(this, "set_Source");
            }
        }
        
        /// <summary>Sets the stub of Exception.get_StackTrace()</summary>
        public FakesDelegates.Func<string> StackTraceGet;
        
        /// <summary>Sets the value stub of Exception.get_StackTrace()</summary>
        public override string StackTrace {
            // StackTrace is get-only on Exception, so only a getter delegate exists and nothing is
            // attached to a holder.
            get {
                IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
                if ((observer != null)) {
                    FakesDelegates.Func<string> check = ((FakesDelegates.Func<string>)(StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(System.Exception), "StackTrace", true, typeof(string))));
                    observer.Enter(typeof(System.Exception), check);
                }
                if ((this.StackTraceGet != null)) {
                    return this.StackTraceGet();
                }
                if (this.___callBase) {
                    return base.StackTrace;
                }
                return ((IStub)(this)).InstanceBehavior.Result<StubParserExeption, string>(this, "get_StackTrace");
            }
        }
        
        /// <summary>Sets the stub of Exception.get_Data()</summary>
        public FakesDelegates.Func<IDictionary> DataGet;
        
        /// <summary>Sets the value stub of Exception.get_Data()</summary>
        public override IDictionary Data {
            get {
                IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
                if ((observer != null)) {
                    FakesDelegates.Func<IDictionary> check = ((FakesDelegates.Func<IDictionary>)(StubRuntime.BindProperty(typeof(FakesDelegates.Func<IDictionary>), this, typeof(System.Exception), "Data", true, typeof(IDictionary))));
                    observer.Enter(typeof(System.Exception), check);
                }
                // The delegate is read into a local once, so the null check and the call use the
                // same delegate even if DataGet is reassigned in between.
                FakesDelegates.Func<IDictionary> handler = this.DataGet;
                if ((handler != null)) {
                    return handler();
                }
                if (this.___callBase) {
                    return base.Data;
                }
                return ((IStub)(this)).InstanceBehavior.Result<StubParserExeption, IDictionary>(this, "get_Data");
            }
        }
        
        /// <summary>Sets the stub of Exception.GetBaseException()</summary>
        public FakesDelegates.Func<System.Exception> GetBaseException01;
        
        /// <summary>Sets the indirect stub of Exception.GetBaseException()</summary>
        public override System.Exception GetBaseException() {
            IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
            if ((observer != null)) {
                // The delegate is bound to this override itself, so invoking it from the observer
                // goes back through this same dispatch.
                FakesDelegates.Func<System.Exception> check = new FakesDelegates.Func<System.Exception>(this.GetBaseException);
                observer.Enter(typeof(System.Exception), check);
            }
            FakesDelegates.Func<System.Exception> handler = this.GetBaseException01;
            if ((handler != null)) {
                return handler();
            }
            if (this.___callBase) {
                return base.GetBaseException();
            }
            // The behavior is keyed by the method name GetBaseException, without a get_ prefix.
            return ((IStub)(this)).InstanceBehavior.Result<StubParserExeption, System.Exception>(this, "GetBaseException");
        }
        
        /// <summary>Sets the stub of Exception.ToString()</summary>
        public FakesDelegates.Func<string> ToString01;
        
        /// <summary>Sets the indirect stub of Exception.ToString()</summary>
        public override string ToString() {
            IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
            if ((observer != null)) {
                // This is bound to the overriding ToString, not to Exception's version.
                FakesDelegates.Func<string> check = new FakesDelegates.Func<string>(this.ToString);
                observer.Enter(typeof(System.Exception), check);
            }
            FakesDelegates.Func<string> handler = this.ToString01;
            if ((handler != null)) {
                return handler();
            }
            if (this.___callBase) {
                return base.ToString();
            }
            return ((IStub)(this)).InstanceBehavior.Result<StubParserExeption, string>(this, "ToString");
        }
        
        /// <summary>Sets the stub of Exception.GetObjectData(SerializationInfo info, StreamingContext context)</summary>
        public FakesDelegates.Action<SerializationInfo, StreamingContext> GetObjectDataSerializationInfoStreamingContext;
        
        /// <summary>Sets the indirect stub of Exception.GetObjectData(SerializationInfo info, StreamingContext context)</summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
            if ((observer != null)) {
                FakesDelegates.Action<SerializationInfo, StreamingContext> check = new FakesDelegates.Action<SerializationInfo, StreamingContext>(this.GetObjectData);
                // The observer receives both info and context as the call's arguments.
                observer.Enter(typeof(System.Exception), check, info, context);
            }
            FakesDelegates.Action<SerializationInfo, StreamingContext> handler = this.GetObjectDataSerializationInfoStreamingContext;
            // A handler replaces serialization completely; Exception's own fields are written to
            // info only on the CallBase path.
            if ((handler != null)) {
                handler(info, context);
                return;
            }
            if (this.___callBase) {
                base.GetObjectData(info, context);
                return;
            }
            ((IStub)(this)).InstanceBehavior.VoidResult<StubParserExeption>(this, "GetObjectData");
        }

        /// <summary>
        /// When true, any member without a test delegate runs ParserExeption's code instead of the
        /// behavior. It also stops HelpLink and Source from attaching a value holder.
        /// </summary>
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
        
        /// <summary>
        /// Defaults to false, so a new stub answers through its behavior until a test opts in.
        /// </summary>
        private bool ___callBase;
        
        public IStubBehavior InstanceBehavior
        {
            get
            {
                // An unset field yields the currently active behavior, so assigning null restores
                // that fallback.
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
                // Like the behavior, a null field falls back to the current observer; when that is
                // null too, members skip notification.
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
