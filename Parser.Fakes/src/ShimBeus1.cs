/*
 * Lets unit tests redirect calls on Beus1 objects to delegates they supply, through Microsoft
 * Fakes shim registration. Every property is write-only: its setter hands the delegate to
 * ShimRuntime together with the target member's name, return type and parameter types, and that
 * combination selects one exact member, which is how the two FindEnum overloads are kept apart.
 * Instance properties bind a delegate to the single object in base.Instance, first wrapping it
 * with Uncurrify so that the object becomes the first argument. The static members of AllInstances
 * pass null as the instance and so cover every Beus1. The static Behavior setter decides what
 * happens to members left without a delegate, and all registrations must be made inside an open
 * ShimsContext, as Fakes requires for any shim.
 */
using System;

namespace Parser.Fakes {
    
    
    /// <summary>
    /// Оболочка совместимости для Beus1
    /// </summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(Beus1))]
    [System.Diagnostics.DebuggerDisplay("Оболочка совместимости для Beus1")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShimBeus1 : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<Beus1> {
        
        /// <summary>
        /// Calls the parameterless ShimBase constructor and does nothing else. Every per-instance
        /// property below reads base.Instance when it is assigned, so the object it affects is
        /// whatever the base class holds after this runs. A test that must intercept calls on a
        /// parser it already has should use the other constructor.
        /// </summary>
        public ShimBeus1() {
        }
        
        /// <summary>
        /// Binds this shim to an existing Beus1, so the per-instance properties below replace
        /// members of that one object only. Other Beus1 objects keep their own behaviour unless
        /// AllInstances or Behavior changes them.
        /// </summary>
        public ShimBeus1(Beus1 instance) : 
                base(instance) {
        }
        
        /// <summary>
        /// Задайте инструментальной оболочке, чтобы все спецификации, связанные с этим отправляли вызовы методов и доступа к свойствам в прокси-класс.
        /// </summary>
        public static void BehaveAsCurrent() {
            // Acts on the type rather than on one shim. Every Beus1 member that has no delegate
            // registered takes the CurrentProxy behaviour, and both this method and the next one
            // write through the same static Behavior setter.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Задайте инструментальной оболочке, чтобы все спецификации, связанные с этим вызывали исключения NotImplementedsExceptions.
        /// </summary>
        public static void BehaveAsNotImplemented() {
            // After this call, reaching any Beus1 member that a test did not replace throws
            // instead of running the original code. The first unshimmed call a test makes then
            // shows up at once.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Static and write-only. The value is attached to typeof(Beus1) as a whole, so it governs
        /// the unshimmed members of every instance, including objects wrapped by other ShimBeus1
        /// shims and not only the one a test holds.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            set {
                // Accepts any IShimBehavior, not only the two built-in behaviours chosen by the
                // helper methods above.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(Beus1), value);
            }
        }
        
        /// <summary>
        /// Replaces the parameterless Beus1 constructor. Null is passed as the instance because no
        /// object exists before construction, so this property is static and covers every new
        /// Beus1(). The delegate receives the object being built and runs in place of the original
        /// constructor body.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1> Constructor {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set {
                // The empty Type array selects the overload with no parameters. It keeps this
                // registration apart from the string constructor below, which shares the ".ctor"
                // name.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, ".ctor", typeof(void), new Type[0]);
            }
        }
        
        /// <summary>
        /// Same as Constructor, but for the overload that takes one string. The delegate gets the
        /// new object first and then the string, so new Beus1("a.xml") in a test reaches it with
        /// "a.xml" as the second argument.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, string> ConstructorString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, ".ctor", typeof(void), new Type[] {
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Replaces the non-public Enumerations(XmlNode) for the object in base.Instance. Uncurrify
        /// turns the test's Action&lt;XmlNode&gt; into an Action&lt;Beus1, XmlNode&gt;, which is
        /// the shape the AllInstances version takes directly. The test's lambda therefore sees only
        /// the node, never the object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> EnumerationsXmlNode {
            // In this class, 20 appears on every public target and 36 on every non-public one, in
            // step with the choice between SetShimPublicInstance and SetShimNonPublicInstance.
            // Keep the attribute and the registration call in agreement when adding a member.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Enumerations", 36)]
            set {
                // base.Instance is read at the moment of assignment, so the delegate is tied to
                // the object the shim wraps at that point. Together with the name, typeof(void)
                // and the single XmlNode entry pick out the target by its exact signature.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "Enumerations", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces the public getter of Enums. Whatever list the delegate returns is what callers
        /// of Enums on this object see, so a test can supply prepared EnumItem values without
        /// parsing any XML. The empty Type array marks the getter as parameterless.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Generic.List<EnumItem>> EnumsGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Enums", 20)]
            set {
                // The return type List<EnumItem> is passed beside the name get_Enums as part of
                // how the target is matched.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<EnumItem>>(value), typeof(Beus1), base.Instance, "get_Enums", typeof(System.Collections.Generic.List<EnumItem>), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_Enums for this object. The original setter body does not run, so an
        /// assigned list is kept only where the delegate puts it.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Collections.Generic.List<EnumItem>> EnumsSetListOfEnumItem {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Enums", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<EnumItem>>(value), typeof(Beus1), base.Instance, "set_Enums", typeof(void), new Type[] {
                        typeof(System.Collections.Generic.List<EnumItem>)});
            }
        }
        
        /// <summary>
        /// This class offers a replacement for the ErrorList getter but none for a setter, so a
        /// test controls what callers read from ErrorList on this object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ErrorList> ErrorListGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ErrorList", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, ErrorList>(value), typeof(Beus1), base.Instance, "get_ErrorList", typeof(ErrorList), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces the non-public FastTrendBlock(XmlNode) for this object. The test's delegate
        /// receives the same node the caller passed, and the original body is skipped.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> FastTrendBlockXmlNode {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FastTrendBlock", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "FastTrendBlock", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces get_FastTrends with a delegate that returns a List&lt;FastTrend&gt;. Combined
        /// with FastTrendBlockXmlNode, this lets a test both stub out block parsing and expose a
        /// known list.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Generic.List<FastTrend>> FastTrendsGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_FastTrends", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<FastTrend>>(value), typeof(Beus1), base.Instance, "get_FastTrends", typeof(System.Collections.Generic.List<FastTrend>), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_FastTrends. After Uncurrify places the object in front, the delegate gets
        /// the assigned List&lt;FastTrend&gt; as its only argument.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Collections.Generic.List<FastTrend>> FastTrendsSetListOfFastTrend {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_FastTrends", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<FastTrend>>(value), typeof(Beus1), base.Instance, "set_FastTrends", typeof(void), new Type[] {
                        typeof(System.Collections.Generic.List<FastTrend>)});
            }
        }
        
        /// <summary>
        /// Replaces get_FileName. If the delegate returns "config.xml", every read of FileName on
        /// this object yields that string, whatever was assigned or passed to the string
        /// constructor.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> FileNameGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_FileName", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, string>(value), typeof(Beus1), base.Instance, "get_FileName", typeof(string), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_FileName for this object. An assigned string reaches the delegate instead
        /// of the original setter.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> FileNameSetString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_FileName", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, string>(value), typeof(Beus1), base.Instance, "set_FileName", typeof(void), new Type[] {
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Replaces the non-public FindAttrBool(XmlNode, string), which returns bool. The Type
        /// entries are XmlNode then string, in the real parameter order, and the delegate's
        /// parameters follow that same order.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Xml.XmlNode, string, bool> FindAttrBoolXmlNodeString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindAttrBool", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode, string, bool>(value), typeof(Beus1), base.Instance, "FindAttrBool", typeof(bool), new Type[] {
                        typeof(System.Xml.XmlNode),
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Has the same two-argument shape as FindAttrBool, but the delegate must return a
        /// System.Drawing.Color. Returning a fixed Color.Red, for example, makes every call on this
        /// object yield red.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Xml.XmlNode, string, System.Drawing.Color> FindAttrColorXmlNodeString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindAttrColor", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode, string, System.Drawing.Color>(value), typeof(Beus1), base.Instance, "FindAttrColor", typeof(System.Drawing.Color), new Type[] {
                        typeof(System.Xml.XmlNode),
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Replaces FindAttrInt. The int the delegate returns goes back to the caller in place of
        /// the original result.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Xml.XmlNode, string, int> FindAttrIntXmlNodeString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindAttrInt", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode, string, int>(value), typeof(Beus1), base.Instance, "FindAttrInt", typeof(int), new Type[] {
                        typeof(System.Xml.XmlNode),
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Replaces FindAttrString with a delegate from (XmlNode, string) to string. The four
        /// FindAttr members share one parameter list and differ only in name and return type, which
        /// is why each registration passes both.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Xml.XmlNode, string, string> FindAttrStringXmlNodeString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindAttrString", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode, string, string>(value), typeof(Beus1), base.Instance, "FindAttrString", typeof(string), new Type[] {
                        typeof(System.Xml.XmlNode),
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Registers against the FindEnum overload that takes one int and returns EnumItem. The
        /// one-element Type array holding int is what sends a call such as FindEnum(5) here rather
        /// than to the two-argument form below, which has the same name.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int, EnumItem> FindEnumInt32 {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindEnum", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, int, EnumItem>(value), typeof(Beus1), base.Instance, "FindEnum", typeof(EnumItem), new Type[] {
                        typeof(int)});
            }
        }
        
        /// <summary>
        /// Targets the other FindEnum overload, which takes two ints and returns a ValueEnum. A
        /// call such as FindEnum(5, 2) reaches this delegate with 5 and 2 in that order.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int, int, ValueEnum> FindEnumInt32Int32 {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindEnum", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, int, int, ValueEnum>(value), typeof(Beus1), base.Instance, "FindEnum", typeof(ValueEnum), new Type[] {
                        typeof(int),
                        typeof(int)});
            }
        }
        
        /// <summary>
        /// Replaces the non-public FindInnerBool(XmlNode, string) for this object. The FindInner
        /// members share this parameter list and differ only in name and return type.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Xml.XmlNode, string, bool> FindInnerBoolXmlNodeString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindInnerBool", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode, string, bool>(value), typeof(Beus1), base.Instance, "FindInnerBool", typeof(bool), new Type[] {
                        typeof(System.Xml.XmlNode),
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Replaces FindInnerDouble. The double the delegate returns replaces the original result
        /// for every call on this object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Xml.XmlNode, string, double> FindInnerDoubleXmlNodeString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindInnerDouble", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode, string, double>(value), typeof(Beus1), base.Instance, "FindInnerDouble", typeof(double), new Type[] {
                        typeof(System.Xml.XmlNode),
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Replaces FindInnerInt, which returns an int, for this object only.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Xml.XmlNode, string, int> FindInnerIntXmlNodeString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindInnerInt", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode, string, int>(value), typeof(Beus1), base.Instance, "FindInnerInt", typeof(int), new Type[] {
                        typeof(System.Xml.XmlNode),
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Replaces FindInnerList, whose result is a List&lt;byte&gt;. Callers receive exactly the
        /// list the delegate returns, so a list built in the test comes back as that same object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Xml.XmlNode, string, System.Collections.Generic.List<byte>> FindInnerListXmlNodeString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindInnerList", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode, string, System.Collections.Generic.List<byte>>(value), typeof(Beus1), base.Instance, "FindInnerList", typeof(System.Collections.Generic.List<byte>), new Type[] {
                        typeof(System.Xml.XmlNode),
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Replaces FindInnerString with a delegate from (XmlNode, string) to string.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Xml.XmlNode, string, string> FindInnerStringXmlNodeString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindInnerString", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode, string, string>(value), typeof(Beus1), base.Instance, "FindInnerString", typeof(string), new Type[] {
                        typeof(System.Xml.XmlNode),
                        typeof(string)});
            }
        }
        
        /// <summary>
        /// Replaces get_IDD, which returns an Idd. The property is spelled IDD, while the
        /// non-public parsing method below is Idd, and the two registrations target different
        /// members.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Idd> IDDGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IDD", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, Idd>(value), typeof(Beus1), base.Instance, "get_IDD", typeof(Idd), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_IDD. The delegate receives the Idd value a caller assigns.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Idd> IDDSetIdd {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_IDD", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, Idd>(value), typeof(Beus1), base.Instance, "set_IDD", typeof(void), new Type[] {
                        typeof(Idd)});
            }
        }
        
        /// <summary>
        /// Replaces the non-public Idd(XmlNode), which returns nothing. Its name differs from the
        /// IDD property only in case, and the lookup by exact name and signature keeps the two
        /// apart.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> IddXmlNode {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Idd", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "Idd", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces get_LastBlokPosition, an int getter. This class offers no setter replacement
        /// for it, so a test can fix what callers read, such as 0 or 12, without touching how the
        /// value is stored.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> LastBlokPositionGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_LastBlokPosition", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, int>(value), typeof(Beus1), base.Instance, "get_LastBlokPosition", typeof(int), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces the non-public LaunchesBlock(XmlNode) for this object. The original
        /// block-handling body is skipped.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> LaunchesBlockXmlNode {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("LaunchesBlock", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "LaunchesBlock", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces get_LaunchesBlocks, which returns a List&lt;Launches&gt;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Generic.List<Launches>> LaunchesBlocksGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_LaunchesBlocks", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<Launches>>(value), typeof(Beus1), base.Instance, "get_LaunchesBlocks", typeof(System.Collections.Generic.List<Launches>), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_LaunchesBlocks. The assigned List&lt;Launches&gt; reaches the delegate
        /// instead of the original setter.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Collections.Generic.List<Launches>> LaunchesBlocksSetListOfLaunches {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_LaunchesBlocks", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<Launches>>(value), typeof(Beus1), base.Instance, "set_LaunchesBlocks", typeof(void), new Type[] {
                        typeof(System.Collections.Generic.List<Launches>)});
            }
        }
        
        /// <summary>
        /// Replaces the non-public MeasureBlock(XmlNode) for this object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> MeasureBlockXmlNode {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("MeasureBlock", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "MeasureBlock", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces get_Measures, which returns a List&lt;Measure&gt;. A test can return an empty
        /// list here to exercise code that handles no measures.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Generic.List<Measure>> MeasuresGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Measures", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<Measure>>(value), typeof(Beus1), base.Instance, "get_Measures", typeof(System.Collections.Generic.List<Measure>), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_Measures. The assigned List&lt;Measure&gt; is passed to the delegate.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Collections.Generic.List<Measure>> MeasuresSetListOfMeasure {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Measures", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<Measure>>(value), typeof(Beus1), base.Instance, "set_Measures", typeof(void), new Type[] {
                        typeof(System.Collections.Generic.List<Measure>)});
            }
        }
        
        /// <summary>
        /// Replaces the non-public MixedBlock(XmlNode) for this object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> MixedBlockXmlNode {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("MixedBlock", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "MixedBlock", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces get_MixedBlocks, which returns a List&lt;Mixed&gt;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Generic.List<Mixed>> MixedBlocksGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_MixedBlocks", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<Mixed>>(value), typeof(Beus1), base.Instance, "get_MixedBlocks", typeof(System.Collections.Generic.List<Mixed>), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_MixedBlocks. The assigned List&lt;Mixed&gt; is passed to the delegate.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Collections.Generic.List<Mixed>> MixedBlocksSetListOfMixed {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_MixedBlocks", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<Mixed>>(value), typeof(Beus1), base.Instance, "set_MixedBlocks", typeof(void), new Type[] {
                        typeof(System.Collections.Generic.List<Mixed>)});
            }
        }
        
        /// <summary>
        /// Replaces the public ParserXML, which takes no arguments and returns nothing.
        /// Uncurrify&lt;Beus1&gt;, with no further type argument, turns the test's plain Action
        /// into an Action&lt;Beus1&gt;, so the lambda is written as () =&gt; { } even though the
        /// object is passed along with the call.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action ParserXML {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ParserXML", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1>(value), typeof(Beus1), base.Instance, "ParserXML", typeof(void), new Type[0]);
            }
        }
        
        /// <summary>
        /// ParserXML1 is a separate public method with the same empty signature. Registering
        /// ParserXML leaves it untouched, so a test that reaches both must set each one.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action ParserXML1 {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ParserXML1", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1>(value), typeof(Beus1), base.Instance, "ParserXML1", typeof(void), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces ReadConfigHeader, another parameterless void member. While it is replaced,
        /// whatever the original would read or store does not happen unless the delegate does it.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action ReadConfigHeader {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ReadConfigHeader", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1>(value), typeof(Beus1), base.Instance, "ReadConfigHeader", typeof(void), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces ReadHead, which takes no arguments and returns nothing, for this object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action ReadHead {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ReadHead", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1>(value), typeof(Beus1), base.Instance, "ReadHead", typeof(void), new Type[0]);
            }
        }
        
        /// <summary>
        /// ReadHead1 is matched by its own name, so it needs its own delegate apart from ReadHead.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action ReadHead1 {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ReadHead1", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1>(value), typeof(Beus1), base.Instance, "ReadHead1", typeof(void), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces the non-public SettingChangesBlock(XmlNode). The block method is spelled
        /// SettingChanges and the property below is spelled SettingsChanges, and each name is
        /// matched exactly as written.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> SettingChangesBlockXmlNode {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SettingChangesBlock", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "SettingChangesBlock", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces the non-public SettingsBlock(XmlNode) for this object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> SettingsBlockXmlNode {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SettingsBlock", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "SettingsBlock", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces get_SettingsChanges. The getter returns a single SettingsChange rather than a
        /// list, so the delegate must return one object of that type.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<SettingsChange> SettingsChangesGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SettingsChanges", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, SettingsChange>(value), typeof(Beus1), base.Instance, "get_SettingsChanges", typeof(SettingsChange), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_SettingsChanges. The assigned SettingsChange reaches the delegate.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<SettingsChange> SettingsChangesSetSettingsChange {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_SettingsChanges", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, SettingsChange>(value), typeof(Beus1), base.Instance, "set_SettingsChanges", typeof(void), new Type[] {
                        typeof(SettingsChange)});
            }
        }
        
        /// <summary>
        /// Replaces get_Settings, which returns a Settings object built however the test likes.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Settings> SettingsGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Settings", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, Settings>(value), typeof(Beus1), base.Instance, "get_Settings", typeof(Settings), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_Settings. The assigned Settings value is passed to the delegate.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Settings> SettingsSetSettings {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Settings", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, Settings>(value), typeof(Beus1), base.Instance, "set_Settings", typeof(void), new Type[] {
                        typeof(Settings)});
            }
        }
        
        /// <summary>
        /// Replaces the non-public StatesBlock(XmlNode) for this object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> StatesBlockXmlNode {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("StatesBlock", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "StatesBlock", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces get_States. Despite the plural name, the getter returns one State and not a
        /// list.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<State> StatesGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_States", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, State>(value), typeof(Beus1), base.Instance, "get_States", typeof(State), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_States. The delegate receives the single State being assigned.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<State> StatesSetState {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_States", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, State>(value), typeof(Beus1), base.Instance, "set_States", typeof(void), new Type[] {
                        typeof(State)});
            }
        }
        
        /// <summary>
        /// Replaces the non-public SystemMessageBlock(XmlNode). Its name is singular, while the
        /// property below is SystemMessages.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> SystemMessageBlockXmlNode {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SystemMessageBlock", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "SystemMessageBlock", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces get_SystemMessages, which returns a SystemMessages object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<SystemMessages> SystemMessagesGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SystemMessages", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, SystemMessages>(value), typeof(Beus1), base.Instance, "get_SystemMessages", typeof(SystemMessages), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_SystemMessages. The assigned SystemMessages value is passed to the
        /// delegate.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<SystemMessages> SystemMessagesSetSystemMessages {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_SystemMessages", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, SystemMessages>(value), typeof(Beus1), base.Instance, "set_SystemMessages", typeof(void), new Type[] {
                        typeof(SystemMessages)});
            }
        }
        
        /// <summary>
        /// Replaces TestFormatConfig, the only non-public member here with no parameters. Its Type
        /// array is empty, and Uncurrify&lt;Beus1&gt; adapts the plain Action in the same way as
        /// for ParserXML.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action TestFormatConfig {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TestFormatConfig", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1>(value), typeof(Beus1), base.Instance, "TestFormatConfig", typeof(void), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces the non-public TransientBlock(XmlNode) for this object.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Xml.XmlNode> TransientBlockXmlNode {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TransientBlock", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode>(value), typeof(Beus1), base.Instance, "TransientBlock", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode)});
            }
        }
        
        /// <summary>
        /// Replaces get_Transient, which returns a List&lt;Transient&gt;.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Generic.List<Transient>> TransientGet {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Transient", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<Transient>>(value), typeof(Beus1), base.Instance, "get_Transient", typeof(System.Collections.Generic.List<Transient>), new Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces set_Transient. The assigned List&lt;Transient&gt; reaches the delegate.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Collections.Generic.List<Transient>> TransientSetListOfTransient {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Transient", 20)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Collections.Generic.List<Transient>>(value), typeof(Beus1), base.Instance, "set_Transient", typeof(void), new Type[] {
                        typeof(System.Collections.Generic.List<Transient>)});
            }
        }
        
        /// <summary>
        /// Uses RefAction rather than Action because parsPrametr's second parameter is a ref
        /// Parameter. MakeByRefType builds the by-reference Parameter type that matches it, and the
        /// delegate receives that argument by reference, so a value it assigns is visible in the
        /// caller's variable.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.RefAction<System.Xml.XmlNode, Parameter> parsPrametrXmlNodeParameterRef {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("parsPrametr", 36)]
            set {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Beus1, System.Xml.XmlNode, Parameter>(value), typeof(Beus1), base.Instance, "parsPrametr", typeof(void), new Type[] {
                        typeof(System.Xml.XmlNode),
                        typeof(Parameter).MakeByRefType()});
            }
        }
        
        /// <summary>
        /// Предоставляет вложенные классы для отдельных создаваемых экземпляров.
        /// </summary>
        public static class AllInstances {
            
            /// <summary>
            /// Every AllInstances setter passes null as the instance, so its delegate covers every
            /// Beus1, including objects created after the assignment. The delegate is already
            /// shaped with Beus1 first and needs no Uncurrify. It can tell objects apart by
            /// comparing that argument with a reference the test holds.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> EnumerationsXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Enumerations", 36)]
                set {
                    // The name, void result and single XmlNode entry are the same as in the
                    // per-instance EnumerationsXmlNode, so both registrations describe one target.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "Enumerations", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces get_Enums on every Beus1. The delegate gets the object and returns the
            /// List&lt;EnumItem&gt; that this object's callers will see.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Collections.Generic.List<EnumItem>> EnumsGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Enums", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_Enums", typeof(System.Collections.Generic.List<EnumItem>), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_Enums on every Beus1. The delegate gets the object and the assigned
            /// list.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Collections.Generic.List<EnumItem>> EnumsSetListOfEnumItem {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Enums", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_Enums", typeof(void), new Type[] {
                            typeof(System.Collections.Generic.List<EnumItem>)});
                }
            }
            
            /// <summary>
            /// Replaces get_ErrorList on every Beus1 with a delegate from Beus1 to ErrorList.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, ErrorList> ErrorListGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ErrorList", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_ErrorList", typeof(ErrorList), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces the non-public FastTrendBlock(XmlNode) on every Beus1. The delegate
            /// receives the object and the node.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> FastTrendBlockXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FastTrendBlock", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "FastTrendBlock", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces get_FastTrends on every Beus1. Returning a new list on each call gives each
            /// caller its own list, while returning one shared list makes every object report the
            /// same one.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Collections.Generic.List<FastTrend>> FastTrendsGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_FastTrends", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_FastTrends", typeof(System.Collections.Generic.List<FastTrend>), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_FastTrends on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Collections.Generic.List<FastTrend>> FastTrendsSetListOfFastTrend {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_FastTrends", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_FastTrends", typeof(void), new Type[] {
                            typeof(System.Collections.Generic.List<FastTrend>)});
                }
            }
            
            /// <summary>
            /// Replaces get_FileName on every Beus1. A delegate such as b =&gt; "test.xml" makes
            /// every object report that name.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, string> FileNameGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_FileName", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_FileName", typeof(string), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_FileName on every Beus1. The object and the assigned string reach the
            /// delegate.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, string> FileNameSetString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_FileName", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_FileName", typeof(void), new Type[] {
                            typeof(string)});
                }
            }
            
            /// <summary>
            /// Replaces the non-public FindAttrBool(XmlNode, string) on every Beus1. The delegate
            /// takes the object, the node and the string, in that order, and returns bool.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Xml.XmlNode, string, bool> FindAttrBoolXmlNodeString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindAttrBool", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "FindAttrBool", typeof(bool), new Type[] {
                            typeof(System.Xml.XmlNode),
                            typeof(string)});
                }
            }
            
            /// <summary>
            /// Replaces FindAttrColor on every Beus1. The delegate returns a System.Drawing.Color.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Xml.XmlNode, string, System.Drawing.Color> FindAttrColorXmlNodeString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindAttrColor", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "FindAttrColor", typeof(System.Drawing.Color), new Type[] {
                            typeof(System.Xml.XmlNode),
                            typeof(string)});
                }
            }
            
            /// <summary>
            /// Replaces FindAttrInt on every Beus1. The delegate returns an int.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Xml.XmlNode, string, int> FindAttrIntXmlNodeString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindAttrInt", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "FindAttrInt", typeof(int), new Type[] {
                            typeof(System.Xml.XmlNode),
                            typeof(string)});
                }
            }
            
            /// <summary>
            /// Replaces FindAttrString on every Beus1. The delegate returns a string.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Xml.XmlNode, string, string> FindAttrStringXmlNodeString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindAttrString", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "FindAttrString", typeof(string), new Type[] {
                            typeof(System.Xml.XmlNode),
                            typeof(string)});
                }
            }
            
            /// <summary>
            /// Covers the one-int FindEnum overload on every Beus1. The single-int Type array keeps
            /// it apart from the two-int overload that follows.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, int, EnumItem> FindEnumInt32 {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindEnum", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "FindEnum", typeof(EnumItem), new Type[] {
                            typeof(int)});
                }
            }
            
            /// <summary>
            /// Covers the two-int FindEnum overload on every Beus1. For b.FindEnum(3, 1), the
            /// delegate is called with b, 3 and 1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, int, int, ValueEnum> FindEnumInt32Int32 {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindEnum", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "FindEnum", typeof(ValueEnum), new Type[] {
                            typeof(int),
                            typeof(int)});
                }
            }
            
            /// <summary>
            /// Replaces the non-public FindInnerBool(XmlNode, string) on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Xml.XmlNode, string, bool> FindInnerBoolXmlNodeString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindInnerBool", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "FindInnerBool", typeof(bool), new Type[] {
                            typeof(System.Xml.XmlNode),
                            typeof(string)});
                }
            }
            
            /// <summary>
            /// Replaces FindInnerDouble on every Beus1. The delegate returns a double.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Xml.XmlNode, string, double> FindInnerDoubleXmlNodeString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindInnerDouble", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "FindInnerDouble", typeof(double), new Type[] {
                            typeof(System.Xml.XmlNode),
                            typeof(string)});
                }
            }
            
            /// <summary>
            /// Replaces FindInnerInt on every Beus1. The delegate returns an int.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Xml.XmlNode, string, int> FindInnerIntXmlNodeString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindInnerInt", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "FindInnerInt", typeof(int), new Type[] {
                            typeof(System.Xml.XmlNode),
                            typeof(string)});
                }
            }
            
            /// <summary>
            /// Replaces FindInnerList on every Beus1. The List&lt;byte&gt; the delegate returns is
            /// handed to the caller.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Xml.XmlNode, string, System.Collections.Generic.List<byte>> FindInnerListXmlNodeString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindInnerList", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "FindInnerList", typeof(System.Collections.Generic.List<byte>), new Type[] {
                            typeof(System.Xml.XmlNode),
                            typeof(string)});
                }
            }
            
            /// <summary>
            /// Replaces FindInnerString on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Xml.XmlNode, string, string> FindInnerStringXmlNodeString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FindInnerString", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "FindInnerString", typeof(string), new Type[] {
                            typeof(System.Xml.XmlNode),
                            typeof(string)});
                }
            }
            
            /// <summary>
            /// Replaces get_IDD on every Beus1. Keep it apart from IddXmlNode below, which targets
            /// the non-public Idd method.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, Idd> IDDGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IDD", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_IDD", typeof(Idd), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_IDD on every Beus1. The delegate receives the object and the assigned
            /// Idd.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, Idd> IDDSetIdd {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_IDD", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_IDD", typeof(void), new Type[] {
                            typeof(Idd)});
                }
            }
            
            /// <summary>
            /// Replaces the non-public Idd(XmlNode) on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> IddXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Idd", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "Idd", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces get_LastBlokPosition on every Beus1. The delegate returns an int, and this
            /// class has no setter counterpart for it.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, int> LastBlokPositionGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_LastBlokPosition", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_LastBlokPosition", typeof(int), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces the non-public LaunchesBlock(XmlNode) on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> LaunchesBlockXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("LaunchesBlock", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "LaunchesBlock", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces get_LaunchesBlocks on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Collections.Generic.List<Launches>> LaunchesBlocksGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_LaunchesBlocks", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_LaunchesBlocks", typeof(System.Collections.Generic.List<Launches>), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_LaunchesBlocks on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Collections.Generic.List<Launches>> LaunchesBlocksSetListOfLaunches {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_LaunchesBlocks", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_LaunchesBlocks", typeof(void), new Type[] {
                            typeof(System.Collections.Generic.List<Launches>)});
                }
            }
            
            /// <summary>
            /// Replaces the non-public MeasureBlock(XmlNode) on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> MeasureBlockXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("MeasureBlock", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "MeasureBlock", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces get_Measures on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Collections.Generic.List<Measure>> MeasuresGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Measures", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_Measures", typeof(System.Collections.Generic.List<Measure>), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_Measures on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Collections.Generic.List<Measure>> MeasuresSetListOfMeasure {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Measures", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_Measures", typeof(void), new Type[] {
                            typeof(System.Collections.Generic.List<Measure>)});
                }
            }
            
            /// <summary>
            /// Replaces the non-public MixedBlock(XmlNode) on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> MixedBlockXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("MixedBlock", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "MixedBlock", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces get_MixedBlocks on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Collections.Generic.List<Mixed>> MixedBlocksGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_MixedBlocks", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_MixedBlocks", typeof(System.Collections.Generic.List<Mixed>), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_MixedBlocks on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Collections.Generic.List<Mixed>> MixedBlocksSetListOfMixed {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_MixedBlocks", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_MixedBlocks", typeof(void), new Type[] {
                            typeof(System.Collections.Generic.List<Mixed>)});
                }
            }
            
            /// <summary>
            /// Replaces ParserXML on every Beus1. The Action&lt;Beus1&gt; receives the object whose
            /// ParserXML was called.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1> ParserXML {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ParserXML", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "ParserXML", typeof(void), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces ParserXML1 on every Beus1, independently of ParserXML.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1> ParserXML1 {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ParserXML1", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "ParserXML1", typeof(void), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces ReadConfigHeader on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1> ReadConfigHeader {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ReadConfigHeader", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "ReadConfigHeader", typeof(void), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces ReadHead on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1> ReadHead {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ReadHead", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "ReadHead", typeof(void), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces ReadHead1 on every Beus1, independently of ReadHead.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1> ReadHead1 {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ReadHead1", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "ReadHead1", typeof(void), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces the non-public SettingChangesBlock(XmlNode) on every Beus1. Its spelling
            /// differs from the SettingsChanges property.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> SettingChangesBlockXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SettingChangesBlock", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "SettingChangesBlock", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces the non-public SettingsBlock(XmlNode) on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> SettingsBlockXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SettingsBlock", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "SettingsBlock", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces get_SettingsChanges on every Beus1. The delegate returns one
            /// SettingsChange.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, SettingsChange> SettingsChangesGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SettingsChanges", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_SettingsChanges", typeof(SettingsChange), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_SettingsChanges on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, SettingsChange> SettingsChangesSetSettingsChange {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_SettingsChanges", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_SettingsChanges", typeof(void), new Type[] {
                            typeof(SettingsChange)});
                }
            }
            
            /// <summary>
            /// Replaces get_Settings on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, Settings> SettingsGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Settings", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_Settings", typeof(Settings), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_Settings on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, Settings> SettingsSetSettings {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Settings", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_Settings", typeof(void), new Type[] {
                            typeof(Settings)});
                }
            }
            
            /// <summary>
            /// Replaces the non-public StatesBlock(XmlNode) on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> StatesBlockXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("StatesBlock", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "StatesBlock", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces get_States on every Beus1. The delegate returns a single State.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, State> StatesGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_States", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_States", typeof(State), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_States on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, State> StatesSetState {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_States", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_States", typeof(void), new Type[] {
                            typeof(State)});
                }
            }
            
            /// <summary>
            /// Replaces the non-public SystemMessageBlock(XmlNode) on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> SystemMessageBlockXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SystemMessageBlock", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "SystemMessageBlock", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces get_SystemMessages on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, SystemMessages> SystemMessagesGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SystemMessages", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_SystemMessages", typeof(SystemMessages), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_SystemMessages on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, SystemMessages> SystemMessagesSetSystemMessages {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_SystemMessages", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_SystemMessages", typeof(void), new Type[] {
                            typeof(SystemMessages)});
                }
            }
            
            /// <summary>
            /// Replaces the non-public, parameterless TestFormatConfig on every Beus1. The empty
            /// Type array matches the empty parameter list.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1> TestFormatConfig {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TestFormatConfig", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "TestFormatConfig", typeof(void), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces the non-public TransientBlock(XmlNode) on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Xml.XmlNode> TransientBlockXmlNode {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TransientBlock", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "TransientBlock", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode)});
                }
            }
            
            /// <summary>
            /// Replaces get_Transient on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Beus1, System.Collections.Generic.List<Transient>> TransientGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Transient", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "get_Transient", typeof(System.Collections.Generic.List<Transient>), new Type[0]);
                }
            }
            
            /// <summary>
            /// Replaces set_Transient on every Beus1.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Beus1, System.Collections.Generic.List<Transient>> TransientSetListOfTransient {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Transient", 20)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(Beus1), null, "set_Transient", typeof(void), new Type[] {
                            typeof(System.Collections.Generic.List<Transient>)});
                }
            }
            
            /// <summary>
            /// Replaces parsPrametr on every Beus1. The RefAction takes the object, the node and a
            /// Parameter passed by reference, which matches the by-reference type built with
            /// MakeByRefType, so a value the delegate assigns reaches the caller's variable.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.RefAction<Beus1, System.Xml.XmlNode, Parameter> parsPrametrXmlNodeParameterRef {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("parsPrametr", 36)]
                set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Beus1), null, "parsPrametr", typeof(void), new Type[] {
                            typeof(System.Xml.XmlNode),
                            typeof(Parameter).MakeByRefType()});
                }
            }
        }
    }
}
