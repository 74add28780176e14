/*
 * Lets a test replace, inside a Microsoft Fakes ShimsContext, the Name, Index and Color accessors
 * and the parameterless constructor of Parser.ValueEnum with its own delegates. A ShimValueEnum
 * object bound to one ValueEnum registers detours through its instance properties, and those
 * detours affect only that object. The nested AllInstances class and the static Constructor
 * property register detours with no instance, so they apply to every ValueEnum. Behavior,
 * BehaveAsCurrent and BehaveAsNotImplemented choose what the members a test did not replace do,
 * for the whole type at once. Each setter only registers with ShimRuntime, and no getters exist to
 * read a detour back.
 */
namespace Parser.Fakes
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Instances;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    
    
    /// <summary>Оболочка совместимости для ValueEnum</summary>
    [ShimClassAttribute(typeof(Parser.ValueEnum))]
    [DebuggerDisplay("Оболочка совместимости для ValueEnum")]
    [DebuggerNonUserCode()]
    public class ShimValueEnum : ShimBase<Parser.ValueEnum>
    {
        
        public ShimValueEnum()
        {
        }
        
        /// <summary>
        /// Stores the given object as Instance, and every instance property setter below passes
        /// Instance as the detour target, so replacements made here leave other ValueEnum objects
        /// untouched.
        /// </summary>
        public ShimValueEnum(Parser.ValueEnum instance) : 
                base(instance)
        {
        }
        
        /// <summary>Выполняет Оболочку совместимости ValueEnum для выполнения текущей реализации конструктора</summary>
        public static void BehaveAsCurrent()
        {
            // With CurrentProxy, members that have no detour keep running the real ValueEnum code,
            // so a test can replace one accessor and leave the rest working.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>Выполняет Оболочку совместимости ValueEnum, чтобы она повторно инициализировала каждый метод экземпляра с помощью  NotImplementedException()</summary>
        public static void BehaveAsNotImplemented()
        {
            // Members without a detour throw instead of running real code, which makes an
            // unexpected call fail the test at once.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Выполняет Оболочку совместимости ValueEnum для поведения, определяемого с помощью IShimBehavior</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                // The behavior is attached to typeof(Parser.ValueEnum) itself, not to Instance, so
                // one call changes fallback handling for every ValueEnum object.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(Parser.ValueEnum), value);
            }
        }
        
        /// <summary>Получает или устанавливает Оболочку совместимости метода Color Get</summary>
        public FakesDelegates.Func<System.Drawing.Color> ColorGet
        {
            // The attribute links this setter to the get_Color member it replaces; the second
            // argument is passed to the attribute unchanged.
            [ShimMethodAttribute("get_Color", 20)]
            set
            {
                // The real getter is an instance method whose hidden first argument is the object,
                // so Uncurrify wraps the test's Func<Color> as a Func<ValueEnum, Color> that
                // ignores that argument. The return type and the empty parameter array together
                // pick out the parameterless get_Color.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parser.ValueEnum, System.Drawing.Color>(), typeof(Parser.ValueEnum), Instance, "get_Color", typeof(System.Drawing.Color), new Type[0]);
            }
        }
        
        /// <summary>Получает или устанавливает Оболочку совместимости метода Color Set</summary>
        public FakesDelegates.Action<System.Drawing.Color> ColorSetColor
        {
            [ShimMethodAttribute("set_Color", 20)]
            set
            {
                // The one-element type array matches set_Color(Color), and void is its return
                // type. The test's Action<Color> receives only the assigned color, not the object
                // it is assigned to.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parser.ValueEnum, System.Drawing.Color>(), typeof(Parser.ValueEnum), Instance, "set_Color", typeof(void), new Type[] { typeof(System.Drawing.Color) });
            }
        }
        
        /// <summary>Получает или устанавливает Оболочку совместимости метода .ctor</summary>
        public static FakesDelegates.Action<Parser.ValueEnum> Constructor
        {
            [ShimMethodAttribute(".ctor", 20)]
            set
            {
                // The instance argument is null, so every ValueEnum built with the parameterless
                // constructor runs this delegate instead. The delegate gets the new object
                // directly, with no Uncurrify, so the test can set up its fields.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Parser.ValueEnum), null, ".ctor", typeof(void), new Type[0]);
            }
        }
        
        /// <summary>Получает или устанавливает Оболочку совместимости метода Index Get</summary>
        public FakesDelegates.Func<int> IndexGet
        {
            [ShimMethodAttribute("get_Index", 20)]
            set
            {
                // Same pattern as ColorGet: the Func<int> is adapted to take and ignore the
                // ValueEnum receiver, and it is registered only for Instance.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parser.ValueEnum, int>(), typeof(Parser.ValueEnum), Instance, "get_Index", typeof(int), new Type[0]);
            }
        }
        
        /// <summary>Получает или устанавливает Оболочку совместимости метода Index Set</summary>
        public FakesDelegates.Action<int> IndexSetInt32
        {
            [ShimMethodAttribute("set_Index", 20)]
            set
            {
                // Matches set_Index(int) by its single int parameter; the detour sees the new
                // index but not the target object.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parser.ValueEnum, int>(), typeof(Parser.ValueEnum), Instance, "set_Index", typeof(void), new Type[] { typeof(int) });
            }
        }
        
        /// <summary>Получает или устанавливает Оболочку совместимости метода Name Get</summary>
        public FakesDelegates.Func<string> NameGet
        {
            [ShimMethodAttribute("get_Name", 20)]
            set
            {
                // Registers a Name getter for Instance alone; a null string returned by the test's
                // delegate reaches the caller unchanged.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parser.ValueEnum, string>(), typeof(Parser.ValueEnum), Instance, "get_Name", typeof(string), new Type[0]);
            }
        }
        
        /// <summary>Получает или устанавливает Оболочку совместимости метода Name Set</summary>
        public FakesDelegates.Action<string> NameSetString
        {
            [ShimMethodAttribute("set_Name", 20)]
            set
            {
                // Matches set_Name(string); the test's delegate receives the assigned string.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<Parser.ValueEnum, string>(), typeof(Parser.ValueEnum), Instance, "set_Name", typeof(void), new Type[] { typeof(string) });
            }
        }
        
        /// <summary>
        /// Предоставляет Оболочки совместимости AllInstances для встроенного перехвата во всех случаях Оболочек совместимости соответствующих типов
        /// </summary>
        public static class AllInstances
        {
            
            /// <summary>Получает или устанавливает Оболочку совместимости метода Color Get</summary>
            public static FakesDelegates.Func<Parser.ValueEnum, System.Drawing.Color> ColorGet
            {
                [ShimMethodAttribute("get_Color", 20)]
                set
                {
                    // Passing null in place of an instance applies the detour to every ValueEnum.
                    // The delegate already takes the object as its first argument, so it is
                    // registered as given and can return a different color for each object.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Parser.ValueEnum), null, "get_Color", typeof(System.Drawing.Color), new Type[0]);
                }
            }
            
            /// <summary>Получает или устанавливает Оболочку совместимости метода Color Set</summary>
            public static FakesDelegates.Action<Parser.ValueEnum, System.Drawing.Color> ColorSetColor
            {
                [ShimMethodAttribute("set_Color", 20)]
                set
                {
                    // Receives both the target object and the color, so one delegate can record
                    // assignments across all instances.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Parser.ValueEnum), null, "set_Color", typeof(void), new Type[] { typeof(System.Drawing.Color) });
                }
            }
            
            /// <summary>Получает или устанавливает Оболочку совместимости метода Index Get</summary>
            public static FakesDelegates.Func<Parser.ValueEnum, int> IndexGet
            {
                [ShimMethodAttribute("get_Index", 20)]
                set
                {
                    // Applies to every object, and the receiver argument lets the returned index
                    // depend on which ValueEnum is asked.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Parser.ValueEnum), null, "get_Index", typeof(int), new Type[0]);
                }
            }
            
            /// <summary>Получает или устанавливает Оболочку совместимости метода Index Set</summary>
            public static FakesDelegates.Action<Parser.ValueEnum, int> IndexSetInt32
            {
                [ShimMethodAttribute("set_Index", 20)]
                set
                {
                    // Receives the object and the new index for every set_Index call on any
                    // ValueEnum.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Parser.ValueEnum), null, "set_Index", typeof(void), new Type[] { typeof(int) });
                }
            }
            
            /// <summary>Получает или устанавливает Оболочку совместимости метода Name Get</summary>
            public static FakesDelegates.Func<Parser.ValueEnum, string> NameGet
            {
                [ShimMethodAttribute("get_Name", 20)]
                set
                {
                    // Applies to get_Name on every ValueEnum, with the object passed in as the
                    // first argument.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Parser.ValueEnum), null, "get_Name", typeof(string), new Type[0]);
                }
            }
            
            /// <summary>Получает или устанавливает Оболочку совместимости метода Name Set</summary>
            public static FakesDelegates.Action<Parser.ValueEnum, string> NameSetString
            {
                [ShimMethodAttribute("set_Name", 20)]
                set
                {
                    // Receives the object and the new name for every set_Name call on any
                    // ValueEnum.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Parser.ValueEnum), null, "set_Name", typeof(void), new Type[] { typeof(string) });
                }
            }
        }
    }
}
