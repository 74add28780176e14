/*
 * Stand-in for Microsoft.QualityTools.Testing.Fakes: the stub side. A Stub* class is a plain subclass
 * that answers a call through the delegate a test set, else through the base member when CallBase is
 * true, else through its behavior; an observer, when set, sees each call first. All of that runs for
 * real here.
 */
using System;
using System.Reflection;

namespace Microsoft.QualityTools.Testing.Fakes.Stubs
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class StubClassAttribute : Attribute
    {
        public StubClassAttribute(Type stubbedType)
        {
            StubbedType = stubbedType;
        }

        public Type StubbedType { get; private set; }
    }

    public interface IStub
    {
        IStubBehavior InstanceBehavior { get; set; }
    }

    public interface IStub<T> : IStub
    {
    }

    public interface IStubObservable
    {
        IStubObserver InstanceObserver { get; set; }
    }

    public interface IPartialStub
    {
        bool CallBase { get; set; }
    }

    /// <summary>Answers the members of a stub that have neither a delegate nor CallBase.</summary>
    public interface IStubBehavior
    {
        TResult Result<TStub, TResult>(TStub target, string name) where TStub : IStub;
        void VoidResult<TStub>(TStub target, string name) where TStub : IStub;
        /// <summary>Gives the starting value of a property backing field; false when it has none.</summary>
        bool TryGetValue<TValue>(object name, out TValue value);
    }

    public interface IStubObserver
    {
        void Enter(Type stubbedType, Delegate stubCall, params object[] args);
    }

    public static class StubBehaviors
    {
        /// <summary>Returns default(T) and does nothing; backing fields start at default(T).</summary>
        public static IStubBehavior DefaultValue
        {
            get { return DefaultValueStubBehavior.Instance; }
        }

        /// <summary>A stub whose InstanceBehavior was not set behaves as DefaultValue.</summary>
        public static IStubBehavior GetValueOrCurrent(IStubBehavior behavior)
        {
            return behavior ?? DefaultValue;
        }

        private sealed class DefaultValueStubBehavior : IStubBehavior
        {
            internal static readonly DefaultValueStubBehavior Instance = new DefaultValueStubBehavior();

            public TResult Result<TStub, TResult>(TStub target, string name) where TStub : IStub
            {
                return default(TResult);
            }

            public void VoidResult<TStub>(TStub target, string name) where TStub : IStub
            {
            }

            public bool TryGetValue<TValue>(object name, out TValue value)
            {
                value = default(TValue);
                return true;
            }
        }
    }

    public static class StubObservers
    {
        /// <summary>A stub whose InstanceObserver was not set has no observer.</summary>
        public static IStubObserver GetValueOrCurrent(IStubObserver observer)
        {
            return observer;
        }
    }

    public static class StubRuntime
    {
        /// <summary>A delegate of delegateType bound to target's getter or setter of the named property.</summary>
        public static Delegate BindProperty(Type delegateType, object target, Type declaringType, string name, bool getter, Type propertyType)
        {
            PropertyInfo property = declaringType.GetProperty(name,
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                null, propertyType, Type.EmptyTypes, null);
            MethodInfo accessor = property == null ? null : (getter ? property.GetGetMethod(true) : property.GetSetMethod(true));
            if (accessor == null)
                throw new MissingMemberException(declaringType.FullName, (getter ? "get_" : "set_") + name);
            return Delegate.CreateDelegate(delegateType, accessor.IsStatic ? null : target, accessor);
        }
    }

    /// <summary>One value shared by a getter and a setter delegate: a property backing field.</summary>
    public sealed class StubValueHolder<T>
    {
        private T value;

        public StubValueHolder(T value)
        {
            this.value = value;
        }

        public FakesDelegates.Func<T> GetGetter()
        {
            return () => value;
        }

        public FakesDelegates.Action<T> GetSetter()
        {
            return v => value = v;
        }
    }
}
