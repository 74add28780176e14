/*
 * Redirects the parameterless constructor and the MessageEnumID, OffEnumID, OnEnumID and Parametrs
 * accessors of Parser.Launches to delegates supplied by a test, through the Microsoft Fakes shim
 * runtime. A ShimLaunches object binds its delegates to one wrapped Launches instance. The static
 * Constructor and Behavior members and the nested AllInstances class register detours for the
 * whole type. Every setter ends in a ShimRuntime call that names the target type, the accessor's
 * metadata name and its signature, so the runtime can find the real member to detour. Detours only
 * take effect inside an active ShimsContext and are dropped when that context is disposed.
 */
namespace Parser.Fakes
{
	using System;
	using System.Diagnostics;
	using Microsoft.QualityTools.Testing.Fakes;
	using Microsoft.QualityTools.Testing.Fakes.Instances;
	using Microsoft.QualityTools.Testing.Fakes.Shims;
	
	
	/// <summary>
	///Это совместимость с заглушками Microsoft Fakes для следующего типа: Launches
	///</summary>
	[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Parser.Launches))]
	[global::System.Diagnostics.DebuggerDisplayAttribute("Оболочка совместимости для Launches")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class ShimLaunches : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Parser.Launches>
	{
		
		/// <summary>
		/// Passes no instance, so the Launches object that the per-instance setters below bind to
		/// is left to the ShimBase parameterless constructor; those setters read it back through
		/// this.Instance.
		/// </summary>
		public ShimLaunches()
		{
		}
		
		/// <summary>
		/// Wraps an existing Launches object, so the per-instance setters below detour only that
		/// object's accessors and leave other Launches objects alone.
		/// </summary>
		public ShimLaunches(global::Parser.Launches instance) : 
				base(instance)
		{
		}
		
		/// <summary>
		///Выполняет присоединение оболочки совместимости <see cref="global::Parser.Launches"/> к текущей реализации.
		///</summary>
		public static void BehaveAsCurrent()
		{
			// Routes through the Behavior setter, so the CurrentProxy behaviour is attached to the
			// Launches type as a whole and not only to the wrapped instance.
			Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
		}
		
		/// <summary>
		///Выполняет присоединение оболочки совместимости <see cref="global::Parser.Launches"/> к поведению, не имеющему реализации.
		///</summary>
		public static void BehaveAsNotImplemented()
		{
			// With NotImplemented attached, a Launches member that has no detour of its own throws
			// when called, so a test finds out about calls it did not set up.
			Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
		}
		
		/// <summary>
		///Задает в качестве поведения присоединения оболочки совместимости <see cref="global::Parser.Launches"/> указанную реализацию. 
		///</summary>
		public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
		{
			// Write-only, so the attached behaviour cannot be read back from here.
			set
			{
				// AttachToType is keyed by the Launches type alone, so the behaviour covers every
				// Launches object, including the one this shim wraps.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Parser.Launches), value);
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
		///</summary>
		public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Launches> Constructor
		{
			// The signature names .ctor with no parameter types, so only the parameterless
			// constructor is detoured. The Action receives the object under construction in place
			// of the real constructor body running, and a test can set up the object's state
			// inside it.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
			set
			{
				// The null instance argument makes this detour apply to every Launches built while
				// the shim is active, not to one object.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Launches), null, ".ctor", typeof(void));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> MessageEnumIDGet
		{
			// A test writes a Func<int> with no instance parameter. For example,
			// shim.MessageEnumIDGet = () => 7 makes only the wrapped object's MessageEnumID return
			// 7, while other Launches objects keep their real getter.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_MessageEnumID", 20)]
			set
			{
				// Uncurrify turns the instance-free Func<int> into the (Launches) => int form the
				// runtime expects, and this.Instance limits the detour. The name get_MessageEnumID
				// and the return type typeof(int) must both match the real accessor for it to be
				// found.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Launches, global::System.Int32>(), typeof(global::Parser.Launches), this.Instance, "get_MessageEnumID", typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> MessageEnumIDSetInt32
		{
			// Replaces the real set_MessageEnumID for the wrapped object, so the real setter body
			// does not run; the delegate receives the int being assigned.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_MessageEnumID", 20)]
			set
			{
				// typeof(void) followed by typeof(int) describes an accessor that returns nothing
				// and takes one int, which is how the runtime tells the setter apart from the
				// getter of the same property.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Launches, global::System.Int32>(), typeof(global::Parser.Launches), this.Instance, "set_MessageEnumID", typeof(void), typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> OffEnumIDGet
		{
			// Same instance-bound pattern as MessageEnumIDGet, applied to the OffEnumID getter of
			// the wrapped object.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_OffEnumID", 20)]
			set
			{
				// The method name string must match the compiled accessor name, get_OffEnumID, or
				// the runtime cannot locate the member to detour.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Launches, global::System.Int32>(), typeof(global::Parser.Launches), this.Instance, "get_OffEnumID", typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> OffEnumIDSetInt32
		{
			// The delegate receives each int assigned to the wrapped object's OffEnumID in place
			// of the real setter.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_OffEnumID", 20)]
			set
			{
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Launches, global::System.Int32>(), typeof(global::Parser.Launches), this.Instance, "set_OffEnumID", typeof(void), typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> OnEnumIDGet
		{
			// Same instance-bound pattern as MessageEnumIDGet, applied to the OnEnumID getter of
			// the wrapped object.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_OnEnumID", 20)]
			set
			{
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Launches, global::System.Int32>(), typeof(global::Parser.Launches), this.Instance, "get_OnEnumID", typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> OnEnumIDSetInt32
		{
			// The delegate receives each int assigned to the wrapped object's OnEnumID in place of
			// the real setter.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_OnEnumID", 20)]
			set
			{
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Launches, global::System.Int32>(), typeof(global::Parser.Launches), this.Instance, "set_OnEnumID", typeof(void), typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsGet
		{
			// Callers of the wrapped object's Parametrs receive whatever List<Parameter> the
			// delegate returns, without the real getter running. A test can hand back a prepared
			// list, an empty list or null and see how the consuming code handles each.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Parametrs", 20)]
			set
			{
				// Unlike the int accessors, the return type passed here is List<Parameter>, which
				// must match the property's declared type exactly.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Launches, global::System.Collections.Generic.List<global::Parser.Parameter>>(), typeof(global::Parser.Launches), this.Instance, "get_Parametrs", typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsSetListOfParameter
		{
			// The delegate receives the list assigned to the wrapped object's Parametrs in place
			// of the real setter, so the test can capture the assigned list or ignore it.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Parametrs", 20)]
			set
			{
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Launches, global::System.Collections.Generic.List<global::Parser.Parameter>>(), typeof(global::Parser.Launches), this.Instance, "set_Parametrs", typeof(void), typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
			}
		}
		
		/// <summary>
		///Определяет набор статических методов присоединения модулей Fakes. Эти методы вызывают экземпляр для указанного объекта.
		///</summary>
		public static class AllInstances
		{
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.Launches, global::System.Int32> MessageEnumIDGet
			{
				// Unlike the per-instance MessageEnumIDGet, this delegate takes the Launches
				// object as its first argument and needs no Uncurrify. It is registered with a
				// null instance, so it applies to every Launches object, including ones created
				// later, and a test can branch on that argument to vary results per object.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_MessageEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Launches), null, "get_MessageEnumID", typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Launches, global::System.Int32> MessageEnumIDSetInt32
			{
				// Receives the target object and the assigned int for every Launches object, in
				// place of the real setter.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_MessageEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Launches), null, "set_MessageEnumID", typeof(void), typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.Launches, global::System.Int32> OffEnumIDGet
			{
				// Type-wide counterpart of the per-instance OffEnumIDGet; the first argument
				// identifies which Launches object is being read.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_OffEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Launches), null, "get_OffEnumID", typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Launches, global::System.Int32> OffEnumIDSetInt32
			{
				// Receives the target object and the assigned int whenever any Launches object's
				// OffEnumID is set.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_OffEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Launches), null, "set_OffEnumID", typeof(void), typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.Launches, global::System.Int32> OnEnumIDGet
			{
				// Type-wide counterpart of the per-instance OnEnumIDGet; the first argument
				// identifies the object being read.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_OnEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Launches), null, "get_OnEnumID", typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Launches, global::System.Int32> OnEnumIDSetInt32
			{
				// Receives the target object and the assigned int whenever any Launches object's
				// OnEnumID is set.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_OnEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Launches), null, "set_OnEnumID", typeof(void), typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.Launches, global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsGet
			{
				// Returns the list that every Launches object reports as Parametrs. Returning one
				// shared list makes all objects expose the same List<Parameter> reference.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Parametrs", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Launches), null, "get_Parametrs", typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Launches"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Launches, global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsSetListOfParameter
			{
				// Receives the target object and the list being assigned to Parametrs for every
				// Launches object, in place of the real setter.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Parametrs", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Launches), null, "set_Parametrs", typeof(void), typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
				}
			}
		}
	}
}
