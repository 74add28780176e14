/*
 * Lets unit tests swap out parts of the parser at run time. StubBeus is a Beus built from a file
 * path, and members not configured on it fall back to a behavior and observer chosen per instance
 * or globally. ShimValueSetting detours ValueSetting's constructor and its property getters and
 * setters. The constructor detour covers every object; each property can be detoured either for
 * one wrapped object through Instance or for every object through AllInstances. ShimXmlTagNames
 * and Shim_xmltags can only replace their targets' type initializers. Every shim registers a
 * delegate with ShimRuntime under the member's name, return type and parameter types, and takes
 * effect only while a ShimsContext is open.
 */
namespace Parser.Fakes
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using Microsoft.QualityTools.Testing.Fakes;

    /// <summary>
    ///  Stub type of Parser.Beus
    /// </summary>
    [StubClass(typeof(global::Parser.Beus))]
    [DebuggerDisplay("Stub of Beus")]
    [DebuggerNonUserCode]
    public class StubBeus : global::Parser.Beus, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Parser.Beus>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Backing store for CallBase, which IPartialStub exposes. It starts false and changes only
        /// when a test assigns CallBase.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Null until a test assigns InstanceBehavior. While it is null, the getter resolves to the
        /// global stub behavior, so null here means "use whatever is current".
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        /// <summary>
        /// Same rule as the behavior field: null until assigned, and while null, reads resolve to
        /// the global stub observer.
        /// </summary>
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public StubBeus(String @file)
            : base(@file)
        {
            // Runs only after the Beus constructor has returned for the given path. If that
            // constructor throws, the exception escapes before this line and no stub is returned.
            // InitializeStub has an empty body, so the stub adds no state of its own at
            // construction.
            this.InitializeStub();
        }

        /// <summary>
        /// Gets or sets a value that indicates if the base method should be called instead of the fallback behavior
        /// </summary>
        public bool CallBase
        {
          // Plain read with no side effect, so a test may flip the flag at any point, even between
          // calls on the same stub.
          get { return this.___callBase; }
          // Accepts either value without checks. Because the field is private, this setter is the
          // only way to change it.
          set { this.___callBase = value; }
        }

        /// <summary>
        /// Initializes the stub. This method is called from all constructors.
        /// </summary>
        private void InitializeStub()
        {
        }

        /// <summary>
        /// Gets or sets the instance behavior.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
        {
            // Resolved on every read rather than cached, so the answer can change while the field
            // stays null.
            get
            {
                // GetValueOrCurrent returns the stored behavior when one is set and otherwise the
                // global current one. With the field null, a later change to the global behavior
                // also reaches this stub. Once a non-null value is stored, that value wins
                // regardless of global changes.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            // Storing null does not clear anything else. It only makes the next read fall back to
            // the global behavior again.
            set { this.___instanceBehavior = value; }
        }

        /// <summary>
        /// Gets or sets the instance observer.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
        {
            // Like InstanceBehavior, resolved fresh on each read instead of being copied into the
            // field.
            get
            {
                // Returns the stored observer if one was assigned, otherwise the global current
                // observer, so a stub with no observer of its own follows global changes.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            // Assigning null detaches this stub from its private observer and returns it to the
            // global one on the next read.
            set { this.___instanceObserver = value; }
        }
    }
}

namespace Parser.Fakes
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using Microsoft.QualityTools.Testing.Fakes.Shims;


    /// <summary>
    /// Shim type for <see cref="global::Parser.ValueSetting"/>
    /// </summary>
    [DebuggerNonUserCode, DebuggerDisplay("Оболочка совместимости для ValueSetting")]
    [ShimClass(typeof(global::Parser.ValueSetting))]
    public class ShimValueSetting : ShimBase<global::Parser.ValueSetting>
    {

        /// <summary>
        /// A stub behavior.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Installs the NotImplemented behavior for the whole ValueSetting type. Inside a shims
            // context, any ValueSetting member that has no detour of its own then throws, which
            // exposes calls a test did not plan for.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// A current behavior.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // CurrentProxy defers to whatever the global shim behavior is at call time rather than
            // fixing one now. A later change to the global behavior therefore also applies to
            // ValueSetting.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the default behavior.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // Write-only: there is no getter, so the chosen behavior cannot be read back through
            // this class.
            set
            {
                // Attached to the type, not to Instance, so the fallback covers every ValueSetting
                // object, including ones not wrapped by a ShimValueSetting.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Parser.ValueSetting), value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimValueSetting"/> class.
        /// </summary>
        public ShimValueSetting()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimValueSetting"/> class.
        /// </summary>
        public ShimValueSetting(global::Parser.ValueSetting instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Sets the shim for the method with signature ValueSetting(), similar to "new ValueSetting()".
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting> Constructor
        {
            // Matches only the public, parameterless instance constructor. Other overloads, if any
            // exist, keep running normally.
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The instance argument is null, so every construction in the context is
                // redirected. The delegate receives the new object and runs in place of the real
                // constructor, so any field initializers and the constructor body are skipped and
                // fields keep default values unless the delegate assigns them.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, ".ctor", typeof(void), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.String get_Dimension(), similar to "ValueSetting.Dimension { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.String> DimensionGet
        {
            // The attribute ties this setter to the public instance getter named get_Dimension.
            [ShimMethod("get_Dimension", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Uncurrify wraps the parameterless delegate in one that takes the receiver and
                // ignores it. Passing Instance limits the detour to that one object. Example: new
                // ShimValueSetting(vs) { DimensionGet = () => "mm" } makes vs.Dimension return
                // "mm", while other ValueSetting objects still run the real getter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.String>(value), typeof(global::Parser.ValueSetting), Instance, "get_Dimension", typeof(global::System.String), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_Dimension(System.String), similar to "ValueSetting.Dimension { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.String> DimensionSetString
        {
            // The setter is found by its name, a void return and exactly one String parameter, so
            // the type array below holds a single String instead of the getters' empty array.
            [ShimMethod("set_Dimension", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Once detoured, the real setter body no longer runs for Instance. A later
                // Dimension read therefore still returns the old value unless DimensionGet is
                // shimmed as well.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.String>(value), typeof(global::Parser.ValueSetting), Instance, "set_Dimension", typeof(void), new global::System.Type[] { typeof(global::System.String) });
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.Int32 get_EnumID(), similar to "ValueSetting.EnumID { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> EnumIDGet
        {
            // Detours only the EnumID getter; the EnumID setter is detoured separately.
            [ShimMethod("get_EnumID", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Example: EnumIDGet = () => 3 makes every EnumID read on Instance yield 3,
                // whatever value the setter was given before or after.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Int32>(value), typeof(global::Parser.ValueSetting), Instance, "get_EnumID", typeof(global::System.Int32), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_EnumID(System.Int32), similar to "ValueSetting.EnumID { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> EnumIDSetInt32
        {
            // Bound by name, void return and one Int32 parameter; all three must agree with the
            // real setter for the detour to attach.
            [ShimMethod("set_EnumID", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Useful for recording writes. Example: int seen = -1; EnumIDSetInt32 = v => seen
                // = v; after Instance.EnumID = 4, seen is 4 and the object's own EnumID is not
                // changed.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Int32>(value), typeof(global::Parser.ValueSetting), Instance, "set_EnumID", typeof(void), new global::System.Type[] { typeof(global::System.Int32) });
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.Int32 get_FormatID(), similar to "ValueSetting.FormatID { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> FormatIDGet
        {
            // Covers reads of FormatID on Instance only; AllInstances.FormatIDGet is the per-type
            // counterpart.
            [ShimMethod("get_FormatID", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The return type argument must be Int32 to match the real getter. The delegate's
                // int result is handed to the caller unchanged, negative values included.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Int32>(value), typeof(global::Parser.ValueSetting), Instance, "get_FormatID", typeof(global::System.Int32), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_FormatID(System.Int32), similar to "ValueSetting.FormatID { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> FormatIDSetInt32
        {
            // The argument a caller passes reaches the delegate as its only parameter; the
            // receiver is dropped by Uncurrify.
            [ShimMethod("set_FormatID", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // While the detour is active, FormatID writes on Instance have no effect on the
                // object unless the delegate itself stores the value somewhere.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Int32>(value), typeof(global::Parser.ValueSetting), Instance, "set_FormatID", typeof(void), new global::System.Type[] { typeof(global::System.Int32) });
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.Int32 get_GroupID(), similar to "ValueSetting.GroupID { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> GroupIDGet
        {
            // Paired with GroupIDSetInt32 below; each must be assigned separately, since shimming
            // one leaves the other on the real code.
            [ShimMethod("get_GroupID", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Example: GroupIDGet = () => 0 makes Instance report group 0 even if the real
                // setter stored another value earlier in the test.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Int32>(value), typeof(global::Parser.ValueSetting), Instance, "get_GroupID", typeof(global::System.Int32), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_GroupID(System.Int32), similar to "ValueSetting.GroupID { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> GroupIDSetInt32
        {
            // Matches the one-Int32-parameter setter of GroupID only.
            [ShimMethod("set_GroupID", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The detour replaces the whole setter body, so any checks or side effects the
                // real setter performs do not happen for Instance.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Int32>(value), typeof(global::Parser.ValueSetting), Instance, "set_GroupID", typeof(void), new global::System.Type[] { typeof(global::System.Int32) });
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.Int32 get_Index(), similar to "ValueSetting.Index { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> IndexGet
        {
            // Detours Index reads for the wrapped object; other ValueSetting objects are
            // unaffected.
            [ShimMethod("get_Index", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Returns whatever int the delegate produces; no range is enforced here, so a test
                // may return values such as -1 or int.MaxValue to drive edge cases.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Int32>(value), typeof(global::Parser.ValueSetting), Instance, "get_Index", typeof(global::System.Int32), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_Index(System.Int32), similar to "ValueSetting.Index { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> IndexSetInt32
        {
            // Bound by name and by a single Int32 parameter.
            [ShimMethod("set_Index", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Replaces the setter for Instance only. To observe the written value, the
                // delegate must capture it itself.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Int32>(value), typeof(global::Parser.ValueSetting), Instance, "set_Index", typeof(void), new global::System.Type[] { typeof(global::System.Int32) });
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.Collections.Generic.List`1[System.Byte] get_IndexesBinaryList(), similar to "ValueSetting.IndexesBinaryList { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.List<global::System.Byte>> IndexesBinaryListGet
        {
            // Return type is the closed generic List<byte>, which the type argument below must
            // name exactly.
            [ShimMethod("get_IndexesBinaryList", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The delegate's list goes straight to the caller. If it returns one captured
                // list, every read shares that object, so changes a caller makes show up in later
                // reads; returning null hands null to the caller.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Collections.Generic.List<global::System.Byte>>(value), typeof(global::Parser.ValueSetting), Instance, "get_IndexesBinaryList", typeof(global::System.Collections.Generic.List<global::System.Byte>), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_IndexesBinaryList(System.Collections.Generic.List`1[System.Byte]), similar to "ValueSetting.IndexesBinaryList { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.List<global::System.Byte>> IndexesBinaryListSetListOfByte
        {
            // The one parameter type is List<byte>, the same closed generic type the real setter
            // takes.
            [ShimMethod("set_IndexesBinaryList", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The delegate receives the caller's list object itself, not a copy made here, so
                // later changes the caller makes to that list are visible to anything the delegate
                // kept.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Collections.Generic.List<global::System.Byte>>(value), typeof(global::Parser.ValueSetting), Instance, "set_IndexesBinaryList", typeof(void), new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::System.Byte>) });
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.Byte get_IsEdit(), similar to "ValueSetting.IsEdit { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Byte> IsEditGet
        {
            // IsEdit is typed Byte, not Boolean, so the delegate must produce a byte.
            [ShimMethod("get_IsEdit", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Example: IsEditGet = () => 1 compiles because the constant fits in a byte, while
                // () => 300 does not, as 300 is outside the byte range of 0 to 255.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Byte>(value), typeof(global::Parser.ValueSetting), Instance, "get_IsEdit", typeof(global::System.Byte), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_IsEdit(System.Byte), similar to "ValueSetting.IsEdit { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Byte> IsEditSetByte
        {
            // Bound by name and one Byte parameter; an int-typed delegate would not fit this
            // property.
            [ShimMethod("set_IsEdit", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Replaces the IsEdit setter on Instance; written bytes are only seen by the
                // delegate, not stored in the object.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Byte>(value), typeof(global::Parser.ValueSetting), Instance, "set_IsEdit", typeof(void), new global::System.Type[] { typeof(global::System.Byte) });
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.Single get_MaxValue(), similar to "ValueSetting.MaxValue { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Single> MaxValueGet
        {
            // MaxValue is a Single, so the delegate returns a float.
            [ShimMethod("get_MaxValue", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Example: MaxValueGet = () => 2.5f works, while a double literal such as 2.5
                // without the f suffix does not convert implicitly to float.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Single>(value), typeof(global::Parser.ValueSetting), Instance, "get_MaxValue", typeof(global::System.Single), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_MaxValue(System.Single), similar to "ValueSetting.MaxValue { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Single> MaxValueSetSingle
        {
            // Bound by name and one Single parameter.
            [ShimMethod("set_MaxValue", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Replaces the setter body for Instance, so MaxValue on the object itself keeps
                // its earlier value.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Single>(value), typeof(global::Parser.ValueSetting), Instance, "set_MaxValue", typeof(void), new global::System.Type[] { typeof(global::System.Single) });
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.Single get_MinValue(), similar to "ValueSetting.MinValue { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Single> MinValueGet
        {
            // Independent of MaxValueGet: shimming one leaves the other on the real getter.
            [ShimMethod("get_MinValue", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Because the two getters are detoured separately, a test can make MinValue exceed
                // MaxValue, for example 10f against 1f. Nothing here checks the pair.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Single>(value), typeof(global::Parser.ValueSetting), Instance, "get_MinValue", typeof(global::System.Single), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_MinValue(System.Single), similar to "ValueSetting.MinValue { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Single> MinValueSetSingle
        {
            // Bound by name and one Single parameter, mirroring MaxValueSetSingle.
            [ShimMethod("set_MinValue", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The real setter does not run for Instance while this detour is active.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Single>(value), typeof(global::Parser.ValueSetting), Instance, "set_MinValue", typeof(void), new global::System.Type[] { typeof(global::System.Single) });
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.Int32 get_Position(), similar to "ValueSetting.Position { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> PositionGet
        {
            // Detours Position reads on the wrapped object only.
            [ShimMethod("get_Position", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The int the delegate returns reaches the caller as is; no bounds are applied
                // here.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Int32>(value), typeof(global::Parser.ValueSetting), Instance, "get_Position", typeof(global::System.Int32), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_Position(System.Int32), similar to "ValueSetting.Position { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> PositionSetInt32
        {
            // Bound by name and one Int32 parameter.
            [ShimMethod("set_Position", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Writes to Position on Instance go only to the delegate.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.Int32>(value), typeof(global::Parser.ValueSetting), Instance, "set_Position", typeof(void), new global::System.Type[] { typeof(global::System.Int32) });
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature System.String get_Range(), similar to "ValueSetting.Range { get; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.String> RangeGet
        {
            // Range is a String; the delegate may return null or an empty string, and either is
            // passed to the caller unchanged.
            [ShimMethod("get_Range", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Same Uncurrify and Instance binding as the other getters: one object, with the
                // receiver dropped.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.String>(value), typeof(global::Parser.ValueSetting), Instance, "get_Range", typeof(global::System.String), new global::System.Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature Void set_Range(System.String), similar to "ValueSetting.Range { set; }".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.String> RangeSetString
        {
            // Bound by name and one String parameter.
            [ShimMethod("set_Range", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Last per-object detour. Like the others, it stops the real setter from running
                // for Instance.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.ValueSetting, global::System.String>(value), typeof(global::Parser.ValueSetting), Instance, "set_Range", typeof(void), new global::System.Type[] { typeof(global::System.String) });
            }
        }

        /// <summary>
        /// Shims for all instances of ValueSetting.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the shim static for the method with signature System.String get_Dimension(), similar to "ValueSetting.Dimension { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.String> DimensionGet
            {
                // Here the delegate receives the ValueSetting it runs on, so one delegate can
                // answer differently per object.
                [ShimMethod("get_Dimension", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // The instance argument is null, so every ValueSetting is affected, including
                    // ones created before the assignment, for as long as the context is open.
                    // Reading s.Dimension inside this delegate calls the detour again and recurses
                    // without end.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_Dimension", typeof(global::System.String), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_Dimension(System.String), similar to "ValueSetting.Dimension { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.String> DimensionSetString
            {
                // Gets both the target object and the new value, so a test can record which object
                // was written.
                [ShimMethod("set_Dimension", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Applies to every object's Dimension setter; none of them store the value
                    // unless the delegate does.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_Dimension", typeof(void), new global::System.Type[] { typeof(global::System.String) });
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature System.Int32 get_EnumID(), similar to "ValueSetting.EnumID { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.Int32> EnumIDGet
            {
                // Per-type EnumID getter: the delegate is passed the receiver explicitly instead
                // of being bound to one object.
                [ShimMethod("get_EnumID", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Example: EnumIDGet = s => 5 makes EnumID read 5 on every ValueSetting in the
                    // context.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_EnumID", typeof(global::System.Int32), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_EnumID(System.Int32), similar to "ValueSetting.EnumID { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.Int32> EnumIDSetInt32
            {
                // Receives receiver and value as its two arguments.
                [ShimMethod("set_EnumID", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Covers every ValueSetting's EnumID setter, whether or not the object is
                    // wrapped by a ShimValueSetting.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_EnumID", typeof(void), new global::System.Type[] { typeof(global::System.Int32) });
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature System.Int32 get_FormatID(), similar to "ValueSetting.FormatID { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.Int32> FormatIDGet
            {
                // Per-type FormatID getter; the delegate decides from the receiver it is passed.
                [ShimMethod("get_FormatID", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // A null instance means the detour is registered for the type as a whole.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_FormatID", typeof(global::System.Int32), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_FormatID(System.Int32), similar to "ValueSetting.FormatID { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.Int32> FormatIDSetInt32
            {
                // Two-argument delegate: the ValueSetting being written and the new int.
                [ShimMethod("set_FormatID", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Replaces FormatID writes on all objects; writes are not stored unless the
                    // delegate stores them.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_FormatID", typeof(void), new global::System.Type[] { typeof(global::System.Int32) });
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature System.Int32 get_GroupID(), similar to "ValueSetting.GroupID { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.Int32> GroupIDGet
            {
                // Per-type GroupID getter.
                [ShimMethod("get_GroupID", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Example: GroupIDGet = s => 2 puts every ValueSetting into group 2 for the
                    // duration of the context.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_GroupID", typeof(global::System.Int32), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_GroupID(System.Int32), similar to "ValueSetting.GroupID { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.Int32> GroupIDSetInt32
            {
                // Receives the receiver and the new GroupID.
                [ShimMethod("set_GroupID", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // All GroupID writes go to the delegate instead of the real setter.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_GroupID", typeof(void), new global::System.Type[] { typeof(global::System.Int32) });
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature System.Int32 get_Index(), similar to "ValueSetting.Index { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.Int32> IndexGet
            {
                // Per-type Index getter; a delegate can number objects itself, for example by
                // keeping a counter keyed on the receiver.
                [ShimMethod("get_Index", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // A null instance means the detour applies to every ValueSetting in the
                    // context.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_Index", typeof(global::System.Int32), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_Index(System.Int32), similar to "ValueSetting.Index { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.Int32> IndexSetInt32
            {
                // Receives the object and the new Index.
                [ShimMethod("set_Index", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Detours Index writes on all objects.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_Index", typeof(void), new global::System.Type[] { typeof(global::System.Int32) });
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature System.Collections.Generic.List`1[System.Byte] get_IndexesBinaryList(), similar to "ValueSetting.IndexesBinaryList { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.Collections.Generic.List<global::System.Byte>> IndexesBinaryListGet
            {
                // Per-type list getter. Returning one shared list from this delegate makes every
                // object expose the same list instance.
                [ShimMethod("get_IndexesBinaryList", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // The return type argument must name List<byte> exactly for the getter to
                    // match.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_IndexesBinaryList", typeof(global::System.Collections.Generic.List<global::System.Byte>), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_IndexesBinaryList(System.Collections.Generic.List`1[System.Byte]), similar to "ValueSetting.IndexesBinaryList { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.Collections.Generic.List<global::System.Byte>> IndexesBinaryListSetListOfByte
            {
                // Receives each object along with the list being assigned to it.
                [ShimMethod("set_IndexesBinaryList", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Applies to every ValueSetting's list setter; the real setter body is skipped
                    // for all of them.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_IndexesBinaryList", typeof(void), new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::System.Byte>) });
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature System.Byte get_IsEdit(), similar to "ValueSetting.IsEdit { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.Byte> IsEditGet
            {
                // Per-type IsEdit getter; the delegate returns a byte for each receiver.
                [ShimMethod("get_IsEdit", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Example: IsEditGet = s => 0 makes IsEdit read 0 on every object.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_IsEdit", typeof(global::System.Byte), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_IsEdit(System.Byte), similar to "ValueSetting.IsEdit { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.Byte> IsEditSetByte
            {
                // Receives the object and the new byte.
                [ShimMethod("set_IsEdit", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // All IsEdit writes go to the delegate instead of the objects.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_IsEdit", typeof(void), new global::System.Type[] { typeof(global::System.Byte) });
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature System.Single get_MaxValue(), similar to "ValueSetting.MaxValue { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.Single> MaxValueGet
            {
                // Per-type MaxValue getter returning a float per receiver.
                [ShimMethod("get_MaxValue", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Example: MaxValueGet = s => 100f makes every MaxValue read 100.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_MaxValue", typeof(global::System.Single), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_MaxValue(System.Single), similar to "ValueSetting.MaxValue { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.Single> MaxValueSetSingle
            {
                // Receives the object and the new Single.
                [ShimMethod("set_MaxValue", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Replaces MaxValue writes on all objects.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_MaxValue", typeof(void), new global::System.Type[] { typeof(global::System.Single) });
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature System.Single get_MinValue(), similar to "ValueSetting.MinValue { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.Single> MinValueGet
            {
                // Per-type MinValue getter; detouring it alone leaves MaxValue on the real getter.
                [ShimMethod("get_MinValue", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // A null instance registers this for the type, so every MinValue read passes
                    // through the delegate.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_MinValue", typeof(global::System.Single), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_MinValue(System.Single), similar to "ValueSetting.MinValue { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.Single> MinValueSetSingle
            {
                // Receives the object and the new Single.
                [ShimMethod("set_MinValue", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Detours MinValue writes for every object.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_MinValue", typeof(void), new global::System.Type[] { typeof(global::System.Single) });
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature System.Int32 get_Position(), similar to "ValueSetting.Position { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.Int32> PositionGet
            {
                // Per-type Position getter.
                [ShimMethod("get_Position", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Example: PositionGet = s => 0 makes every ValueSetting report position 0.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_Position", typeof(global::System.Int32), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_Position(System.Int32), similar to "ValueSetting.Position { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.Int32> PositionSetInt32
            {
                // Receives the object and the new Position.
                [ShimMethod("set_Position", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // All Position writes on every object go to the delegate.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_Position", typeof(void), new global::System.Type[] { typeof(global::System.Int32) });
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature System.String get_Range(), similar to "ValueSetting.Range { get; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.ValueSetting, global::System.String> RangeGet
            {
                // Per-type Range getter; may return null or empty strings per receiver.
                [ShimMethod("get_Range", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // A null instance applies the detour to every ValueSetting.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "get_Range", typeof(global::System.String), new global::System.Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim static for the method with signature Void set_Range(System.String), similar to "ValueSetting.Range { set; }".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.ValueSetting, global::System.String> RangeSetString
            {
                // Receives the object and the new Range string.
                [ShimMethod("set_Range", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Last member of the per-type group: Range writes on every object are replaced
                    // by the delegate.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.ValueSetting), null, "set_Range", typeof(void), new global::System.Type[] { typeof(global::System.String) });
                }
            }
        }
    }

    /// <summary>
    /// Shim type for <see cref="global::Parser.XmlTagNames"/>
    /// </summary>
    [DebuggerNonUserCode, DebuggerDisplay("Оболочка совместимости для XmlTagNames")]
    [ShimClass(typeof(global::Parser.XmlTagNames))]
    public sealed class ShimXmlTagNames : ShimBase
    {
        /// <summary>
        /// Private constructor: the class is used only through its static members, since its one
        /// detour targets the type initializer, which belongs to the type rather than to any
        /// object.
        /// </summary>
        private ShimXmlTagNames() : base(typeof(global::Parser.XmlTagNames))
        {
        }

        /// <summary>
        /// A stub behavior.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Makes any XmlTagNames member without its own detour throw inside a shims context.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// A current behavior.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Hands unshimmed XmlTagNames members to the global shim behavior that is current at
            // call time.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the default behavior.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // Write-only, like the ValueSetting version.
            set
            {
                // The behavior covers the whole XmlTagNames type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Parser.XmlTagNames), value);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature static XmlTagNames&#46;cctor(), similar to "XmlTagNames{}".
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action StaticConstructor
        {
            // Type initializers are private and static, which is why this binds with Static |
            // NonPublic.
            [ShimMethod(".cctor", BindingFlags.Static | BindingFlags.NonPublic)]
            set
            {
                // The runtime runs a type initializer at most once per application domain, on
                // first use. Setting this only matters inside the context before XmlTagNames is
                // first touched. If the detour is in place first, () => { } skips the initializer,
                // and static fields it would fill keep defaults such as null or 0.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Parser.XmlTagNames), ".cctor", typeof(void), new global::System.Type[0]);
            }
        }
    }

    /// <summary>
    /// Shim type for <see cref="global::Parser._xmltags"/>
    /// </summary>
    [DebuggerNonUserCode, DebuggerDisplay("Оболочка совместимости для _xmltags")]
    [ShimClass(typeof(global::Parser._xmltags))]
    public sealed class Shim_xmltags : ShimBase
    {
        /// <summary>
        /// Private constructor, as with ShimXmlTagNames: only the static members are meant to be
        /// used.
        /// </summary>
        private Shim_xmltags() : base(typeof(global::Parser._xmltags))
        {
        }

        /// <summary>
        /// A stub behavior.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Makes _xmltags members that have no detour throw inside a shims context.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// A current behavior.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Unshimmed _xmltags members follow the global shim behavior in effect at call time.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the default behavior.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // No getter, so the attached behavior cannot be read back.
            set
            {
                // Attaches the behavior to the _xmltags type as a whole.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Parser._xmltags), value);
            }
        }

        /// <summary>
        /// Sets the shim for the method with signature static _xmltags&#46;cctor(), similar to "_xmltags{}".
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action StaticConstructor
        {
            // Binds to the private static type initializer of _xmltags, the only member this class
            // can detour.
            [ShimMethod(".cctor", BindingFlags.Static | BindingFlags.NonPublic)]
            set
            {
                // Needs no instance argument, as the initializer is static. It takes effect only
                // if assigned before _xmltags is first used in the process; after the initializer
                // has run once, assigning it has no further effect.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Parser._xmltags), ".cctor", typeof(void), new global::System.Type[0]);
            }
        }
    }
}
