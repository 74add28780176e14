/*
 * Lets a unit test replace the Name, Position and Type accessors and the constructor of
 * Parser.BlockXML with its own delegates. A ShimBlockXML wraps one existing BlockXML, and its
 * instance setters bind a delegate to that object alone. The static AllInstances setters bind to
 * every BlockXML, and the static Constructor setter detours object creation. Accessors with no
 * delegate follow the type-wide fallback set through Behavior. The setters only register detours
 * with ShimRuntime, so they act only inside an open ShimsContext and must be assigned before the
 * code under test reaches the accessor.
 */
namespace Parser.Fakes {
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using Parser;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    
    
    /// <summary>
    /// Оболочка совместимости для BlockXML.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerDisplay("Оболочка совместимости для BlockXML")]
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Parser.BlockXML))]
    public class ShimBlockXML : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Parser.BlockXML> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimBlockXML"/> class.
        /// </summary>
        public ShimBlockXML(global::Parser.BlockXML instance) : 
                base(instance) {
        }
        
        /// <summary>
        /// Устанавливает или обращается к общему поведению оболочки совместимости.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // Write-only: a test can replace the type-wide fallback for BlockXML but cannot read
            // back which one is active.
            set {
                // AttachToType keys the behaviour on typeof(BlockXML), not on a wrapped object, so
                // it governs every BlockXML accessor that has no delegate of its own.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Parser.BlockXML), value);
            }
        }
        /// <summary>
        /// Устанавливает commitance о текущем поведении при делегировании по умолчанию для всех методов всех экземпляров,
        /// представленных фальсификатором оболочки совместимости для класса BlockXML.
        /// Это представляет поведение простого прохождения метода.
        /// </summary>
        public static void BehaveAsCurrent() {
            // CurrentProxy sends unshimmed accessors to the real BlockXML code, so a test can shim
            // Name alone and still read real Position and Type values.
            ShimBlockXML.Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        /// <summary>
        /// Устанавливает commitance о текущем поведении NotImplemented по умолчанию для всех методов всех экземпляров,
        /// представленных фальсификатором оболочки совместимости для класса BlockXML.
        /// </summary>
        public static void BehaveAsNotImplemented() {
            // Under NotImplemented, every BlockXML accessor without a delegate throws when called,
            // which brings out reads and writes the test did not plan for.
            ShimBlockXML.Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Name&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> NameSetString {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Name", 20)]
            set {
                // Uncurrify adapts the test's one-argument delegate to one that also receives the
                // BlockXML, and base.Instance limits the detour to the wrapped object; for example
                // NameSetString = s => names.Add(s) records names assigned to this block, and
                // other blocks are untouched by the delegate.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.BlockXML, string>(), typeof(global::Parser.BlockXML), base.Instance, "set_Name", typeof(void), typeof(string));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Name&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> NameGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Name", 20)]
            set {
                // A getter is matched by its name and return type only, typeof(string), because
                // get_Name takes no arguments; the set_Name registration instead lists
                // typeof(void) and then typeof(string).
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.BlockXML, string>(), typeof(global::Parser.BlockXML), base.Instance, "get_Name", typeof(string));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Position&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> PositionSetInt32 {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Position", 20)]
            set {
                // With PositionSetInt32 = p => { }, the real set_Position never runs for this
                // block, so assignments to its Position are dropped.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.BlockXML, int>(), typeof(global::Parser.BlockXML), base.Instance, "set_Position", typeof(void), typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Position&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> PositionGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Position", 20)]
            set {
                // PositionGet = () => 3 makes every read of this block's Position return 3, even
                // right after a real setter stored another value.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.BlockXML, int>(), typeof(global::Parser.BlockXML), base.Instance, "get_Position", typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Type&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> TypeSetInt32 {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Type", 20)]
            set {
                // Type and Position are both int accessors with the same delegate shape; only the
                // name string, set_Type here, decides which real method is detoured.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.BlockXML, int>(), typeof(global::Parser.BlockXML), base.Instance, "set_Type", typeof(void), typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Type&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> TypeGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Type", 20)]
            set {
                // Each accessor needs its own delegate: shimming TypeGet alone leaves set_Type on
                // this object under the type-wide behaviour.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.BlockXML, int>(), typeof(global::Parser.BlockXML), base.Instance, "get_Type", typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется конструктор экземпляра.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.BlockXML> Constructor {
            // This attribute carries 36 where every accessor attribute carries 20, in step with
            // the non-public registration below.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 36)]
            set {
                // The constructor detour uses SetShimNonPublicInstance with a null target, so it
                // covers every BlockXML created while it is active; the delegate receives the new
                // object and the real constructor body does not run, and wrapping that object in a
                // new ShimBlockXML inside the delegate is how per-instance shims reach objects the
                // test does not create itself.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Parser.BlockXML), null, ".ctor", typeof(void));
            }
        }
        
        /// <summary>
        /// Предоставляет подстановки для всех экземпляров типа оболочки совместимости.
        /// </summary>
        public static class AllInstances {
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Name&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.BlockXML, string> NameSetString {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Name", 20)]
                set {
                    // A null target makes this type-wide, and the delegate already takes the
                    // receiving BlockXML first, so no Uncurrify is needed; (b, s) => { } ignores
                    // every Name assignment on any block.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.BlockXML), null, "set_Name", typeof(void), typeof(string));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Name&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.BlockXML, string> NameGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Name", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.BlockXML), null, "get_Name", typeof(string));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Position&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.BlockXML, int> PositionSetInt32 {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Position", 20)]
                set {
                    // These static registrations outlive any ShimBlockXML wrapper and also reach
                    // blocks created inside the code under test.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.BlockXML), null, "set_Position", typeof(void), typeof(int));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Position&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.BlockXML, int> PositionGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Position", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.BlockXML), null, "get_Position", typeof(int));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Type&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.BlockXML, int> TypeSetInt32 {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Type", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.BlockXML), null, "set_Type", typeof(void), typeof(int));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Type&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.BlockXML, int> TypeGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Type", 20)]
                set {
                    // Each registration here is keyed by its own accessor name, so shimming
                    // TypeGet for all instances leaves set_Type, Name and Position as they were.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.BlockXML), null, "get_Type", typeof(int));
                }
            }
        }
    }
}
