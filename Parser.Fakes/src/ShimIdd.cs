/*
 * Lets a unit test replace what an Idd does, one member at a time, by assigning delegates to
 * properties whose setters register detours with the Fakes shim runtime. The properties on ShimIdd
 * itself bind to the single Idd held in Instance. The nested AllInstances properties, the static
 * converter properties and Constructor bind to the Idd type as a whole, and Behavior decides what
 * happens on Idd members that no delegate covers. Every registration names its target by member
 * name, return type and parameter types, so those three must match Idd's declaration exactly.
 * Detours take effect only inside a ShimsContext and end when that context is disposed, so a test
 * opens the context before it assigns any property here.
 */
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Instances;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Parser.Fakes
{
    /// <summary>
    /// Every property here is write-only, so a test cannot read back which delegate is in force.
    /// Each assignment hands the delegate to ShimRuntime together with a description of the target
    /// member. The getter and setter of one Idd property are separate detours. For example, after
    /// FieldGet is set to () =&gt; 7, a call idd.Field = 3 still runs the unshimmed set_Field, and
    /// idd.Field keeps returning 7.
    /// </summary>
    [ShimClass(typeof(Idd))]
    [DebuggerDisplay("Оболочка совместимости для Idd")]
    [DebuggerNonUserCode]
    public class ShimIdd : ShimBase<Idd>
    {
        /// <summary>
        /// Leaves creating the wrapped Idd to ShimBase, and that Idd becomes Instance. The
        /// per-instance properties below detour only calls made on that Instance.
        /// </summary>
        public ShimIdd() {}

        /// <summary>
        /// Wraps an Idd that the test already holds. Per-instance detours then apply to calls on
        /// that exact object and leave other Idd objects running their own code.
        /// </summary>
        public ShimIdd(Idd instance): base(instance) {}

        /// <summary>
        /// Attaches the proxy behavior to the Idd type. This behavior defers to
        /// ShimBehaviors.Current each time a call is made, so a global behavior chosen later still
        /// governs Idd members that have no delegate.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Makes any Idd member without an assigned delegate throw when it is called inside the
        /// context. A test therefore fails at once when the code under test reaches a member the
        /// test did not plan for.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// The chosen behavior is attached to typeof(Idd) as a whole, not to the Instance of one
        /// shim. It therefore covers every instance and static member of Idd that lacks a delegate
        /// of its own.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                
                ShimBehaviors.AttachToType(typeof(Idd), value);
            }
        }

        /// <summary>
        /// Replaces the Cluster getter for Instance only. The test's delegate takes no arguments,
        /// and Uncurrify wraps it into the instance-taking form that the runtime stores, ignoring
        /// the Idd it is handed.
        /// </summary>
        public FakesDelegates.Func<ushort> ClusterGet
        {
            [ShimMethod("get_Cluster", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                // The empty Type array says that get_Cluster takes no parameters, and
                // typeof(ushort) gives its return type. If Cluster on Idd changes type, this
                // description stops matching the real member.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "get_Cluster", typeof(ushort), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Detours writes of Cluster on Instance, and the delegate receives the ushort being
        /// assigned. The real setter is skipped, so ClusterGet sees nothing of the write unless the
        /// test links the two delegates through a captured variable.
        /// </summary>
        public FakesDelegates.Action<ushort> ClusterSetUInt16
        {
            [ShimMethod("set_Cluster", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                // The single ushort parameter matches the value argument of set_Cluster, and the
                // void return type marks the member as a setter.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "set_Cluster", typeof(void), new System.Type[] {typeof(ushort)}); 
            }
        }

        /// <summary>
        /// This property is static because a constructor has no object before it runs. The delegate
        /// receives the Idd under construction, and the null instance argument makes it run for
        /// every Idd built through the parameterless constructor while the context lives.
        /// </summary>
        public static FakesDelegates.Action<Idd> Constructor
        {
            [ShimMethod(".ctor", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                // No Uncurrify is needed here, because Action<Idd> already takes the object as its
                // first argument, which is the form the runtime needs.
                ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, ".ctor", typeof(void), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Detours reads of DeviceName on Instance. By returning null or an empty string from the
        /// delegate, a test can reach the callers' handling of those cases without building a
        /// record that holds them.
        /// </summary>
        public FakesDelegates.Func<string> DeviceNameGet
        {
            [ShimMethod("get_DeviceName", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                // The name, the string return type and the empty parameter list together must
                // identify get_DeviceName on Idd.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "get_DeviceName", typeof(string), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Receives each string assigned to DeviceName on Instance. To check what the code under
        /// test wrote, the delegate can copy the value into a local variable of the test.
        /// </summary>
        public FakesDelegates.Action<string> DeviceNameSetString
        {
            [ShimMethod("set_DeviceName", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "set_DeviceName", typeof(void), new System.Type[] {typeof(string)}); 
            }
        }

        /// <summary>
        /// Field is read here as a ushort, and FieldNumber below is a string. The two are detoured
        /// separately, so shimming one leaves the other running its real code.
        /// </summary>
        public FakesDelegates.Func<ushort> FieldGet
        {
            [ShimMethod("get_Field", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                // Registers get_Field with a ushort return type and no parameters, bound to
                // Instance.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "get_Field", typeof(ushort), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// This is the string-typed read that sits alongside FieldGet for Instance. When both are
        /// shimmed, the test alone decides whether they agree, for example FieldGet returning 12
        /// and FieldNumberGet returning "12".
        /// </summary>
        public FakesDelegates.Func<string> FieldNumberGet
        {
            [ShimMethod("get_FieldNumber", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "get_FieldNumber", typeof(string), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Detours writes of FieldNumber on Instance. Because the real setter is skipped, any side
        /// effect it has on the rest of the object is lost while the detour is in place.
        /// </summary>
        public FakesDelegates.Action<string> FieldNumberSetString
        {
            [ShimMethod("set_FieldNumber", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "set_FieldNumber", typeof(void), new System.Type[] {typeof(string)}); 
            }
        }

        /// <summary>
        /// Detours set_Field on Instance. Pairing this with FieldGet over one captured local makes
        /// writes visible to later reads: setting 5 and then reading gives 5.
        /// </summary>
        public FakesDelegates.Action<ushort> FieldSetUInt16
        {
            [ShimMethod("set_Field", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "set_Field", typeof(void), new System.Type[] {typeof(ushort)}); 
            }
        }

        /// <summary>
        /// HiReg and LowReg are separate ushort detours. Code that reads both sees each delegate's
        /// result on its own, so a test that needs specific values in both must shim both, for
        /// example 1 and 2.
        /// </summary>
        public FakesDelegates.Func<ushort> HiRegGet
        {
            [ShimMethod("get_HiReg", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "get_HiReg", typeof(ushort), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Receives each value written to HiReg on Instance. The real setter stays skipped for as
        /// long as the context lives.
        /// </summary>
        public FakesDelegates.Action<ushort> HiRegSetUInt16
        {
            [ShimMethod("set_HiReg", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "set_HiReg", typeof(void), new System.Type[] {typeof(ushort)}); 
            }
        }

        /// <summary>
        /// Returns the string the test chooses for HoleNumber on Instance. Other Idd objects keep
        /// their real HoleNumber unless AllInstances.HoleNumberGet is set.
        /// </summary>
        public FakesDelegates.Func<string> HoleNumberGet
        {
            [ShimMethod("get_HoleNumber", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "get_HoleNumber", typeof(string), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Detours HoleNumber writes on Instance. A null value reaches the delegate unchanged,
        /// because nothing in this registration checks the value.
        /// </summary>
        public FakesDelegates.Action<string> HoleNumberSetString
        {
            [ShimMethod("set_HoleNumber", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "set_HoleNumber", typeof(void), new System.Type[] {typeof(string)}); 
            }
        }

        /// <summary>
        /// ISA2STR is a string property that is separate from the numeric ISA. Shimming ISAGet does
        /// not change what ISA2STR returns, so a test that wants the two to agree must set both.
        /// </summary>
        public FakesDelegates.Func<string> ISA2STRGet
        {
            [ShimMethod("get_ISA2STR", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "get_ISA2STR", typeof(string), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Takes each string written to ISA2STR on Instance. This detour never calls the static
        /// STRtoISA, because that method is registered as a separate member.
        /// </summary>
        public FakesDelegates.Action<string> ISA2STRSetString
        {
            [ShimMethod("set_ISA2STR", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "set_ISA2STR", typeof(void), new System.Type[] {typeof(string)}); 
            }
        }

        /// <summary>
        /// The ushort the delegate returns goes straight back to the caller, so a test can feed in
        /// any value from 0 to 65535, including the edges.
        /// </summary>
        public FakesDelegates.Func<ushort> ISAGet
        {
            [ShimMethod("get_ISA", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "get_ISA", typeof(ushort), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Detours set_ISA, which has one ushort parameter, on Instance only.
        /// </summary>
        public FakesDelegates.Action<ushort> ISASetUInt16
        {
            [ShimMethod("set_ISA", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "set_ISA", typeof(void), new System.Type[] {typeof(ushort)}); 
            }
        }

        /// <summary>
        /// This shim covers the static method ISAtoSTR, which takes a ushort and returns a string.
        /// It is registered with SetShimPublicStatic and no instance, so one delegate answers every
        /// call. For example, ISAtoSTRUInt16 = v =&gt; v.ToString() makes ISAtoSTR(7) return "7".
        /// </summary>
        public static FakesDelegates.Func<ushort, string> ISAtoSTRUInt16
        {
            [ShimMethod("ISAtoSTR", 24)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                // The registration names a string return type and exactly one ushort parameter. An
                // overload with a different parameter list is not covered by it.
                ShimRuntime.SetShimPublicStatic(value, typeof(Idd), "ISAtoSTR", typeof(string), new System.Type[] {typeof(ushort)}); 
            }
        }

        /// <summary>
        /// LowReg is read on Instance independently of HiRegGet. Shimming one register leaves the
        /// other running its real getter.
        /// </summary>
        public FakesDelegates.Func<ushort> LowRegGet
        {
            [ShimMethod("get_LowReg", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "get_LowReg", typeof(ushort), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Receives each value written to LowReg on Instance, and the real setter is skipped.
        /// </summary>
        public FakesDelegates.Action<ushort> LowRegSetUInt16
        {
            [ShimMethod("set_LowReg", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "set_LowReg", typeof(void), new System.Type[] {typeof(ushort)}); 
            }
        }

        /// <summary>
        /// Detours reads of NodeNumber on Instance, whose value is held as a string like
        /// FieldNumber and HoleNumber.
        /// </summary>
        public FakesDelegates.Func<string> NodeNumberGet
        {
            [ShimMethod("get_NodeNumber", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "get_NodeNumber", typeof(string), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Receives each string assigned to NodeNumber on Instance, with null passed through
        /// unchanged.
        /// </summary>
        public FakesDelegates.Action<string> NodeNumberSetString
        {
            [ShimMethod("set_NodeNumber", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "set_NodeNumber", typeof(void), new System.Type[] {typeof(string)}); 
            }
        }

        /// <summary>
        /// ReadDate is a raw ushort here. The delegate supplies that number as it is, and the shim
        /// performs no date conversion on it.
        /// </summary>
        public FakesDelegates.Func<ushort> ReadDateGet
        {
            [ShimMethod("get_ReadDate", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "get_ReadDate", typeof(ushort), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Receives the ushort written to ReadDate on Instance. Any conversion from a date is done
        /// by the caller before the value reaches the delegate.
        /// </summary>
        public FakesDelegates.Action<ushort> ReadDateSetUInt16
        {
            [ShimMethod("set_ReadDate", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "set_ReadDate", typeof(void), new System.Type[] {typeof(ushort)}); 
            }
        }

        /// <summary>
        /// ReadTime is also a raw ushort, detoured separately from ReadDate. Shimming one leaves
        /// the other reading real data.
        /// </summary>
        public FakesDelegates.Func<ushort> ReadTimeGet
        {
            [ShimMethod("get_ReadTime", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "get_ReadTime", typeof(ushort), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Receives each value written to ReadTime on Instance, and the real setter is skipped.
        /// </summary>
        public FakesDelegates.Action<ushort> ReadTimeSetUInt16
        {
            [ShimMethod("set_ReadTime", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "set_ReadTime", typeof(void), new System.Type[] {typeof(ushort)}); 
            }
        }

        /// <summary>
        /// This is the static shim for STRtoISA, which maps a string to a ushort and so runs the
        /// opposite way to ISAtoSTR. The two are registered apart, so if a test replaces only
        /// ISAtoSTR to return "x", a call to STRtoISA("x") still runs the real code.
        /// </summary>
        public static FakesDelegates.Func<string, ushort> STRtoISAString
        {
            [ShimMethod("STRtoISA", 24)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                // The registration names a ushort return type and one string parameter, and passes
                // no instance, so it applies to the type as a whole.
                ShimRuntime.SetShimPublicStatic(value, typeof(Idd), "STRtoISA", typeof(ushort), new System.Type[] {typeof(string)}); 
            }
        }

        /// <summary>
        /// Detours reads of SoftVersion on Instance. Whatever ushort the delegate returns reaches
        /// the caller unchanged.
        /// </summary>
        public FakesDelegates.Func<ushort> SoftVersionGet
        {
            [ShimMethod("get_SoftVersion", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "get_SoftVersion", typeof(ushort), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Receives each value written to SoftVersion on Instance.
        /// </summary>
        public FakesDelegates.Action<ushort> SoftVersionSetUInt16
        {
            [ShimMethod("set_SoftVersion", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "set_SoftVersion", typeof(void), new System.Type[] {typeof(ushort)}); 
            }
        }

        /// <summary>
        /// Detours reads of Well on Instance as a ushort, separately from every other property.
        /// </summary>
        public FakesDelegates.Func<ushort> WellGet
        {
            [ShimMethod("get_Well", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "get_Well", typeof(ushort), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Receives each value written to Well on Instance, and the real setter is skipped.
        /// </summary>
        public FakesDelegates.Action<ushort> WellSetUInt16
        {
            [ShimMethod("set_Well", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,ushort>(), typeof(Idd), Instance, "set_Well", typeof(void), new System.Type[] {typeof(ushort)}); 
            }
        }

        /// <summary>
        /// The member name keeps the field_ prefix and underscore exactly as declared on Idd,
        /// because the runtime finds the getter by the string get_field_ShowOnTheDisplay.
        /// </summary>
        public FakesDelegates.Func<string> field_ShowOnTheDisplayGet
        {
            [ShimMethod("get_field_ShowOnTheDisplay", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "get_field_ShowOnTheDisplay", typeof(string), new System.Type[] {}); 
            }
        }

        /// <summary>
        /// Receives each string written to field_ShowOnTheDisplay on Instance. To inspect what
        /// would be shown, the delegate can record the value.
        /// </summary>
        public FakesDelegates.Action<string> field_ShowOnTheDisplaySetString
        {
            [ShimMethod("set_field_ShowOnTheDisplay", 20)]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
            set
            {
                
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Idd,string>(), typeof(Idd), Instance, "set_field_ShowOnTheDisplay", typeof(void), new System.Type[] {typeof(string)}); 
            }
        }

        /// <summary>
        /// These properties reach the same members as the per-instance ones, but each registration
        /// passes null as the instance. The delegate therefore applies to every Idd and receives
        /// the object being called as its first argument, which lets one delegate answer
        /// differently for each object.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// For example, ClusterGet = idd =&gt; 3 makes Cluster read 3 on every Idd, including
            /// objects created inside the code under test.
            /// </summary>
            public static FakesDelegates.Func<Idd, ushort> ClusterGet
            {
                [ShimMethod("get_Cluster", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    // No Uncurrify is needed, because Func<Idd, ushort> already has the
                    // instance-first shape the runtime expects.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_Cluster", typeof(ushort), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// The delegate gets both the target object and the value, so a test can store the
            /// value per object, for example in a dictionary keyed by the Idd.
            /// </summary>
            public static FakesDelegates.Action<Idd, ushort> ClusterSetUInt16
            {
                [ShimMethod("set_Cluster", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_Cluster", typeof(void), new System.Type[] {typeof(ushort)}); 
                }
            }

            /// <summary>
            /// Detours DeviceName reads on every Idd, and the delegate can inspect the object to
            /// decide which string to return.
            /// </summary>
            public static FakesDelegates.Func<Idd, string> DeviceNameGet
            {
                [ShimMethod("get_DeviceName", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_DeviceName", typeof(string), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Sees each DeviceName write on any Idd, together with the object being written.
            /// </summary>
            public static FakesDelegates.Action<Idd, string> DeviceNameSetString
            {
                [ShimMethod("set_DeviceName", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_DeviceName", typeof(void), new System.Type[] {typeof(string)}); 
                }
            }

            /// <summary>
            /// Detours Field reads for every Idd, and it is separate from
            /// AllInstances.FieldNumberGet.
            /// </summary>
            public static FakesDelegates.Func<Idd, ushort> FieldGet
            {
                [ShimMethod("get_Field", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_Field", typeof(ushort), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Detours the string-typed FieldNumber read for all objects. It does not keep FieldGet
            /// in step with it.
            /// </summary>
            public static FakesDelegates.Func<Idd, string> FieldNumberGet
            {
                [ShimMethod("get_FieldNumber", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_FieldNumber", typeof(string), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives the object and the string written to FieldNumber on any Idd.
            /// </summary>
            public static FakesDelegates.Action<Idd, string> FieldNumberSetString
            {
                [ShimMethod("set_FieldNumber", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_FieldNumber", typeof(void), new System.Type[] {typeof(string)}); 
                }
            }

            /// <summary>
            /// Detours set_Field for every Idd. The Idd argument tells the delegate which object is
            /// being written.
            /// </summary>
            public static FakesDelegates.Action<Idd, ushort> FieldSetUInt16
            {
                [ShimMethod("set_Field", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_Field", typeof(void), new System.Type[] {typeof(ushort)}); 
                }
            }

            /// <summary>
            /// Detours the HiReg read on every Idd, and it does not change LowReg.
            /// </summary>
            public static FakesDelegates.Func<Idd, ushort> HiRegGet
            {
                [ShimMethod("get_HiReg", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_HiReg", typeof(ushort), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the value written to HiReg on it.
            /// </summary>
            public static FakesDelegates.Action<Idd, ushort> HiRegSetUInt16
            {
                [ShimMethod("set_HiReg", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_HiReg", typeof(void), new System.Type[] {typeof(ushort)}); 
                }
            }

            /// <summary>
            /// Returns a HoleNumber chosen per object for every Idd.
            /// </summary>
            public static FakesDelegates.Func<Idd, string> HoleNumberGet
            {
                [ShimMethod("get_HoleNumber", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_HoleNumber", typeof(string), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the string assigned to HoleNumber on it.
            /// </summary>
            public static FakesDelegates.Action<Idd, string> HoleNumberSetString
            {
                [ShimMethod("set_HoleNumber", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_HoleNumber", typeof(void), new System.Type[] {typeof(string)}); 
                }
            }

            /// <summary>
            /// Detours ISA2STR reads for all objects, independently of AllInstances.ISAGet.
            /// </summary>
            public static FakesDelegates.Func<Idd, string> ISA2STRGet
            {
                [ShimMethod("get_ISA2STR", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_ISA2STR", typeof(string), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the string written to ISA2STR on it.
            /// </summary>
            public static FakesDelegates.Action<Idd, string> ISA2STRSetString
            {
                [ShimMethod("set_ISA2STR", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_ISA2STR", typeof(void), new System.Type[] {typeof(string)}); 
                }
            }

            /// <summary>
            /// Detours the numeric ISA read for every Idd, and it does not affect the static
            /// ISAtoSTR.
            /// </summary>
            public static FakesDelegates.Func<Idd, ushort> ISAGet
            {
                [ShimMethod("get_ISA", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_ISA", typeof(ushort), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the ushort written to ISA on it.
            /// </summary>
            public static FakesDelegates.Action<Idd, ushort> ISASetUInt16
            {
                [ShimMethod("set_ISA", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_ISA", typeof(void), new System.Type[] {typeof(ushort)}); 
                }
            }

            /// <summary>
            /// Detours LowReg reads for every Idd, separately from HiReg.
            /// </summary>
            public static FakesDelegates.Func<Idd, ushort> LowRegGet
            {
                [ShimMethod("get_LowReg", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_LowReg", typeof(ushort), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the value written to LowReg on it.
            /// </summary>
            public static FakesDelegates.Action<Idd, ushort> LowRegSetUInt16
            {
                [ShimMethod("set_LowReg", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_LowReg", typeof(void), new System.Type[] {typeof(ushort)}); 
                }
            }

            /// <summary>
            /// Detours NodeNumber reads for all objects as strings.
            /// </summary>
            public static FakesDelegates.Func<Idd, string> NodeNumberGet
            {
                [ShimMethod("get_NodeNumber", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_NodeNumber", typeof(string), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the string written to NodeNumber on it.
            /// </summary>
            public static FakesDelegates.Action<Idd, string> NodeNumberSetString
            {
                [ShimMethod("set_NodeNumber", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_NodeNumber", typeof(void), new System.Type[] {typeof(string)}); 
                }
            }

            /// <summary>
            /// Detours ReadDate reads for every Idd as raw ushort values.
            /// </summary>
            public static FakesDelegates.Func<Idd, ushort> ReadDateGet
            {
                [ShimMethod("get_ReadDate", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_ReadDate", typeof(ushort), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the raw ushort written to ReadDate on it.
            /// </summary>
            public static FakesDelegates.Action<Idd, ushort> ReadDateSetUInt16
            {
                [ShimMethod("set_ReadDate", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_ReadDate", typeof(void), new System.Type[] {typeof(ushort)}); 
                }
            }

            /// <summary>
            /// Detours ReadTime reads for every Idd, separately from ReadDate.
            /// </summary>
            public static FakesDelegates.Func<Idd, ushort> ReadTimeGet
            {
                [ShimMethod("get_ReadTime", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_ReadTime", typeof(ushort), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the ushort written to ReadTime on it.
            /// </summary>
            public static FakesDelegates.Action<Idd, ushort> ReadTimeSetUInt16
            {
                [ShimMethod("set_ReadTime", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_ReadTime", typeof(void), new System.Type[] {typeof(ushort)}); 
                }
            }

            /// <summary>
            /// Makes every Idd report a SoftVersion from the delegate. For example, idd =&gt; 0
            /// drives the zero-version case in callers.
            /// </summary>
            public static FakesDelegates.Func<Idd, ushort> SoftVersionGet
            {
                [ShimMethod("get_SoftVersion", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_SoftVersion", typeof(ushort), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the value written to SoftVersion on it.
            /// </summary>
            public static FakesDelegates.Action<Idd, ushort> SoftVersionSetUInt16
            {
                [ShimMethod("set_SoftVersion", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_SoftVersion", typeof(void), new System.Type[] {typeof(ushort)}); 
                }
            }

            /// <summary>
            /// Detours Well reads on every Idd.
            /// </summary>
            public static FakesDelegates.Func<Idd, ushort> WellGet
            {
                [ShimMethod("get_Well", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_Well", typeof(ushort), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the ushort written to Well on it.
            /// </summary>
            public static FakesDelegates.Action<Idd, ushort> WellSetUInt16
            {
                [ShimMethod("set_Well", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_Well", typeof(void), new System.Type[] {typeof(ushort)}); 
                }
            }

            /// <summary>
            /// This uses the same exact member string as the per-instance version, field_ prefix
            /// included, but it covers every Idd.
            /// </summary>
            public static FakesDelegates.Func<Idd, string> field_ShowOnTheDisplayGet
            {
                [ShimMethod("get_field_ShowOnTheDisplay", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "get_field_ShowOnTheDisplay", typeof(string), new System.Type[] {}); 
                }
            }

            /// <summary>
            /// Receives each object and the display string written to it, which lets a test collect
            /// everything the code under test tries to show.
            /// </summary>
            public static FakesDelegates.Action<Idd, string> field_ShowOnTheDisplaySetString
            {
                [ShimMethod("set_field_ShowOnTheDisplay", 20)]
                [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
                set
                {
                    
                    ShimRuntime.SetShimPublicInstance(value, typeof(Idd), null, "set_field_ShowOnTheDisplay", typeof(void), new System.Type[] {typeof(string)}); 
                }
            }
        }
    }
}
