/*
 * Lets a unit test detour the Name, Index and Values accessors, the ValueInPosition method and the
 * public constructor of Parser.EnumItem. A ShimEnumItem wraps one EnumItem and binds uncurried
 * delegates to it alone. The nested AllInstances class binds delegates that take the receiver to
 * every EnumItem, and the static Constructor setter replaces object construction. Members with no
 * delegate fall back to the type-wide behaviour chosen through Behavior, BehaveAsCurrent or
 * BehaveAsNotImplemented. The setters only register detours with ShimRuntime, so they act only
 * inside an open ShimsContext and must be assigned before the code under test reaches the member.
 */
namespace Parser.Fakes {
    using System.Collections.Generic;
    using Microsoft.QualityTools.Testing.Fakes;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    
    
    /// <summary>
    /// Оболочка совместимости для EnumItem.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerDisplay("Оболочка совместимости для EnumItem")]
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Parser.EnumItem))]
    public class ShimEnumItem : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Parser.EnumItem> {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimEnumItem"/> class.
        /// </summary>
        public ShimEnumItem() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimEnumItem"/> class.
        /// </summary>
        public ShimEnumItem(global::Parser.EnumItem instance) : 
                base(instance) {
        }
        
        /// <summary>
        /// Устанавливает или обращается к общему поведению оболочки совместимости.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // Write-only, like the accessor shims: a test can choose the fallback for EnumItem but
            // cannot read it back.
            set {
                // Attaching to typeof(EnumItem) makes the behaviour cover every unshimmed member
                // of every EnumItem, ValueInPosition included.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Parser.EnumItem), value);
            }
        }
        /// <summary>
        /// Устанавливает commitance о текущем поведении при делегировании по умолчанию для всех методов всех экземпляров,
        /// представленных фальсификатором оболочки совместимости для класса EnumItem.
        /// Это представляет поведение простого прохождения метода.
        /// </summary>
        public static void BehaveAsCurrent() {
            // With CurrentProxy, a test can shim ValueInPosition alone while Name, Index and
            // Values still run their real code.
            ShimEnumItem.Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        /// <summary>
        /// Устанавливает commitance о текущем поведении NotImplemented по умолчанию для всех методов всех экземпляров,
        /// представленных фальсификатором оболочки совместимости для класса EnumItem.
        /// </summary>
        public static void BehaveAsNotImplemented() {
            // With NotImplemented, any EnumItem member left without a delegate throws when
            // reached, so a test notices every member the code under test touches.
            ShimEnumItem.Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Name&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> NameSetString {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Name", 20)]
            set {
                // Uncurrify turns the test's one-argument delegate into one that also receives the
                // EnumItem, and base.Instance keeps the detour to the wrapped object.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.EnumItem, string>(), typeof(global::Parser.EnumItem), base.Instance, "set_Name", typeof(void), typeof(string));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Name&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> NameGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Name", 20)]
            set {
                // With NameGet = () => "A", this item reports the name A on every read; other
                // items keep their own behaviour.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.EnumItem, string>(), typeof(global::Parser.EnumItem), base.Instance, "get_Name", typeof(string));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Index&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> IndexSetInt32 {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Index", 20)]
            set {
                // Index is an int property, so the setter is matched as void with one int
                // parameter; an empty delegate leaves the item's real Index untouched because
                // set_Index never runs.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.EnumItem, int>(), typeof(global::Parser.EnumItem), base.Instance, "set_Index", typeof(void), typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Index&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> IndexGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Index", 20)]
            set {
                // For example, IndexGet = () => 2 returns 2 on every read of this item's Index,
                // regardless of what was stored.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.EnumItem, int>(), typeof(global::Parser.EnumItem), base.Instance, "get_Index", typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Values&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Collections.Generic.List<ValueEnum>> ValuesSetListOfValueEnum {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Values", 20)]
            set {
                // The parameter type is the closed generic List<ValueEnum>, so the registration
                // must spell that exact type for ShimRuntime to find set_Values.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.EnumItem, System.Collections.Generic.List<ValueEnum>>(), typeof(global::Parser.EnumItem), base.Instance, "set_Values", typeof(void), typeof(System.Collections.Generic.List<ValueEnum>));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;Values&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Generic.List<ValueEnum>> ValuesGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Values", 20)]
            set {
                // The delegate returns a reference to a List; if it returns the same list every
                // time, changes the code under test makes through one read show up in later reads,
                // while returning a new list per call hides them.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.EnumItem, System.Collections.Generic.List<ValueEnum>>(), typeof(global::Parser.EnumItem), base.Instance, "get_Values", typeof(System.Collections.Generic.List<ValueEnum>));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется метод &quot;ValueInPosition&quot;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int, ValueEnum> ValueInPositionInt32 {
            // Unlike the accessors, ValueInPosition is an ordinary method, so the attribute
            // carries the bare method name.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ValueInPosition", 20)]
            set {
                // Method detours list the return type first and then the parameter types, here
                // typeof(ValueEnum) then typeof(int); with ValueInPositionInt32 = i => items[i],
                // the lookup uses the test's list, and an out-of-range i behaves as that list's
                // indexer does, since the real method's own handling does not run.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.EnumItem, int, ValueEnum>(), typeof(global::Parser.EnumItem), base.Instance, "ValueInPosition", typeof(ValueEnum), typeof(int));
            }
        }
        /// <summary>
        /// Устанавливает будущего delegate-делегата, который вызывается, когда выполняется конструктор экземпляра.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.EnumItem> Constructor {
            // The constructor attribute carries 20, as for the accessors, matching the public
            // registration below.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set {
                // A null target applies the constructor detour to every EnumItem created while it
                // is active; the delegate gets the new object and the real body does not run, so
                // fields the real constructor would initialise keep their default values unless
                // the delegate sets them, and a later Values read may need its own shim.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.EnumItem), null, ".ctor", typeof(void));
            }
        }
        
        /// <summary>
        /// Предоставляет подстановки для всех экземпляров типа оболочки совместимости.
        /// </summary>
        public static class AllInstances {
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Name&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.EnumItem, string> NameSetString {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Name", 20)]
                set {
                    // A null target makes this type-wide, and the delegate takes the receiving
                    // EnumItem first, so (e, s) => { } drops Name assignments on every item.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.EnumItem), null, "set_Name", typeof(void), typeof(string));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Name&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.EnumItem, string> NameGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Name", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.EnumItem), null, "get_Name", typeof(string));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Index&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.EnumItem, int> IndexSetInt32 {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Index", 20)]
                set {
                    // These static registrations reach items the test never wraps, including ones
                    // built inside the code under test.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.EnumItem), null, "set_Index", typeof(void), typeof(int));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Index&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.EnumItem, int> IndexGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Index", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.EnumItem), null, "get_Index", typeof(int));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Values&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.EnumItem, System.Collections.Generic.List<ValueEnum>> ValuesSetListOfValueEnum {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Values", 20)]
                set {
                    // The value parameter is the whole List<ValueEnum> being assigned; a delegate
                    // that stores that reference keeps seeing later changes the caller makes to
                    // the same list.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.EnumItem), null, "set_Values", typeof(void), typeof(System.Collections.Generic.List<ValueEnum>));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;Values&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.EnumItem, System.Collections.Generic.List<ValueEnum>> ValuesGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Values", 20)]
                set {
                    // A shared list returned here is the same object for every EnumItem, so one
                    // item's changes to it appear in all of them.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.EnumItem), null, "get_Values", typeof(System.Collections.Generic.List<ValueEnum>));
                }
            }
            
            /// <summary>
            /// Устанавливает будущего delegate-делегата, который будет вызван, когда будет выполнен метод &quot;ValueInPosition&quot;.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.EnumItem, int, ValueEnum> ValueInPositionInt32 {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ValueInPosition", 20)]
                set {
                    // The delegate receives the item and the requested position, so one delegate
                    // can serve different items, for example (e, i) => lookup[e][i] with a
                    // per-item table built by the test.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.EnumItem), null, "ValueInPosition", typeof(ValueEnum), typeof(int));
                }
            }
        }
    }
}
