/*
 * Redirects the public constructor and property accessors of Parser.BeusProp to delegates supplied
 * by a test, through the Microsoft Fakes shim runtime, so a test can control what the object
 * reports and stores without running the real accessor bodies. Each instance-level setter wraps
 * its delegate with Uncurrify and registers it only for the object held in base.Instance. The
 * setters in the nested AllInstances class register delegates that receive the object as their
 * first argument, and those delegates apply to every BeusProp. The static BehaveAs methods and
 * Behavior decide what happens to accessors that are left unshimmed. All of these registrations
 * must be made inside a ShimsContext, and disposing that context removes them again.
 */
using System.Reflection;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
namespace Parser.Fakes
{
    /// <summary>
    /// Оболочка совместимости для класса <see cref="T:Parser.BeusProp" />
    /// </summary>
    /// <remarks>
    /// Автоматически создано при помощи служб Microsoft Shims.
    /// </remarks>
    [ShimClass(typeof(global::Parser.BeusProp))]
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerDisplay("Оболочка совместимости для BeusProp")]
    public class ShimBeusProp : ShimBase<global::Parser.BeusProp>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="T:Parser.Fakes.ShimBeusProp" />.
        /// </summary>
        public ShimBeusProp()
        {
        }
        
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="T:Parser.Fakes.ShimBeusProp" /> для заданного экземпляра процесса.
        /// </summary>
        /// <param name="instance">
        /// Экземпляр процесса, для которого создается оболочка совместимости.
        /// </param>
        public ShimBeusProp(global::Parser.BeusProp instance) : 
                base(instance)
        {
        }
        
        /// <summary>
        /// Задает диагностическое поведение оболочки совместимости для целевого объекта.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Attaches ShimBehaviors.CurrentProxy to the whole type, so any BeusProp accessor that
            // has no delegate of its own is handled by whatever behavior ShimBehaviors.Current
            // holds at the moment of the call. Changing Current later therefore also changes the
            // fallback for this type, which is not the case when a fixed behavior is attached.
            ShimBehaviors.AttachToType(typeof(global::Parser.BeusProp), ShimBehaviors.CurrentProxy);
        }
        
        /// <summary>
        /// Задает поведение NotImplemented оболочек совместимости целевого объекта.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // After this call, every BeusProp accessor that has no delegate throws instead of
            // running its real body. For example, a test that shims FileNameGet but forgets
            // SettingsGet fails at the first read of Settings rather than quietly mixing real data
            // with faked data.
            ShimBehaviors.AttachToType(typeof(global::Parser.BeusProp), ShimBehaviors.NotImplemented);
        }
        
        /// <summary>
        /// Получает или задает поведение по умолчанию для всех методов и сеттеров свойств целевого объекта.
        /// </summary>
        public static IShimBehavior Behavior
        {
            // This property has only a setter, so a test cannot read back which behavior is
            // attached to the type. The value applies to every accessor that has no explicit
            // delegate, and it affects all instances at once.
            set
            {
                // The behavior is keyed by the BeusProp type rather than by an object, so one
                // assignment also covers objects that the code under test creates on its own.
                ShimBehaviors.AttachToType(typeof(global::Parser.BeusProp), value);
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_Constructor() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public static FakesDelegates.Action<global::Parser.BeusProp> Constructor
        {
            // The delegate is registered with a null instance and no parameter types, so it
            // replaces the public parameterless constructor for every new BeusProp. The delegate
            // receives the newly allocated object, and the real constructor body does not run.
            // Fields therefore keep their default values, null for references and zero for
            // numbers, unless the delegate sets them.
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // A common delegate wraps the new object, for example b => new ShimBeusProp(b) {
                // FileNameGet = () => "a" }. With it, every BeusProp built by the code under test
                // carries its own instance shims.
                System.Delegate shim = value;
                // For a constructor the return type passed is typeof(void). The runtime matches
                // the member by its name, its return type and its parameter list, and here that
                // parameter list is empty.
                ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, ".ctor", typeof(void));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_Enums() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Generic.List<global::Parser.EnumItem>> EnumsGet
        {
            // Only the object held in base.Instance is affected, and every other BeusProp still
            // runs the real get_Enums. The list the delegate returns goes to the caller as it is.
            // If the delegate builds a new List on each call, items the caller adds are lost on
            // the next read.
            [ShimMethod("get_Enums", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Uncurrify turns the parameterless Func into a function that takes the BeusProp
                // as its first argument and ignores it, which is the shape the runtime uses to
                // call an instance getter. Passing base.Instance then limits the detour to this
                // one object.
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.EnumItem>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_Enums", typeof(System.Collections.Generic.List<global::Parser.EnumItem>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_Enums() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<System.Collections.Generic.List<global::Parser.EnumItem>> EnumsSetListOfEnumItem
        {
            // Once set_Enums is redirected, the real setter body no longer runs, so an unshimmed
            // get_Enums still returns the earlier list. To keep write-then-read working, capture
            // the argument in a local here and return that local from EnumsGet.
            [ShimMethod("set_Enums", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The registration passes typeof(void) followed by the List<EnumItem> parameter
                // type. Together with the name, these pick out the single-argument setter.
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.EnumItem>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_Enums", typeof(void), typeof(System.Collections.Generic.List<global::Parser.EnumItem>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_ErrorList() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<global::Parser.ErrorList> ErrorListGet
        {
            // This class redirects only the getter of ErrorList. Tests can control what is read
            // from ErrorList, but they cannot intercept writes through a shim here.
            [ShimMethod("get_ErrorList", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The delegate runs on every read of ErrorList on this object. A delegate that
                // builds a new ErrorList on each call gives each caller a different object, so
                // return a captured instance when the test must inspect what the code recorded in
                // it.
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.ErrorList>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_ErrorList", typeof(global::Parser.ErrorList));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_FastTrends() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Generic.List<global::Parser.FastTrend>> FastTrendsGet
        {
            // If this delegate returns null, the code under test receives null and sees the
            // property as unset rather than empty. Return new List<FastTrend>() to model an empty
            // collection.
            [ShimMethod("get_FastTrends", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.FastTrend>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_FastTrends", typeof(System.Collections.Generic.List<global::Parser.FastTrend>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_FastTrends() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<System.Collections.Generic.List<global::Parser.FastTrend>> FastTrendsSetListOfFastTrend
        {
            // The delegate receives exactly the list argument that the code under test passed. For
            // example, capturing it lets a test assert that three trends were assigned. The
            // object's own state stays unchanged, because the real setter is bypassed.
            [ShimMethod("set_FastTrends", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.FastTrend>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_FastTrends", typeof(void), typeof(System.Collections.Generic.List<global::Parser.FastTrend>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_FileName() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<string> FileNameGet
        {
            // For example, FileNameGet = () => "in.prop" makes this object report that name on
            // every read, while a second BeusProp created in the same test keeps its real name.
            [ShimMethod("get_FileName", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, string>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_FileName", typeof(string));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_FileName() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<string> FileNameSetString
        {
            // Pairing this setter with FileNameGet through one captured local restores
            // write-then-read behavior for this object alone, for example: string name = null;
            // FileNameSetString = v => name = v; FileNameGet = () => name;.
            [ShimMethod("set_FileName", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, string>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_FileName", typeof(void), typeof(string));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_IDD() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<global::Parser.Idd> IDDGet
        {
            // While this shim is set, the Idd value comes entirely from the delegate, and whatever
            // the object stores is never consulted.
            [ShimMethod("get_IDD", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.Idd>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_IDD", typeof(global::Parser.Idd));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_IDD() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<global::Parser.Idd> IDDSetIdd
        {
            // A null argument reaches the delegate unchanged, because the shim adds no checks of
            // its own between the caller and the delegate.
            [ShimMethod("set_IDD", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.Idd>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_IDD", typeof(void), typeof(global::Parser.Idd));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_LastBlokPosition() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<int> LastBlokPositionGet
        {
            // The return type is int, so the registration passes typeof(int) and the delegate must
            // always produce a value. Results such as 0 or -1 are handed back exactly as returned,
            // and the shim imposes no range on them.
            [ShimMethod("get_LastBlokPosition", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // As with ErrorList, this class redirects only the getter of LastBlokPosition, so
                // assignments to it are not intercepted here.
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, int>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_LastBlokPosition", typeof(int));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_LaunchesBlocks() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Generic.List<global::Parser.Launches>> LaunchesBlocksGet
        {
            // Each shimmed getter on this object is independent of the others. Shimming
            // LaunchesBlocks leaves MixedBlocks, Measures and the remaining accessors on their
            // real bodies, or on the type's attached behavior, until they are shimmed too.
            [ShimMethod("get_LaunchesBlocks", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Launches>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_LaunchesBlocks", typeof(System.Collections.Generic.List<global::Parser.Launches>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_LaunchesBlocks() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<System.Collections.Generic.List<global::Parser.Launches>> LaunchesBlocksSetListOfLaunches
        {
            // Assigning this property again replaces the earlier detour for set_LaunchesBlocks on
            // this object, and only the latest delegate is called.
            [ShimMethod("set_LaunchesBlocks", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Launches>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_LaunchesBlocks", typeof(void), typeof(System.Collections.Generic.List<global::Parser.Launches>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_Measures() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Generic.List<global::Parser.Measure>> MeasuresGet
        {
            // The runtime finds get_Measures by its name together with the List<Measure> return
            // type given here, so both must match the target getter exactly.
            [ShimMethod("get_Measures", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Measure>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_Measures", typeof(System.Collections.Generic.List<global::Parser.Measure>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_Measures() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<System.Collections.Generic.List<global::Parser.Measure>> MeasuresSetListOfMeasure
        {
            // For example, List<Measure> seen = null; MeasuresSetListOfMeasure = m => seen = m;.
            // After the code assigns a list of two measures, seen.Count is 2, and the object's own
            // Measures is untouched.
            [ShimMethod("set_Measures", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Measure>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_Measures", typeof(void), typeof(System.Collections.Generic.List<global::Parser.Measure>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_MixedBlocks() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Generic.List<global::Parser.Mixed>> MixedBlocksGet
        {
            // Because Uncurrify discards the object argument, this delegate cannot tell which
            // object called it. Since the registration is bound to base.Instance, that does not
            // matter here, but use AllInstances.MixedBlocksGet when the answer must depend on the
            // object.
            [ShimMethod("get_MixedBlocks", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Mixed>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_MixedBlocks", typeof(System.Collections.Generic.List<global::Parser.Mixed>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_MixedBlocks() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<System.Collections.Generic.List<global::Parser.Mixed>> MixedBlocksSetListOfMixed
        {
            // The delegate sees the argument passed to set_MixedBlocks. Because the real setter is
            // skipped, MixedBlocks read through the real getter keeps its previous value.
            [ShimMethod("set_MixedBlocks", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Mixed>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_MixedBlocks", typeof(void), typeof(System.Collections.Generic.List<global::Parser.Mixed>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_SettingsChanges() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<global::Parser.SettingsChange> SettingsChangesGet
        {
            // The getter returns one SettingsChange object rather than a list. A delegate
            // returning null therefore gives callers null where they may expect an object to read
            // members from.
            [ShimMethod("get_SettingsChanges", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Both the name get_SettingsChanges and the SettingsChange return type identify
                // the target here, so SettingsChange and SettingsChanges are not interchangeable.
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.SettingsChange>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_SettingsChanges", typeof(global::Parser.SettingsChange));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_SettingsChanges() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<global::Parser.SettingsChange> SettingsChangesSetSettingsChange
        {
            // This shim intercepts only assignments made on the object held in base.Instance.
            // Assignments on any other BeusProp run the real set_SettingsChanges.
            [ShimMethod("set_SettingsChanges", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.SettingsChange>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_SettingsChanges", typeof(void), typeof(global::Parser.SettingsChange));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_Settings() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<global::Parser.Settings> SettingsGet
        {
            // Returning one shared Settings object from the delegate means every read sees changes
            // the code under test made to it, which lets a test check those changes after the
            // call.
            [ShimMethod("get_Settings", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.Settings>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_Settings", typeof(global::Parser.Settings));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_Settings() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<global::Parser.Settings> SettingsSetSettings
        {
            // The delegate stands in for the whole setter. If it ignores its argument, the
            // assignment has no visible effect on this object.
            [ShimMethod("set_Settings", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.Settings>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_Settings", typeof(void), typeof(global::Parser.Settings));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_ShowOnTheDisplay() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Generic.List<global::Parser.ShowOnTheDisplayEnum>> ShowOnTheDisplayGet
        {
            // The delegate controls the List<ShowOnTheDisplayEnum> handed to callers. For example,
            // () => new List<ShowOnTheDisplayEnum>() makes this object report no entries on every
            // read.
            [ShimMethod("get_ShowOnTheDisplay", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.ShowOnTheDisplayEnum>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_ShowOnTheDisplay", typeof(System.Collections.Generic.List<global::Parser.ShowOnTheDisplayEnum>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_ShowOnTheDisplay() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<System.Collections.Generic.List<global::Parser.ShowOnTheDisplayEnum>> ShowOnTheDisplaySetListOfShowOnTheDisplayEnum
        {
            // The registration needs the exact parameter type List<ShowOnTheDisplayEnum> after
            // typeof(void) to match set_ShowOnTheDisplay.
            [ShimMethod("set_ShowOnTheDisplay", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.ShowOnTheDisplayEnum>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_ShowOnTheDisplay", typeof(void), typeof(System.Collections.Generic.List<global::Parser.ShowOnTheDisplayEnum>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_States() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<global::Parser.State> StatesGet
        {
            // The States getter returns a single State. The delegate decides which object comes
            // back, so returning a captured State keeps identity stable across reads.
            [ShimMethod("get_States", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.State>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_States", typeof(global::Parser.State));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_States() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<global::Parser.State> StatesSetState
        {
            // The State passed by the code under test goes to the delegate, and the real
            // set_States body does not run while this shim is in place.
            [ShimMethod("set_States", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.State>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_States", typeof(void), typeof(global::Parser.State));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_SystemMessages() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<global::Parser.SystemMessages> SystemMessagesGet
        {
            // This delegate replaces every read of SystemMessages on this object only. Reads on
            // other instances still reach the real accessor.
            [ShimMethod("get_SystemMessages", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.SystemMessages>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_SystemMessages", typeof(global::Parser.SystemMessages));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_SystemMessages() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<global::Parser.SystemMessages> SystemMessagesSetSystemMessages
        {
            // To record assignments, capture the SystemMessages argument in a local. Without a
            // matching SystemMessagesGet, later reads of SystemMessages do not see the recorded
            // value.
            [ShimMethod("set_SystemMessages", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, global::Parser.SystemMessages>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_SystemMessages", typeof(void), typeof(global::Parser.SystemMessages));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_Transient() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Generic.List<global::Parser.Transient>> TransientGet
        {
            // The getter name is get_Transient even though the type returned is List<Transient>,
            // and the runtime matches both the name and the return type exactly as written here.
            [ShimMethod("get_Transient", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Transient>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_Transient", typeof(System.Collections.Generic.List<global::Parser.Transient>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_Transient() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<System.Collections.Generic.List<global::Parser.Transient>> TransientSetListOfTransient
        {
            // The delegate receives the list reference itself, not a copy made by the shim, so
            // changes it makes to the list are visible to the caller.
            [ShimMethod("set_Transient", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Transient>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_Transient", typeof(void), typeof(System.Collections.Generic.List<global::Parser.Transient>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_correctingIncorrectValues() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Generic.List<global::Parser.CorrectingIncorrectValues>> correctingIncorrectValuesGet
        {
            // The member name begins with a lower-case letter, and the runtime looks up
            // get_correctingIncorrectValues in that exact case.
            [ShimMethod("get_correctingIncorrectValues", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.CorrectingIncorrectValues>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "get_correctingIncorrectValues", typeof(System.Collections.Generic.List<global::Parser.CorrectingIncorrectValues>));
            }
        }
        
        /// <summary>
        /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_correctingIncorrectValues() метода или свойства, которое будет доступно пользователю через оболочку.
        /// </summary>
        public FakesDelegates.Action<System.Collections.Generic.List<global::Parser.CorrectingIncorrectValues>> correctingIncorrectValuesSetListOfCorrectingIncorrectValues
        {
            // This is the last instance-level redirect in the class. Like the others, it passes
            // base.Instance, so an object constructed through the parameterless ShimBeusProp
            // constructor is the one affected.
            [ShimMethod("set_correctingIncorrectValues", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                System.Delegate shim = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.CorrectingIncorrectValues>>(value); ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), base.Instance, "set_correctingIncorrectValues", typeof(void), typeof(System.Collections.Generic.List<global::Parser.CorrectingIncorrectValues>));
            }
        }
        
        /// <summary>
        /// Задает оболочки совместимости, относящиеся к экземплярам.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_Enums() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.EnumItem>> EnumsGet
            {
                // Unlike the instance-level members above, these delegates receive the BeusProp
                // being called as their first argument and are registered with a null instance.
                // They therefore apply to every object of the type, including objects created
                // inside the code under test. For example, EnumsGet = p => new List<EnumItem>()
                // gives every object an empty list.
                [ShimMethod("get_Enums", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // No Uncurrify is needed here, because this Func already takes the object
                    // first, which is the shape the runtime uses for instance getters.
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_Enums", typeof(System.Collections.Generic.List<global::Parser.EnumItem>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_Enums() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.EnumItem>> EnumsSetListOfEnumItem
            {
                // The delegate gets both the target object and the assigned list. A test can
                // therefore record assignments per object, for example by storing them in a
                // dictionary keyed by p.
                [ShimMethod("set_Enums", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_Enums", typeof(void), typeof(System.Collections.Generic.List<global::Parser.EnumItem>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_ErrorList() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, global::Parser.ErrorList> ErrorListGet
            {
                // The object argument lets one delegate answer differently per instance. Like the
                // instance-level class, this class offers only a getter redirect for ErrorList.
                [ShimMethod("get_ErrorList", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_ErrorList", typeof(global::Parser.ErrorList));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_FastTrends() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.FastTrend>> FastTrendsGet
            {
                // A delegate that reads p.FastTrends calls the shimmed getter again and recurses
                // without end. Wrap such a read in ShimsContext.ExecuteWithoutShims to reach the
                // real accessor.
                [ShimMethod("get_FastTrends", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_FastTrends", typeof(System.Collections.Generic.List<global::Parser.FastTrend>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_FastTrends() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.FastTrend>> FastTrendsSetListOfFastTrend
            {
                // This delegate replaces set_FastTrends on every object. Any BeusProp that needs
                // real assignment behavior must be handled inside the delegate.
                [ShimMethod("set_FastTrends", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_FastTrends", typeof(void), typeof(System.Collections.Generic.List<global::Parser.FastTrend>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_FileName() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, string> FileNameGet
            {
                // For example, p => p == first ? "a" : "b" makes one chosen object report "a" and
                // every other object report "b", all from a single registration.
                [ShimMethod("get_FileName", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_FileName", typeof(string));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_FileName() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, string> FileNameSetString
            {
                // This redirect covers every instance, so even objects created before this
                // assignment lose their real set_FileName for as long as the shim is in place.
                [ShimMethod("set_FileName", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_FileName", typeof(void), typeof(string));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_IDD() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, global::Parser.Idd> IDDGet
            {
                // A single delegate serves all instances, so state it captures is shared.
                // Returning one captured Idd gives every BeusProp the same object.
                [ShimMethod("get_IDD", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_IDD", typeof(global::Parser.Idd));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_IDD() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, global::Parser.Idd> IDDSetIdd
            {
                // The object and the Idd are passed in that order, matching Action<BeusProp, Idd>.
                [ShimMethod("set_IDD", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_IDD", typeof(void), typeof(global::Parser.Idd));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_LastBlokPosition() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, int> LastBlokPositionGet
            {
                // The delegate must return an int for every object. For example, p => 5 makes
                // LastBlokPosition read 5 on any BeusProp. As in the instance-level class, only
                // the getter is redirected.
                [ShimMethod("get_LastBlokPosition", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_LastBlokPosition", typeof(int));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_LaunchesBlocks() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Launches>> LaunchesBlocksGet
            {
                // The registration is keyed only by the type and the member, so this delegate
                // replaces get_LaunchesBlocks on every object.
                [ShimMethod("get_LaunchesBlocks", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_LaunchesBlocks", typeof(System.Collections.Generic.List<global::Parser.Launches>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_LaunchesBlocks() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Launches>> LaunchesBlocksSetListOfLaunches
            {
                // A second assignment replaces the earlier delegate for all instances. Only the
                // last delegate set in the context is called.
                [ShimMethod("set_LaunchesBlocks", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_LaunchesBlocks", typeof(void), typeof(System.Collections.Generic.List<global::Parser.Launches>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_Measures() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Measure>> MeasuresGet
            {
                // Returning p-specific lists, for example from a dictionary keyed by the object,
                // lets each BeusProp hold its own Measures while the real getter is bypassed.
                [ShimMethod("get_Measures", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_Measures", typeof(System.Collections.Generic.List<global::Parser.Measure>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_Measures() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Measure>> MeasuresSetListOfMeasure
            {
                // Because the real setter never runs, a Measures list assigned through this
                // redirect is not stored on the object unless the delegate stores it somewhere
                // that MeasuresGet reads.
                [ShimMethod("set_Measures", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_Measures", typeof(void), typeof(System.Collections.Generic.List<global::Parser.Measure>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_MixedBlocks() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Mixed>> MixedBlocksGet
            {
                // The return type List<Mixed>, passed as typeof, has to match the real getter for
                // the runtime to find get_MixedBlocks.
                [ShimMethod("get_MixedBlocks", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_MixedBlocks", typeof(System.Collections.Generic.List<global::Parser.Mixed>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_MixedBlocks() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Mixed>> MixedBlocksSetListOfMixed
            {
                // The delegate receives the target object, so assignments from different objects
                // can be told apart inside one handler.
                [ShimMethod("set_MixedBlocks", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_MixedBlocks", typeof(void), typeof(System.Collections.Generic.List<global::Parser.Mixed>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_SettingsChanges() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, global::Parser.SettingsChange> SettingsChangesGet
            {
                // The delegate must return a SettingsChange for each object. Returning null from
                // it reaches every caller that reads SettingsChanges.
                [ShimMethod("get_SettingsChanges", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_SettingsChanges", typeof(global::Parser.SettingsChange));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_SettingsChanges() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, global::Parser.SettingsChange> SettingsChangesSetSettingsChange
            {
                // This redirect replaces the SettingsChange setter on every instance for as long
                // as the context lasts.
                [ShimMethod("set_SettingsChanges", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_SettingsChanges", typeof(void), typeof(global::Parser.SettingsChange));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_Settings() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, global::Parser.Settings> SettingsGet
            {
                // A delegate that reads p.Settings inside itself re-enters this shim. Use
                // ShimsContext.ExecuteWithoutShims when the real Settings is needed.
                [ShimMethod("get_Settings", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_Settings", typeof(global::Parser.Settings));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_Settings() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, global::Parser.Settings> SettingsSetSettings
            {
                // The object comes first and the Settings value second, matching the
                // Action<BeusProp, Settings> signature registered here.
                [ShimMethod("set_Settings", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_Settings", typeof(void), typeof(global::Parser.Settings));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_ShowOnTheDisplay() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.ShowOnTheDisplayEnum>> ShowOnTheDisplayGet
            {
                // One delegate serves every BeusProp. Each read of ShowOnTheDisplay on any object
                // reaches it, with p identifying the object being read.
                [ShimMethod("get_ShowOnTheDisplay", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_ShowOnTheDisplay", typeof(System.Collections.Generic.List<global::Parser.ShowOnTheDisplayEnum>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_ShowOnTheDisplay() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.ShowOnTheDisplayEnum>> ShowOnTheDisplaySetListOfShowOnTheDisplayEnum
            {
                // Assignments to ShowOnTheDisplay on any object reach this delegate instead of the
                // real setter.
                [ShimMethod("set_ShowOnTheDisplay", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_ShowOnTheDisplay", typeof(void), typeof(System.Collections.Generic.List<global::Parser.ShowOnTheDisplayEnum>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_States() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, global::Parser.State> StatesGet
            {
                // States is a single State per object. A delegate returning the same captured
                // State makes every BeusProp share that one object.
                [ShimMethod("get_States", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_States", typeof(global::Parser.State));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_States() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, global::Parser.State> StatesSetState
            {
                // The setter is matched by name, by the void return and by the State parameter
                // type passed after it.
                [ShimMethod("set_States", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_States", typeof(void), typeof(global::Parser.State));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_SystemMessages() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, global::Parser.SystemMessages> SystemMessagesGet
            {
                // This type-wide shim on SystemMessages reaches all BeusProp objects, including
                // those the code under test builds internally.
                [ShimMethod("get_SystemMessages", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_SystemMessages", typeof(global::Parser.SystemMessages));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_SystemMessages() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, global::Parser.SystemMessages> SystemMessagesSetSystemMessages
            {
                // Because the delegate replaces the setter everywhere, code that assigns
                // SystemMessages and then reads it back sees the change only if SystemMessagesGet
                // is shimmed to return the recorded value.
                [ShimMethod("set_SystemMessages", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_SystemMessages", typeof(void), typeof(global::Parser.SystemMessages));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_Transient() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Transient>> TransientGet
            {
                // The returned List<Transient> goes to callers as it is. A shared list returned
                // for every p lets changes made through one object show up through all of them.
                [ShimMethod("get_Transient", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_Transient", typeof(System.Collections.Generic.List<global::Parser.Transient>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_Transient() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.Transient>> TransientSetListOfTransient
            {
                // The delegate receives the target object and the list reference, and the real
                // set_Transient body is skipped for every instance.
                [ShimMethod("set_Transient", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_Transient", typeof(void), typeof(System.Collections.Generic.List<global::Parser.Transient>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.get_correctingIncorrectValues() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Func<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.CorrectingIncorrectValues>> correctingIncorrectValuesGet
            {
                // The lower-case name is looked up exactly as written here, together with the
                // List<CorrectingIncorrectValues> return type.
                [ShimMethod("get_correctingIncorrectValues", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "get_correctingIncorrectValues", typeof(System.Collections.Generic.List<global::Parser.CorrectingIncorrectValues>));
                }
            }
            
            /// <summary>
            /// Задает действие, которое будет вызываться при каждом доступе к методу BeusProp.set_correctingIncorrectValues() метода или свойства, которое будет доступно пользователю через оболочку.
            /// </summary>
            public static FakesDelegates.Action<global::Parser.BeusProp, System.Collections.Generic.List<global::Parser.CorrectingIncorrectValues>> correctingIncorrectValuesSetListOfCorrectingIncorrectValues
            {
                // This is the last type-wide redirect in the class. Like the others, it passes
                // null as the instance, so it stays in force for all BeusProp objects until the
                // ShimsContext is disposed.
                [ShimMethod("set_correctingIncorrectValues", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    System.Delegate shim = value; ShimRuntime.SetShimPublicInstance(shim, typeof(global::Parser.BeusProp), null, "set_correctingIncorrectValues", typeof(void), typeof(System.Collections.Generic.List<global::Parser.CorrectingIncorrectValues>));
                }
            }
        }
    }
}
