/*
 * Stand-in for Microsoft.QualityTools.Testing.Fakes: the shim side. Shim* classes hand each delegate a
 * test sets to ShimRuntime, which checks that the named member exists on the shimmed type (so a shim
 * that no longer matches the parser fails at once) and records it in the open ShimsContext.
 * NOTHING IS DETOURED: see ShimsContext.cs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Microsoft.QualityTools.Testing.Fakes.Shims
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ShimClassAttribute : Attribute
    {
        public ShimClassAttribute(Type shimmedType)
        {
            ShimmedType = shimmedType;
        }

        public Type ShimmedType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ShimMethodAttribute : Attribute
    {
        public ShimMethodAttribute(string name, int bindingFlags)
            : this(name, (BindingFlags)bindingFlags)
        {
        }

        public ShimMethodAttribute(string name, BindingFlags bindingFlags)
        {
            Name = name;
            BindingFlags = bindingFlags;
        }

        public string Name { get; private set; }
        public BindingFlags BindingFlags { get; private set; }
    }

    /// <summary>What a shimmed type does in members that have no shim of their own.</summary>
    public interface IShimBehavior
    {
    }

    public static class ShimBehaviors
    {
        private sealed class NamedBehavior : IShimBehavior
        {
            private readonly string name;

            internal NamedBehavior(string name)
            {
                this.name = name;
            }

            public override string ToString()
            {
                return name;
            }
        }

        /// <summary>Members without a shim throw.</summary>
        public static readonly IShimBehavior NotImplemented = new NamedBehavior("NotImplemented");

        /// <summary>Members without a shim follow whatever behavior is current when called.</summary>
        public static readonly IShimBehavior CurrentProxy = new NamedBehavior("CurrentProxy");

        /// <summary>Allowed only inside a ShimsContext; nothing is detoured, so the behavior is not kept.</summary>
        public static void AttachToType(Type type, IShimBehavior behavior)
        {
            lock (ShimsContext.Sync)
                ShimsContext.Required();
        }
    }

    /// <summary>Base of a shim of static members only.</summary>
    public abstract class ShimBase
    {
        protected ShimBase(Type shimmedType)
        {
            ShimmedType = shimmedType;
        }

        public Type ShimmedType { get; private set; }
    }

    /// <summary>Base of a shim of one object: its per-instance shims apply to Instance only.</summary>
    public abstract class ShimBase<T> : ShimBase
    {
        /// <summary>Wraps a new T whose constructor has not run, as the real framework does.</summary>
        protected ShimBase()
            : this((T)FormatterServices.GetUninitializedObject(typeof(T)))
        {
        }

        protected ShimBase(T instance)
            : base(typeof(T))
        {
            if (instance == null)
                throw new ArgumentNullException("instance");
            Instance = instance;
        }

        public T Instance { get; private set; }
    }

    internal sealed class ShimEntry
    {
        internal Type Type;
        internal object Instance;
        internal string Name;
        internal Type[] ParameterTypes;
        internal Delegate Shim;

        internal bool Matches(Type type, object instance, string name, Type[] parameterTypes)
        {
            return Type == type && ReferenceEquals(Instance, instance) && Name == name
                && ParameterTypes.SequenceEqual(parameterTypes);
        }
    }

    public static class ShimRuntime
    {
        public static void SetShimPublicInstance(Delegate optionalStub, Type receiverType, object optionalReceiver, string name, Type returnType, params Type[] parameterTypes)
        {
            SetShim(optionalStub, receiverType, optionalReceiver, name, returnType, parameterTypes, BindingFlags.Public | BindingFlags.Instance);
        }

        public static void SetShimNonPublicInstance(Delegate optionalStub, Type receiverType, object optionalReceiver, string name, Type returnType, params Type[] parameterTypes)
        {
            SetShim(optionalStub, receiverType, optionalReceiver, name, returnType, parameterTypes, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public static void SetShimPublicStatic(Delegate optionalStub, Type type, string name, Type returnType, params Type[] parameterTypes)
        {
            SetShim(optionalStub, type, null, name, returnType, parameterTypes, BindingFlags.Public | BindingFlags.Static);
        }

        public static void SetShimNonPublicStatic(Delegate optionalStub, Type type, string name, Type returnType, params Type[] parameterTypes)
        {
            SetShim(optionalStub, type, null, name, returnType, parameterTypes, BindingFlags.NonPublic | BindingFlags.Static);
        }

        /// <summary>Shims each member of TInterface on shim.Instance by the same member of target.</summary>
        public static void Bind<T, TShim, TInterface>(TShim shim, TInterface target)
            where TShim : ShimBase<T>
        {
            InterfaceMapping map = typeof(T).GetInterfaceMap(typeof(TInterface));
            for (int i = 0; i < map.InterfaceMethods.Length; i++)
            {
                MethodInfo method = map.InterfaceMethods[i];
                Type[] parameterTypes = method.GetParameters().Select(p => p.ParameterType).ToArray();
                Type delegateType = System.Linq.Expressions.Expression.GetDelegateType(parameterTypes.Concat(new[] { method.ReturnType }).ToArray());
                MethodInfo implementation = map.TargetMethods[i];
                SetShim(Delegate.CreateDelegate(delegateType, target, method), typeof(T), shim.Instance, implementation.Name,
                    implementation.ReturnType, parameterTypes, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            }
        }

        /// <summary>
        /// The shim recorded in the open context for the member on this instance, else the one for all
        /// instances (or the static one); null when there is none or no context is open.
        /// </summary>
        public static Delegate GetShim(Type type, object instance, string name, params Type[] parameterTypes)
        {
            lock (ShimsContext.Sync)
            {
                ShimsContext context = ShimsContext.Open;
                if (context == null)
                    return null;
                ShimEntry entry = context.Shims.FirstOrDefault(e => instance != null && e.Matches(type, instance, name, parameterTypes))
                    ?? context.Shims.FirstOrDefault(e => e.Matches(type, null, name, parameterTypes));
                return entry == null ? null : entry.Shim;
            }
        }

        private static void SetShim(Delegate shim, Type type, object instance, string name, Type returnType, Type[] parameterTypes, BindingFlags flags)
        {
            parameterTypes = parameterTypes ?? Type.EmptyTypes;
            FindMember(type, name, returnType, parameterTypes, flags);
            lock (ShimsContext.Sync)
            {
                ShimsContext context = ShimsContext.Required();
                context.Shims.RemoveAll(e => e.Matches(type, instance, name, parameterTypes));
                if (shim != null)
                    context.Shims.Add(new ShimEntry { Type = type, Instance = instance, Name = name, ParameterTypes = parameterTypes, Shim = shim });
            }
        }

        private static void FindMember(Type type, string name, Type returnType, Type[] parameterTypes, BindingFlags flags)
        {
            MethodBase member;
            if (name == ".cctor")
                member = type.TypeInitializer;
            else if (name == ".ctor")
                member = type.GetConstructor(flags, null, parameterTypes, null);
            else
            {
                MethodInfo method = type.GetMethod(name, flags, null, parameterTypes, null);
                member = method != null && method.ReturnType == returnType ? method : null;
            }
            if (member == null)
                throw new MissingMemberException(type.FullName, name + "(" + string.Join(", ", parameterTypes.Select(t => t.Name)) + ")");
        }
    }
}
