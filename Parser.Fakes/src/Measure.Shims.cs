/*
 * Redirects the parameterless constructor and the Parametrs getter and setter of Parser.Measure to
 * delegates supplied by a test, through the Microsoft Fakes shim runtime. A ShimMeasure object
 * binds its delegates to one wrapped Measure instance. The static Constructor and Behavior members
 * and the nested AllInstances class act on every Measure object. Each setter hands the runtime the
 * type, the accessor name and its signature, so the real member can be located. Detours take
 * effect only inside an active ShimsContext.
 */
namespace Parser.Fakes
{
	using System;
	using System.Diagnostics;
	using Microsoft.QualityTools.Testing.Fakes;
	using Microsoft.QualityTools.Testing.Fakes.Instances;
	using Microsoft.QualityTools.Testing.Fakes.Shims;
	
	
	/// <summary>
	///Это совместимость с заглушками Microsoft Fakes для следующего типа: Measure
	///</summary>
	[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Parser.Measure))]
	[global::System.Diagnostics.DebuggerDisplayAttribute("Оболочка совместимости для Measure")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class ShimMeasure : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Parser.Measure>
	{
		
		/// <summary>
		/// Passes no instance, so the wrapped Measure object is left to the ShimBase parameterless
		/// constructor; the per-instance setters read it back through this.Instance.
		/// </summary>
		public ShimMeasure()
		{
		}
		
		/// <summary>
		/// Binds the per-instance Parametrs detours below to this existing Measure object only.
		/// </summary>
		public ShimMeasure(global::Parser.Measure instance) : 
				base(instance)
		{
		}
		
		/// <summary>
		///Выполняет присоединение оболочки совместимости <see cref="global::Parser.Measure"/> к текущей реализации.
		///</summary>
		public static void BehaveAsCurrent()
		{
			// Acts through the type-wide Behavior setter, so CurrentProxy applies to all Measure
			// objects.
			Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
		}
		
		/// <summary>
		///Выполняет присоединение оболочки совместимости <see cref="global::Parser.Measure"/> к поведению, не имеющему реализации.
		///</summary>
		public static void BehaveAsNotImplemented()
		{
			// With NotImplemented attached, a Measure member without its own detour throws when
			// called.
			Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
		}
		
		/// <summary>
		///Задает в качестве поведения присоединения оболочки совместимости <see cref="global::Parser.Measure"/> указанную реализацию. 
		///</summary>
		public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
		{
			set
			{
				// Keyed by the Measure type alone, so the behaviour covers every Measure object.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Parser.Measure), value);
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Measure"/>.
		///</summary>
		public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Measure> Constructor
		{
			// Detours only the parameterless constructor; the null instance makes it apply to
			// every Measure built while the shim is active, and the Action gets the new object in
			// place of the real constructor body.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
			set
			{
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Measure), null, ".ctor", typeof(void));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Measure"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsGet
		{
			// For example, shim.ParametrsGet = () => new List<Parameter>() makes the wrapped
			// object report an empty list without the real getter running.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Parametrs", 20)]
			set
			{
				// Uncurrify adapts the instance-free Func into the (Measure) => List<Parameter>
				// form, and this.Instance keeps the detour on the wrapped object.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Measure, global::System.Collections.Generic.List<global::Parser.Parameter>>(), typeof(global::Parser.Measure), this.Instance, "get_Parametrs", typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Measure"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsSetListOfParameter
		{
			// Replaces the real set_Parametrs for the wrapped object only; the delegate receives
			// the assigned list.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Parametrs", 20)]
			set
			{
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Measure, global::System.Collections.Generic.List<global::Parser.Parameter>>(), typeof(global::Parser.Measure), this.Instance, "set_Parametrs", typeof(void), typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
			}
		}
		
		/// <summary>
		///Определяет набор статических методов присоединения модулей Fakes. Эти методы вызывают экземпляр для указанного объекта.
		///</summary>
		public static class AllInstances
		{
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Measure"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.Measure, global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsGet
			{
				// Takes the Measure object as its first argument and is registered with a null
				// instance, so it answers Parametrs reads for every Measure object.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Parametrs", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Measure), null, "get_Parametrs", typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Measure"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Measure, global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsSetListOfParameter
			{
				// Receives the target Measure object and the list being assigned, for every
				// Measure object, in place of the real setter.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Parametrs", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Measure), null, "set_Parametrs", typeof(void), typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
				}
			}
		}
	}
}
