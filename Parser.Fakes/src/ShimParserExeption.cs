/*
 * Lets a test detour the three constructors of ParserExeption for every new object, and redirect
 * the ISerializable members of one wrapped exception to another object. Each constructor shim is
 * chosen by its parameter types, so the overloads that take nothing, a string, or a string with an
 * inner Exception are set separately.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using Parser;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [ShimClass(typeof(ParserExeption))]
    [DebuggerDisplay("Оболочка совместимости для ParserExeption")]
    [DebuggerNonUserCode]
    public class ShimParserExeption : ShimBase<ParserExeption>
    {
        public ShimParserExeption()
        {
        }

        public ShimParserExeption(ParserExeption instance) : base(instance)
        {
        }

        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        public static void BehaveAsNotImplemented()
        {
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Returns this wrapper, so the call can be chained after construction.
        /// </summary>
        public ShimParserExeption Bind(ISerializable target)
        {
            // A null target is rejected before anything is bound, so a failed call leaves the shim
            // unchanged.
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            // Routes the ISerializable members of the wrapped exception, such as GetObjectData, to
            // the matching members of target.
            ShimRuntime.Bind<ParserExeption, ShimParserExeption, ISerializable>(this, target);
            return this;
        }

        public static IShimBehavior Behavior
        {
            set
            {
                ShimBehaviors.AttachToType(typeof(ParserExeption), value);
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ParserExeption> Constructor
        {
            [ShimMethod(".ctor", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value, typeof(ParserExeption), null, ".ctor", typeof(void));
            }
        }

        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ParserExeption, string> ConstructorString
        {
            [ShimMethod(".ctor", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value, typeof(ParserExeption), null, ".ctor", typeof(void), typeof(string));
            }
        }

        /// <summary>
        /// Differs from ConstructorString only by the extra typeof(Exception) in the signature.
        /// Setting one overload leaves the other overloads running normally or as Behavior decides.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ParserExeption, string, Exception> ConstructorStringException
        {
            [ShimMethod(".ctor", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value, typeof(ParserExeption), null, ".ctor", typeof(void), typeof(string), typeof(Exception));
            }
        }
    }
}
