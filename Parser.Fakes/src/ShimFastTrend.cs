/*
 * Redirects calls on Parser.FastTrend to delegates supplied by a test, through the Fakes shim
 * runtime. Each write-only property passes its delegate to ShimRuntime.SetShimPublicInstance,
 * along with the target member's name, return type and parameter types. Instance-level properties
 * pass this.Instance, so the detour covers one object. The static Constructor and the AllInstances
 * members pass null, so the detour covers the whole type. Behavior, BehaveAsCurrent and
 * BehaveAsNotImplemented choose what FastTrend members with no delegate do. Detours only take
 * effect inside an active ShimsContext, so a test opens one before assigning any of these
 * properties.
 */
namespace Parser.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    
    /// <summary>
    /// Оболочка совместимости для FastTrend
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Оболочка совместимости для FastTrend")]
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Parser.FastTrend))]
    public class ShimFastTrend : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Parser.FastTrend> 
    {
        /// <summary>
        /// Создает экземпляр оболочки совместимости для экземпляра по умолчанию для FastTrend
        /// </summary>
        public ShimFastTrend()
        {
        }
        
        /// <summary>
        /// Создает экземпляр оболочки совместимости для выбранного экземпляра FastTrend
        /// </summary>
        /// <param name="instance">Экземпляр FastTrend, для которого создается оболочка</param>
        public ShimFastTrend(global::Parser.FastTrend instance) : 
                base(instance)
        {
        }

        /// <summary>
        /// Устанавливает поведение возвращаемого вызова по умолчанию для текущего действительного делегата
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Routes through the Behavior setter, so the choice is attached to the FastTrend type
            // as a whole. It only affects FastTrend members that have no delegate assigned.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Устанавливает поведение возвращаемого вызова по умолчанию для выдачи <see cref="global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimNotImplementedException"/> для всех временно неиспользуемых вызовов 
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // After this call, reading ZoomKf on a FastTrend with no ZoomKfGet delegate throws
            // instead of returning a value. This makes a test fail loudly on any member it forgot
            // to stub.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Поведение<see cref="global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior"/> по умолчанию динамических оболочек для типа
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // Write-only, so a test cannot read back the current behavior. Each assignment
            // replaces the previous behavior for the whole type, not for one instance.
            set
            {
                // The behavior is bound to typeof(FastTrend) rather than to an instance, which is
                // why Behavior and both helpers above are static.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Parser.FastTrend), value);
            }
        }
        
        /// <summary>
        /// Установите действие для делегата ShimFastTrend.Constructor, который вызывается при вызове одного из конструкторов для типа FastTrend
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.FastTrend> Constructor
        {
            // Ties this setter to FastTrend's constructor, the same member named by the ".ctor"
            // string passed below.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set
            {
                // The instance argument is null because no object exists yet when a constructor
                // runs. The delegate receives the new FastTrend as its only argument and runs in
                // place of the constructor body. No parameter types are passed, so the match is
                // the constructor that takes no arguments. Example: with Constructor = t => { },
                // any work the real constructor does is skipped.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, ".ctor", typeof(void));
            }
        }
        
        /// <summary>
        /// Установить действие для делегата FastTrend.Kf_Reg.get ShimFastTrend.Kf_RegGet , вызываемого при вызове свойства чтения для FastTrend.Kf_Reg.
        /// </summary>
        /// <remarks>В случае установки этого свойства для подчинения автоматически устанавливается ShimFastTrend.AllInstances.Kf_RegGet.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> Kf_RegGet
        {
            // Names the same accessor, get_Kf_Reg, as the string passed to SetShimPublicInstance
            // below. The two must agree for the detour to bind to the right member.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Kf_Reg", 20)]
            set
            {
                // Uncurrify turns the receiver-less Func<int> into a Func<FastTrend,int> that
                // ignores its first argument, which is the shape the runtime calls. Passing
                // this.Instance limits the detour to that object. Example: new
                // ShimFastTrend(t).Kf_RegGet = () => 3 makes t.Kf_Reg return 3, while other
                // FastTrend objects keep their real value.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.FastTrend, int>(), typeof(global::Parser.FastTrend), this.Instance, "get_Kf_Reg", typeof(int));
            }
        }
        
        /// <summary>
        /// Установить действие для делегата FastTrend.Kf_Reg.set ShimFastTrend.Kf_RegSetInt32 , вызываемого при вызове свойства set для FastTrend.Kf_Reg.
        /// </summary>
        /// <remarks>В случае установки этого свойства для подчинения автоматически устанавливается ShimFastTrend.AllInstances.Kf_RegSetInt32.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> Kf_RegSetInt32
        {
            // The delegate takes the int being assigned and no receiver, matching Kf_RegGet's
            // instance-only form.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Kf_Reg", 20)]
            set
            {
                // The Type array lists the setter's single int parameter. Together with the name
                // and the void return type, it selects set_Kf_Reg(int). The real setter no longer
                // runs, so after t.Kf_Reg = 5 nothing is stored unless the delegate stores it
                // itself.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.FastTrend, int>(), typeof(global::Parser.FastTrend), this.Instance, "set_Kf_Reg", typeof(void), new global::System.Type[] {
                            typeof(int)});
            }
        }
        
        /// <summary>
        /// Установить действие для делегата FastTrend.Name.get ShimFastTrend.NameGet , вызываемого при вызове свойства чтения для FastTrend.Name.
        /// </summary>
        /// <remarks>В случае установки этого свойства для подчинения автоматически устанавливается ShimFastTrend.AllInstances.NameGet.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> NameGet
        {
            // Binds this setter to the get_Name accessor, the same name passed to the runtime
            // below.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Name", 20)]
            set
            {
                // The return type is string, so whatever the delegate returns, including null, is
                // what callers of t.Name receive. Example: NameGet = () => "A" makes every read of
                // Name on this instance yield "A".
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.FastTrend, string>(), typeof(global::Parser.FastTrend), this.Instance, "get_Name", typeof(string));
            }
        }
        
        /// <summary>
        /// Установить действие для делегата FastTrend.Name.set ShimFastTrend.NameSetString , вызываемого при вызове свойства set для FastTrend.Name.
        /// </summary>
        /// <remarks>В случае установки этого свойства для подчинения автоматически устанавливается ShimFastTrend.AllInstances.NameSetString.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> NameSetString
        {
            // The delegate gets the string a caller assigns to Name and replaces the real setter
            // for this instance only.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Name", 20)]
            set
            {
                // The parameter list holds one string, matching set_Name(string). A name, return
                // type or parameter type that differs from FastTrend's member would leave the
                // detour bound to nothing.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.FastTrend, string>(), typeof(global::Parser.FastTrend), this.Instance, "set_Name", typeof(void), new global::System.Type[] {
                            typeof(string)});
            }
        }

        /// <summary>
        /// Установить действие для делегата FastTrend.RMS.get ShimFastTrend.RMSGet , вызываемого при вызове свойства чтения для FastTrend.RMS.
        /// </summary>
        /// <remarks>В случае установки этого свойства для подчинения автоматически устанавливается ShimFastTrend.AllInstances.RMSGet.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> RMSGet
        {
            // Ties this setter to get_RMS; the string and attribute name the same accessor.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_RMS", 20)]
            set
            {
                // Works like NameGet, with a string return: Uncurrify adds the ignored receiver
                // and this.Instance restricts the detour. Example: RMSGet = () => "0.12" makes
                // t.RMS read "0.12" without touching t's state.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.FastTrend, string>(), typeof(global::Parser.FastTrend), this.Instance, "get_RMS", typeof(string));
            }
        }

        /// <summary>
        /// Установить действие для делегата FastTrend.RMS.set ShimFastTrend.RMSSetString , вызываемого при вызове свойства set для FastTrend.RMS.
        /// </summary>
        /// <remarks>В случае установки этого свойства для подчинения автоматически устанавливается ShimFastTrend.AllInstances.RMSSetString.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> RMSSetString
        {
            // The delegate receives the assigned RMS text. Any side effects of the real setter are
            // skipped while the detour is active.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_RMS", 20)]
            set
            {
                // Selects set_RMS(string) by name, void return and a single string parameter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.FastTrend, string>(), typeof(global::Parser.FastTrend), this.Instance, "set_RMS", typeof(void), new global::System.Type[] {
                            typeof(string)});
            }
        }

        /// <summary>
        /// Установить действие для делегата FastTrend.SectionPosition.get ShimFastTrend.SectionPositionGet , вызываемого при вызове свойства чтения для FastTrend.SectionPosition.
        /// </summary>
        /// <remarks>В случае установки этого свойства для подчинения автоматически устанавливается ShimFastTrend.AllInstances.SectionPositionGet.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> SectionPositionGet
        {
            // Binds this setter to get_SectionPosition, the accessor named in the call below.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SectionPosition", 20)]
            set
            {
                // The return type int must match the property's type for the runtime to find the
                // accessor. Example: SectionPositionGet = () => 7 makes t.SectionPosition return 7
                // every time, regardless of later writes, because reads no longer reach the real
                // getter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.FastTrend, int>(), typeof(global::Parser.FastTrend), this.Instance, "get_SectionPosition", typeof(int));
            }
        }
        
        /// <summary>
        /// Установить действие для делегата FastTrend.SectionPosition.set ShimFastTrend.SectionPositionSetInt32 , вызываемого при вызове свойства set для FastTrend.SectionPosition.
        /// </summary>
        /// <remarks>В случае установки этого свойства для подчинения автоматически устанавливается ShimFastTrend.AllInstances.SectionPositionSetInt32.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> SectionPositionSetInt32
        {
            // The delegate receives the int position being written to this instance.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_SectionPosition", 20)]
            set
            {
                // The one-element Type array picks set_SectionPosition(int). Because the real
                // setter is bypassed, a test that still wants reads to change has to detour the
                // getter too and share a captured variable between the two delegates.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.FastTrend, int>(), typeof(global::Parser.FastTrend), this.Instance, "set_SectionPosition", typeof(void), new global::System.Type[] {
                            typeof(int)});
            }
        }

        /// <summary>
        /// Установить действие для делегата FastTrend.ZoomKf.get ShimFastTrend.ZoomKfGet , вызываемого при вызове свойства чтения для FastTrend.ZoomKf.
        /// </summary>
        /// <remarks>В случае установки этого свойства для подчинения автоматически устанавливается ShimFastTrend.AllInstances.ZoomKfGet.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<double> ZoomKfGet
        {
            // Binds this setter to get_ZoomKf, the same accessor passed to the runtime below.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ZoomKf", 20)]
            set
            {
                // Uses double as the return type, matching ZoomKf. Example: ZoomKfGet = () => 2.5
                // gives 2.5 for t.ZoomKf on this instance only.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.FastTrend, double>(), typeof(global::Parser.FastTrend), this.Instance, "get_ZoomKf", typeof(double));
            }
        }

        /// <summary>
        /// Установить действие для делегата FastTrend.ZoomKf.set ShimFastTrend.ZoomKfSetDouble , вызываемого при вызове свойства set для FastTrend.ZoomKf.
        /// </summary>
        /// <remarks>В случае установки этого свойства для подчинения автоматически устанавливается ShimFastTrend.AllInstances.ZoomKfSetDouble.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<double> ZoomKfSetDouble
        {
            // The delegate receives the double being assigned to ZoomKf on this instance.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_ZoomKf", 20)]
            set
            {
                // The Type array holds double, so only set_ZoomKf(double) is replaced.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.FastTrend, double>(), typeof(global::Parser.FastTrend), this.Instance, "set_ZoomKf", typeof(void), new global::System.Type[] {
                            typeof(double)});
            }
        }
        
        /// <summary>
        /// Предоставляет доступ к делегатам для всех экземпляров ShimFastTrend
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Установить действие для делегата FastTrend.Kf_Reg.get ShimFastTrend.AllInstances.Kf_RegGet , вызываемого при вызове свойства чтения для FastTrend.Kf_Reg для любого существующего в данный момент экземпляра как оболочки.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.FastTrend, int> Kf_RegGet
            {
                // Type-wide counterpart of the instance Kf_RegGet. It is static because it belongs
                // to no single shim.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Kf_Reg", 20)]
                set
                {
                    // No Uncurrify is needed here, because the delegate already takes the
                    // FastTrend as its first argument. The null instance argument makes the detour
                    // apply to every object. Example: Kf_RegGet = t => t == a ? 1 : 0 returns 1
                    // for a and 0 for any other FastTrend.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, "get_Kf_Reg", typeof(int));
                }
            }
            
            /// <summary>
            /// Установить действие для делегата FastTrend.Kf_Reg.set ShimFastTrend.AllInstances.Kf_RegSetInt32 , вызываемого при вызове свойства set для FastTrend.Kf_Reg для любого существующего в данный момент экземпляра как оболочки.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.FastTrend, int> Kf_RegSetInt32
            {
                // The delegate receives both the target FastTrend and the int being assigned.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Kf_Reg", 20)]
                set
                {
                    // Selects set_Kf_Reg(int) for all instances. The receiver argument lets one
                    // delegate record which object was written, e.g. into a dictionary keyed by
                    // instance.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, "set_Kf_Reg", typeof(void), new global::System.Type[] {
                                typeof(int)});
                }
            }
            
            /// <summary>
            /// Установить действие для делегата FastTrend.Name.get ShimFastTrend.AllInstances.NameGet , вызываемого при вызове свойства чтения для FastTrend.Name для любого существующего в данный момент экземпляра как оболочки.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.FastTrend, string> NameGet
            {
                // Type-wide detour for get_Name; the delegate decides per receiver what to return.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Name", 20)]
                set
                {
                    // A null instance plus the receiver parameter let one delegate serve every
                    // FastTrend. Example: NameGet = t => "T" makes all instances report "T".
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, "get_Name", typeof(string));
                }
            }
            
            /// <summary>
            /// Установить действие для делегата FastTrend.Name.set ShimFastTrend.AllInstances.NameSetString , вызываемого при вызове свойства set для FastTrend.Name для любого существующего в данный момент экземпляра как оболочки.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.FastTrend, string> NameSetString
            {
                // Replaces set_Name on every instance. The first argument identifies which object
                // the caller is writing to.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Name", 20)]
                set
                {
                    // Matches set_Name(string) by name, void return and one string parameter.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, "set_Name", typeof(void), new global::System.Type[] {
                                typeof(string)});
                }
            }

            /// <summary>
            /// Установить действие для делегата FastTrend.RMS.get ShimFastTrend.AllInstances.RMSGet , вызываемого при вызове свойства чтения для FastTrend.RMS для любого существующего в данный момент экземпляра как оболочки.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.FastTrend, string> RMSGet
            {
                // Type-wide detour for get_RMS, taking the receiver instead of capturing a
                // specific object.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_RMS", 20)]
                set
                {
                    // Returns string for whichever FastTrend is read. A delegate that never
                    // inspects its argument gives the same text for all instances.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, "get_RMS", typeof(string));
                }
            }

            /// <summary>
            /// Установить действие для делегата FastTrend.RMS.set ShimFastTrend.AllInstances.RMSSetString , вызываемого при вызове свойства set для FastTrend.RMS для любого существующего в данный момент экземпляра как оболочки.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.FastTrend, string> RMSSetString
            {
                // The delegate gets the receiver and the assigned RMS text. The real setter is
                // skipped for every instance.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_RMS", 20)]
                set
                {
                    // Selects set_RMS(string) across the whole type.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, "set_RMS", typeof(void), new global::System.Type[] {
                                typeof(string)});
                }
            }

            /// <summary>
            /// Установить действие для делегата FastTrend.SectionPosition.get ShimFastTrend.AllInstances.SectionPositionGet , вызываемого при вызове свойства чтения для FastTrend.SectionPosition для любого существующего в данный момент экземпляра как оболочки.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.FastTrend, int> SectionPositionGet
            {
                // Type-wide detour for get_SectionPosition; the receiver parameter allows a
                // per-object answer.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SectionPosition", 20)]
                set
                {
                    // Null instance with an int return type. Example: SectionPositionGet = t => 0
                    // makes every FastTrend report position 0.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, "get_SectionPosition", typeof(int));
                }
            }
            
            /// <summary>
            /// Установить действие для делегата FastTrend.SectionPosition.set ShimFastTrend.AllInstances.SectionPositionSetInt32 , вызываемого при вызове свойства set для FastTrend.SectionPosition для любого существующего в данный момент экземпляра как оболочки.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.FastTrend, int> SectionPositionSetInt32
            {
                // The delegate receives the target instance and the int position written to it.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_SectionPosition", 20)]
                set
                {
                    // Selects set_SectionPosition(int) for every FastTrend object.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, "set_SectionPosition", typeof(void), new global::System.Type[] {
                                typeof(int)});
                }
            }

            /// <summary>
            /// Установить действие для делегата FastTrend.ZoomKf.get ShimFastTrend.AllInstances.ZoomKfGet , вызываемого при вызове свойства чтения для FastTrend.ZoomKf для любого существующего в данный момент экземпляра как оболочки.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.FastTrend, double> ZoomKfGet
            {
                // Type-wide detour for get_ZoomKf, returning a double for whichever instance is
                // read.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ZoomKf", 20)]
                set
                {
                    // Example: ZoomKfGet = t => 1.0 makes every FastTrend report a zoom factor of
                    // 1.0 while the detour is active.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, "get_ZoomKf", typeof(double));
                }
            }

            /// <summary>
            /// Установить действие для делегата FastTrend.ZoomKf.set ShimFastTrend.AllInstances.ZoomKfSetDouble , вызываемого при вызове свойства set для FastTrend.ZoomKf для любого существующего в данный момент экземпляра как оболочки.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.FastTrend, double> ZoomKfSetDouble
            {
                // The delegate receives the target instance and the double being assigned to
                // ZoomKf.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_ZoomKf", 20)]
                set
                {
                    // The Type array holds double, so only set_ZoomKf(double) is replaced, for all
                    // instances at once.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.FastTrend), null, "set_ZoomKf", typeof(void), new global::System.Type[] {
                                typeof(double)});
                }
            }
        }
    }
}
