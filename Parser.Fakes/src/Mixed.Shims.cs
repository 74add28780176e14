/*
 * Redirects the parameterless constructor and the MessageEnumID, OffEnumID, OnEnumID and Parametrs
 * accessors of Parser.Mixed to delegates supplied by a test, through the Microsoft Fakes shim
 * runtime. Mixed exposes the same shimmed members as Launches, so tests can use the same pattern
 * for both. A ShimMixed object binds its delegates to one wrapped Mixed instance, while the static
 * members and the nested AllInstances class act on every Mixed object. Each setter passes the
 * runtime the type, the accessor's metadata name and its signature. Detours only work inside an
 * active ShimsContext.
 */
namespace Parser.Fakes
{
	using System;
	using System.Diagnostics;
	using Microsoft.QualityTools.Testing.Fakes;
	using Microsoft.QualityTools.Testing.Fakes.Instances;
	using Microsoft.QualityTools.Testing.Fakes.Shims;
	
	
	/// <summary>
	///Это совместимость с заглушками Microsoft Fakes для следующего типа: Mixed
	///</summary>
	[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Parser.Mixed))]
	[global::System.Diagnostics.DebuggerDisplayAttribute("Оболочка совместимости для Mixed")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class ShimMixed : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Parser.Mixed>
	{
		
		/// <summary>
		/// Passes no instance, so the wrapped Mixed object is left to the ShimBase parameterless
		/// constructor and read back later through this.Instance.
		/// </summary>
		public ShimMixed()
		{
		}
		
		/// <summary>
		/// Wraps an existing Mixed object, so the per-instance setters below change only that
		/// object's accessors.
		/// </summary>
		public ShimMixed(global::Parser.Mixed instance) : 
				base(instance)
		{
		}
		
		/// <summary>
		///Выполняет присоединение оболочки совместимости <see cref="global::Parser.Mixed"/> к текущей реализации.
		///</summary>
		public static void BehaveAsCurrent()
		{
			// Routes through the type-wide Behavior setter, so CurrentProxy is attached to the
			// Mixed type as a whole.
			Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
		}
		
		/// <summary>
		///Выполняет присоединение оболочки совместимости <see cref="global::Parser.Mixed"/> к поведению, не имеющему реализации.
		///</summary>
		public static void BehaveAsNotImplemented()
		{
			// With NotImplemented attached, a Mixed member that has no detour of its own throws
			// when called, exposing calls the test did not set up.
			Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
		}
		
		/// <summary>
		///Задает в качестве поведения присоединения оболочки совместимости <see cref="global::Parser.Mixed"/> указанную реализацию. 
		///</summary>
		public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
		{
			// Write-only, so the attached behaviour cannot be read back from here.
			set
			{
				// AttachToType is keyed by the Mixed type alone and affects every Mixed object,
				// including the wrapped one.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Parser.Mixed), value);
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
		///</summary>
		public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Mixed> Constructor
		{
			// Only the parameterless constructor is detoured, because no parameter types follow
			// typeof(void). The Action receives the object under construction in place of the real
			// constructor body.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
			set
			{
				// The null instance argument makes the constructor detour type-wide.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Mixed), null, ".ctor", typeof(void));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> MessageEnumIDGet
		{
			// For example, shim.MessageEnumIDGet = () => 3 makes only the wrapped Mixed object's
			// MessageEnumID return 3; other Mixed objects are unaffected.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_MessageEnumID", 20)]
			set
			{
				// Uncurrify turns the instance-free Func<int> into the (Mixed) => int form, and
				// this.Instance limits the detour to the wrapped object. The name and return type
				// must match the real getter.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Mixed, global::System.Int32>(), typeof(global::Parser.Mixed), this.Instance, "get_MessageEnumID", typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> MessageEnumIDSetInt32
		{
			// Replaces the real set_MessageEnumID on the wrapped object, so the real setter body
			// does not run; the delegate receives the assigned int.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_MessageEnumID", 20)]
			set
			{
				// typeof(void) then typeof(int) describes an accessor that takes one int and
				// returns nothing, which distinguishes the setter from the getter.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Mixed, global::System.Int32>(), typeof(global::Parser.Mixed), this.Instance, "set_MessageEnumID", typeof(void), typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> OffEnumIDGet
		{
			// Same instance-bound pattern as MessageEnumIDGet, applied to the OffEnumID getter of
			// the wrapped object.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_OffEnumID", 20)]
			set
			{
				// The string get_OffEnumID must equal the compiled accessor name for the runtime
				// to locate the member.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Mixed, global::System.Int32>(), typeof(global::Parser.Mixed), this.Instance, "get_OffEnumID", typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> OffEnumIDSetInt32
		{
			// The delegate receives each int assigned to the wrapped object's OffEnumID in place
			// of the real setter.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_OffEnumID", 20)]
			set
			{
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Mixed, global::System.Int32>(), typeof(global::Parser.Mixed), this.Instance, "set_OffEnumID", typeof(void), typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Int32> OnEnumIDGet
		{
			// Same instance-bound pattern as MessageEnumIDGet, applied to the OnEnumID getter of
			// the wrapped object.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_OnEnumID", 20)]
			set
			{
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Mixed, global::System.Int32>(), typeof(global::Parser.Mixed), this.Instance, "get_OnEnumID", typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Int32> OnEnumIDSetInt32
		{
			// The delegate receives each int assigned to the wrapped object's OnEnumID in place of
			// the real setter.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_OnEnumID", 20)]
			set
			{
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Mixed, global::System.Int32>(), typeof(global::Parser.Mixed), this.Instance, "set_OnEnumID", typeof(void), typeof(global::System.Int32));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsGet
		{
			// Callers of the wrapped object's Parametrs receive whatever the delegate returns,
			// which can be a prepared list, an empty list or null, without the real getter
			// running.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Parametrs", 20)]
			set
			{
				// The return type passed here is List<Parameter> and must match the property's
				// declared type exactly.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Mixed, global::System.Collections.Generic.List<global::Parser.Parameter>>(), typeof(global::Parser.Mixed), this.Instance, "get_Parametrs", typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
			}
		}
		
		/// <summary>
		///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
		///</summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsSetListOfParameter
		{
			// The delegate receives the list assigned to the wrapped object's Parametrs in place
			// of the real setter.
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Parametrs", 20)]
			set
			{
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Parser.Mixed, global::System.Collections.Generic.List<global::Parser.Parameter>>(), typeof(global::Parser.Mixed), this.Instance, "set_Parametrs", typeof(void), typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
			}
		}
		
		/// <summary>
		///Определяет набор статических методов присоединения модулей Fakes. Эти методы вызывают экземпляр для указанного объекта.
		///</summary>
		public static class AllInstances
		{
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.Mixed, global::System.Int32> MessageEnumIDGet
			{
				// Unlike the per-instance MessageEnumIDGet, this delegate takes the Mixed object
				// as its first argument and is registered with a null instance. It therefore
				// covers every Mixed object, and a test can branch on that argument to vary
				// results per object.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_MessageEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Mixed), null, "get_MessageEnumID", typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Mixed, global::System.Int32> MessageEnumIDSetInt32
			{
				// Receives the target object and the assigned int whenever any Mixed object's
				// MessageEnumID is set.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_MessageEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Mixed), null, "set_MessageEnumID", typeof(void), typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.Mixed, global::System.Int32> OffEnumIDGet
			{
				// Type-wide counterpart of the per-instance OffEnumIDGet; the first argument
				// identifies the Mixed object being read.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_OffEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Mixed), null, "get_OffEnumID", typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Mixed, global::System.Int32> OffEnumIDSetInt32
			{
				// Receives the target object and the assigned int whenever any Mixed object's
				// OffEnumID is set.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_OffEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Mixed), null, "set_OffEnumID", typeof(void), typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.Mixed, global::System.Int32> OnEnumIDGet
			{
				// Type-wide counterpart of the per-instance OnEnumIDGet; the first argument
				// identifies the object being read.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_OnEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Mixed), null, "get_OnEnumID", typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Mixed, global::System.Int32> OnEnumIDSetInt32
			{
				// Receives the target object and the assigned int whenever any Mixed object's
				// OnEnumID is set.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_OnEnumID", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Mixed), null, "set_OnEnumID", typeof(void), typeof(global::System.Int32));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Parser.Mixed, global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsGet
			{
				// Answers Parametrs reads for every Mixed object. Returning one shared list makes
				// all objects expose the same List<Parameter> reference.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Parametrs", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Mixed), null, "get_Parametrs", typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
				}
			}
			
			/// <summary>
			///Оболочка совместимости типа <see cref="global::Parser.Mixed"/>.
			///</summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Parser.Mixed, global::System.Collections.Generic.List<global::Parser.Parameter>> ParametrsSetListOfParameter
			{
				// Receives the target Mixed object and the list being assigned, for every Mixed
				// object, in place of the real setter.
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Parametrs", 20)]
				set
				{
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Parser.Mixed), null, "set_Parametrs", typeof(void), typeof(global::System.Collections.Generic.List<global::Parser.Parameter>));
				}
			}
		}
	}
}
