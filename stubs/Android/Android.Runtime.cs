// Stand-in for Xamarin.Android's runtime (Android.Runtime, Java.Interop): there is no Java VM, so
// JNIEnv is a table of handles in which each "Java object" is a bag of named values. A call to
// set... stores its argument, get.../is... returns what was stored (or, for an object type, a new
// object of the signature's class), fields likewise; constructors keep their arguments in the
// registered fields of the same type. Managed Java.Lang.Object instances get a handle on demand so
// that they can travel in a JValue and be fetched back as the same object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	/// <summary>
	/// Xamarin.Android also has TransferGlobalRef; this stub leaves it out.
	/// </summary>
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1 }

	[AttributeUsage (AttributeTargets.All, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name) { Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	[StructLayout (LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;

		public JValue (bool value) : this () { z = value; }
		public JValue (int value) : this () { i = value; }
		public JValue (long value) : this () { j = value; }
		public JValue (float value) : this () { f = value; }
		public JValue (double value) : this () { d = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = JavaPeers.HandleOf (value); }

		internal object As (char kind)
		{
			switch (kind) {
			case 'Z': return z;
			case 'B': return (sbyte) i;
			case 'C': return (char) i;
			case 'S': return (short) i;
			case 'I': return i;
			case 'J': return j;
			case 'F': return f;
			case 'D': return d;
			default: return l;
			}
		}
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Hands the delegate back unchanged; Xamarin.Android wraps it so that managed exceptions
		/// are marshaled at the JNI boundary.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	/// <summary>A Java object is its own managed peer here, so a cast to a bound type is the plain cast.</summary>
	public static class Extensions
	{
		/// <summary>
		/// An instance that does not implement TResult throws InvalidCastException here, where
		/// Xamarin.Android can check the Java type and hand back an invoker for an interface.
		/// </summary>
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject => (TResult) instance;
	}

	/// <summary>The handle table: object bags, classes, method and field ids.</summary>
	static class JavaPeers
	{
		internal class Bag
		{
			public string ClassName;
			public object Peer;
			public readonly Dictionary<string, object> Values = new Dictionary<string, object> ();
		}
		internal class Member
		{
			public string Name, Signature;
		}

		static readonly object sync = new object ();
		static readonly Dictionary<IntPtr, Bag> bags = new Dictionary<IntPtr, Bag> ();
		static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<IntPtr, Member> members = new Dictionary<IntPtr, Member> ();
		static readonly Dictionary<string, IntPtr> memberIds = new Dictionary<string, IntPtr> ();
		static long next = 0x1000;

		internal static IntPtr NewObject (string className, object peer = null)
		{
			lock (sync) {
				var h = new IntPtr (next += 4);
				bags [h] = new Bag { ClassName = className, Peer = peer };
				return h;
			}
		}

		internal static Bag BagOf (IntPtr h)
		{
			lock (sync)
				return bags.TryGetValue (h, out var b) ? b : null;
		}

		internal static IntPtr Class (string name)
		{
			lock (sync) {
				if (!classes.TryGetValue (name, out var h)) {
					h = NewObject ("java/lang/Class");
					bags [h].Values ["name"] = name;
					classes [name] = h;
				}
				return h;
			}
		}

		internal static string ClassNameOf (IntPtr h) => BagOf (h)?.ClassName ?? "java/lang/Object";

		internal static IntPtr MemberId (string name, string signature)
		{
			lock (sync) {
				var key = name + signature;
				if (!memberIds.TryGetValue (key, out var id)) {
					id = new IntPtr (next += 4);
					memberIds [key] = id;
					members [id] = new Member { Name = name, Signature = signature };
				}
				return id;
			}
		}

		internal static Member MemberOf (IntPtr id)
		{
			lock (sync)
				return members.TryGetValue (id, out var m) ? m : throw new ArgumentException ("unknown method or field id");
		}

		internal static IntPtr HandleOf (IJavaObject value)
		{
			if (value == null)
				return IntPtr.Zero;
			return value is Java.Lang.Object o ? o.EnsureHandle () : value.Handle;
		}

		internal static void SetPeer (IntPtr h, object peer)
		{
			var b = BagOf (h);
			if (b != null && b.Peer == null)
				b.Peer = peer;
		}

		internal static object PeerOf (IntPtr h) => BagOf (h)?.Peer;

		// "(IZLjava/lang/String;[F)V" -> "IZL[", 'V'
		internal static string Parameters (string signature, out char result)
		{
			var kinds = new System.Text.StringBuilder ();
			int i = 1;
			while (signature [i] != ')')
				i = Skip (signature, i, kinds);
			result = signature [i + 1];
			return kinds.ToString ();
		}

		static int Skip (string s, int i, System.Text.StringBuilder kinds)
		{
			kinds?.Append (s [i]);
			while (s [i] == '[')
				i++;
			return s [i] == 'L' ? s.IndexOf (';', i) + 1 : i + 1;
		}

		internal static unsafe object [] Arguments (string signature, JValue* args)
		{
			var kinds = Parameters (signature, out _);
			var values = new object [kinds.Length];
			for (int i = 0; i < kinds.Length; i++)
				values [i] = args == null ? null : args [i].As (kinds [i]);
			return values;
		}

		static string Key (string name)
		{
			foreach (var prefix in new [] { "set", "get", "is", "has" })
				if (name.Length > prefix.Length && name.StartsWith (prefix, StringComparison.Ordinal) && char.IsUpper (name [prefix.Length]))
					return name.Substring (prefix.Length);
			return name;
		}

		/// <summary>A method call: setters store, getters read back, other calls are recorded.</summary>
		internal static unsafe object Invoke (IntPtr self, IntPtr method, JValue* args)
		{
			var m = MemberOf (method);
			var values = Arguments (m.Signature, args);
			Parameters (m.Signature, out char result);
			var bag = BagOf (self);
			if (bag == null)
				return Default (result);
			var key = Key (m.Name);
			lock (sync) {
				if (m.Name.StartsWith ("set", StringComparison.Ordinal) && values.Length == 1) {
					bag.Values [key] = values [0];
					return Default (result);
				}
				if (values.Length == 0 && key != m.Name)
					return Read (bag, key, m.Signature.Substring (m.Signature.IndexOf (')') + 1));
				bag.Values [m.Name] = values;
			}
			return Default (result);
		}

		internal static object Read (Bag bag, string key, string type)
		{
			lock (sync) {
				if (bag.Values.TryGetValue (key, out var value))
					return Convert (value, type [0]);
				if (type [0] == 'L') {
					var h = NewObject (type.Substring (1, type.Length - 2));
					bag.Values [key] = h;
					return h;
				}
				return Default (type [0]);
			}
		}

		internal static void Write (IntPtr self, IntPtr field, object value)
		{
			var bag = BagOf (self);
			if (bag != null)
				lock (sync)
					bag.Values [MemberOf (field).Name] = value;
		}

		internal static object ReadField (IntPtr self, IntPtr field)
		{
			var bag = BagOf (self);
			var m = MemberOf (field);
			return bag == null ? Default (m.Signature [0]) : Read (bag, m.Name, m.Signature);
		}

		static object Convert (object value, char kind)
		{
			if (value is IntPtr || kind == 'L' || kind == '[')
				return value is IntPtr ? value : IntPtr.Zero;
			var type = Default (kind).GetType ();
			return value is IConvertible ? System.Convert.ChangeType (value, type) : Default (kind);
		}

		internal static object Default (char kind)
		{
			switch (kind) {
			case 'Z': return false;
			case 'B': return (sbyte) 0;
			case 'C': return '\0';
			case 'S': return (short) 0;
			case 'I': return 0;
			case 'J': return 0L;
			case 'F': return 0f;
			case 'D': return 0d;
			case 'V': return null;
			default: return IntPtr.Zero;
			}
		}

		/// <summary>Constructor arguments go to the registered fields of the same JNI type (when
		/// exactly one field has that type).</summary>
		internal static unsafe void Construct (IntPtr self, string signature, JValue* args)
		{
			var bag = BagOf (self);
			if (bag == null || args == null)
				return;
			var kinds = Parameters (signature, out _);
			var values = Arguments (signature, args);
			lock (sync)
				bag.Values ["<init>"] = values;
			if (bag.Peer == null)
				return;
			var fields = new List<(string name, char kind)> ();
			for (var t = bag.Peer.GetType (); t != null && t != typeof (Java.Lang.Object); t = t.BaseType)
				foreach (var p in t.GetProperties (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var r = p.GetCustomAttribute<RegisterAttribute> ();
					if (r != null && r.Signature == null)
						fields.Add ((r.Name, KindOf (p.PropertyType)));
				}
			for (int i = 0; i < kinds.Length; i++) {
				var k = kinds [i] == '[' ? 'L' : kinds [i];
				var match = fields.Where (f => f.kind == k).ToList ();
				if (match.Count == 1)
					lock (sync)
						bag.Values [match [0].name] = values [i];
			}
		}

		static char KindOf (Type t)
		{
			if (t == typeof (bool)) return 'Z';
			if (t == typeof (int)) return 'I';
			if (t == typeof (long)) return 'J';
			if (t == typeof (float)) return 'F';
			if (t == typeof (double)) return 'D';
			if (t == typeof (short)) return 'S';
			if (t == typeof (char)) return 'C';
			return 'L';
		}

		// Java class name -> managed type, from [Register] on the types of every loaded assembly.
		static Dictionary<string, Type> registered;
		static int assemblyCount;

		internal static Type TypeOf (string className)
		{
			lock (sync) {
				var assemblies = AppDomain.CurrentDomain.GetAssemblies ();
				if (registered == null || assemblies.Length != assemblyCount) {
					assemblyCount = assemblies.Length;
					registered = new Dictionary<string, Type> ();
					foreach (var a in assemblies)
						foreach (var t in Loadable (a))
							if (!t.IsInterface && t.GetCustomAttribute<RegisterAttribute> (false) is RegisterAttribute r && !registered.ContainsKey (r.Name))
								registered [r.Name] = t;
				}
				return registered.TryGetValue (className, out var type) ? type : null;
			}
		}

		internal static IEnumerable<Type> Loadable (Assembly a)
		{
			try {
				return a.GetTypes ();
			} catch (ReflectionTypeLoadException e) {
				return e.Types.Where (t => t != null);
			}
		}

		/// <summary>The managed peer of a handle, made through the (IntPtr, JniHandleOwnership)
		/// constructor of the class (or of its ...Invoker) when it has none yet.</summary>
		internal static object GetObject (IntPtr handle, Type wanted)
		{
			if (handle == IntPtr.Zero)
				return null;
			var bag = BagOf (handle);
			if (bag?.Peer != null && wanted.IsInstanceOfType (bag.Peer))
				return bag.Peer;
			var type = bag == null ? null : TypeOf (bag.ClassName);
			if (type == null || !wanted.IsAssignableFrom (type) || type.ContainsGenericParameters)
				type = wanted;
			if (type.IsAbstract || type.IsInterface)
				type = type.Assembly.GetType (type.FullName + "Invoker") ?? type;
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var ctor = type.GetConstructor (flags, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			if (ctor != null)
				return ctor.Invoke (new object [] { handle, JniHandleOwnership.DoNotTransfer });
			// an interface with no invoker here: no object to hand back
			if (!(type.GetConstructor (flags, null, Type.EmptyTypes, null) is ConstructorInfo plain))
				return null;
			var peer = (Java.Lang.Object) plain.Invoke (null);
			peer.SetHandleInternal (handle);
			return peer;
		}

		internal static string JniName (Type type)
		{
			var r = type.GetCustomAttribute<RegisterAttribute> (false);
			return r != null ? r.Name : (type.Namespace ?? "").ToLowerInvariant ().Replace ('.', '/') + "/" + type.Name;
		}
	}

	public static unsafe class JNIEnv
	{
		/// <summary>
		/// Any name yields a class handle here, made on first use; JNI fails with a class-not-found
		/// error for a class it doesn't know.
		/// </summary>
		public static IntPtr FindClass (string classname) => JavaPeers.Class (classname);
		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = JavaPeers.Class (classname);
			return cachedJniClassHandle;
		}
		public static IntPtr FindClass (Type type) => JavaPeers.Class (JavaPeers.JniName (type));
		public static string GetJniName (Type type) => JavaPeers.JniName (type);
		public static IntPtr GetObjectClass (IntPtr jobject) => JavaPeers.Class (JavaPeers.ClassNameOf (jobject));
		public static string GetClassNameFromInstance (IntPtr jobject) => JavaPeers.ClassNameOf (jobject).Replace ('/', '.');
		/// <summary>
		/// Any non-null handle counts as an instance of any class here; JNI checks the object's
		/// class against jclass.
		/// </summary>
		public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass) => jobject != IntPtr.Zero;

		/// <summary>
		/// The class handle is ignored, and any name and signature get an id, the same one each
		/// time; JNI looks the member up on the class and fails when it is missing.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => JavaPeers.MemberId (name, signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => JavaPeers.MemberId (name, signature);
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => JavaPeers.MemberId (name, signature);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => JavaPeers.MemberId (name, signature);

		/// <summary>
		/// Returns the same handle instead of a new global reference, and deleting a reference does
		/// nothing, so a handle's bag is never dropped.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
		public static void DeleteGlobalRef (IntPtr jobject) { }
		public static void DeleteLocalRef (IntPtr jobject) { }
		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : new Java.Lang.String (text).EnsureHandle ();
		public static IntPtr ToLocalJniHandle (IJavaObject value) => JavaPeers.HandleOf (value);

		/// <summary>
		/// Only a handle whose peer is a managed IList yields an array; any other handle gives
		/// null, where JNI would copy the Java array's elements. Element handles become peers
		/// through GetObject.
		/// </summary>
		public static object GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (!(JavaPeers.PeerOf (array_ptr) is IList list))
				return null;
			var result = Array.CreateInstance (element_type, list.Count);
			for (int i = 0; i < list.Count; i++)
				result.SetValue (list [i] is IntPtr h ? JavaPeers.GetObject (h, element_type) : list [i], i);
			return result;
		}

		// creation
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue [] constructorParameters) => JavaPeers.NewObject (JavaPeers.JniName (type));
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) => JavaPeers.NewObject (JavaPeers.JniName (type));
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature) => JavaPeers.NewObject (jniClassName);
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters) => JavaPeers.NewObject (NameOfClass (jclass));
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => JavaPeers.NewObject (NameOfClass (jclass));

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue [] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				JavaPeers.Construct (instance, jniCtorSignature, constructorParameters == null || constructorParameters.Length == 0 ? null : p);
		}
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters) => JavaPeers.Construct (instance, jniCtorSignature, constructorParameters);
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				JavaPeers.Construct (instance, JavaPeers.MemberOf (constructorId).Signature, constructorParameters == null || constructorParameters.Length == 0 ? null : p);
		}
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => JavaPeers.Construct (instance, JavaPeers.MemberOf (constructorId).Signature, constructorParameters);

		static string NameOfClass (IntPtr jclass) => JavaPeers.BagOf (jclass)?.Values ["name"] as string ?? "java/lang/Object";

		// calls
		static object Call (IntPtr o, IntPtr m, JValue* a) => JavaPeers.Invoke (o, m, a);
		static object Call (IntPtr o, IntPtr m, JValue [] a)
		{
			fixed (JValue* p = a)
				return JavaPeers.Invoke (o, m, a == null || a.Length == 0 ? null : p);
		}

		public static void CallVoidMethod (IntPtr o, IntPtr m) => Call (o, m, (JValue*) null);
		public static void CallVoidMethod (IntPtr o, IntPtr m, JValue* a) => Call (o, m, a);
		public static bool CallBooleanMethod (IntPtr o, IntPtr m) => (bool) Call (o, m, (JValue*) null);
		public static bool CallBooleanMethod (IntPtr o, IntPtr m, JValue* a) => (bool) Call (o, m, a);
		public static int CallIntMethod (IntPtr o, IntPtr m) => (int) Call (o, m, (JValue*) null);
		public static int CallIntMethod (IntPtr o, IntPtr m, JValue* a) => (int) Call (o, m, a);
		public static long CallLongMethod (IntPtr o, IntPtr m, JValue* a) => (long) Call (o, m, a);
		public static float CallFloatMethod (IntPtr o, IntPtr m) => (float) Call (o, m, (JValue*) null);
		public static float CallFloatMethod (IntPtr o, IntPtr m, JValue* a) => (float) Call (o, m, a);
		public static double CallDoubleMethod (IntPtr o, IntPtr m, JValue [] a) => (double) Call (o, m, a);
		public static IntPtr CallObjectMethod (IntPtr o, IntPtr m) => (IntPtr) Call (o, m, (JValue*) null);
		public static IntPtr CallObjectMethod (IntPtr o, IntPtr m, JValue* a) => (IntPtr) Call (o, m, a);

		/// <summary>
		/// The class argument is ignored, so a nonvirtual call stores, reads or records just as a
		/// virtual one does; no superclass implementation is chosen.
		/// </summary>
		public static void CallNonvirtualVoidMethod (IntPtr o, IntPtr c, IntPtr m) => Call (o, m, (JValue*) null);
		public static void CallNonvirtualVoidMethod (IntPtr o, IntPtr c, IntPtr m, JValue* a) => Call (o, m, a);
		public static bool CallNonvirtualBooleanMethod (IntPtr o, IntPtr c, IntPtr m) => (bool) Call (o, m, (JValue*) null);
		public static bool CallNonvirtualBooleanMethod (IntPtr o, IntPtr c, IntPtr m, JValue* a) => (bool) Call (o, m, a);
		public static int CallNonvirtualIntMethod (IntPtr o, IntPtr c, IntPtr m) => (int) Call (o, m, (JValue*) null);
		public static int CallNonvirtualIntMethod (IntPtr o, IntPtr c, IntPtr m, JValue* a) => (int) Call (o, m, a);
		public static long CallNonvirtualLongMethod (IntPtr o, IntPtr c, IntPtr m, JValue* a) => (long) Call (o, m, a);
		public static float CallNonvirtualFloatMethod (IntPtr o, IntPtr c, IntPtr m) => (float) Call (o, m, (JValue*) null);
		public static float CallNonvirtualFloatMethod (IntPtr o, IntPtr c, IntPtr m, JValue* a) => (float) Call (o, m, a);
		public static double CallNonvirtualDoubleMethod (IntPtr o, IntPtr c, IntPtr m, JValue [] a) => (double) Call (o, m, a);
		public static IntPtr CallNonvirtualObjectMethod (IntPtr o, IntPtr c, IntPtr m) => (IntPtr) Call (o, m, (JValue*) null);
		public static IntPtr CallNonvirtualObjectMethod (IntPtr o, IntPtr c, IntPtr m, JValue* a) => (IntPtr) Call (o, m, a);

		/// <summary>
		/// A static call works on the class handle's own bag, so static setters and getters share
		/// their values per class.
		/// </summary>
		public static IntPtr CallStaticObjectMethod (IntPtr c, IntPtr m) => (IntPtr) Call (c, m, (JValue*) null);
		public static IntPtr CallStaticObjectMethod (IntPtr c, IntPtr m, JValue* a) => (IntPtr) Call (c, m, a);

		// fields
		public static bool GetBooleanField (IntPtr o, IntPtr f) => (bool) JavaPeers.ReadField (o, f);
		public static int GetIntField (IntPtr o, IntPtr f) => (int) JavaPeers.ReadField (o, f);
		public static long GetLongField (IntPtr o, IntPtr f) => (long) JavaPeers.ReadField (o, f);
		public static float GetFloatField (IntPtr o, IntPtr f) => (float) JavaPeers.ReadField (o, f);
		public static IntPtr GetObjectField (IntPtr o, IntPtr f) => (IntPtr) JavaPeers.ReadField (o, f);
		/// <summary>
		/// Static fields likewise live in the class handle's bag.
		/// </summary>
		public static IntPtr GetStaticObjectField (IntPtr c, IntPtr f) => (IntPtr) JavaPeers.ReadField (c, f);
		public static void SetField (IntPtr o, IntPtr f, bool v) => JavaPeers.Write (o, f, v);
		public static void SetField (IntPtr o, IntPtr f, int v) => JavaPeers.Write (o, f, v);
		public static void SetField (IntPtr o, IntPtr f, long v) => JavaPeers.Write (o, f, v);
		public static void SetField (IntPtr o, IntPtr f, float v) => JavaPeers.Write (o, f, v);
		public static void SetField (IntPtr o, IntPtr f, IntPtr v) => JavaPeers.Write (o, f, v);
	}

	/// <summary>
	/// Backed by a managed List&lt;T&gt; rather than a Java ArrayList, so the items exist only on
	/// the managed side.
	/// </summary>
	public class JavaList<T> : Java.Lang.Object, IList<T>
	{
		readonly List<T> items;

		public JavaList () { items = new List<T> (); }
		public JavaList (IEnumerable<T> items) { this.items = new List<T> (items); }
		/// <summary>
		/// The Java object's contents are not read: a list made from a handle starts empty, whereas
		/// Xamarin.Android's would show the Java list's items.
		/// </summary>
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { items = new List<T> (); }

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			// Gives back the handle's peer when it is an IList<T>, else a new list that starts
			// empty.
			return JavaPeers.PeerOf (handle) as IList<T> ?? new JavaList<T> (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			return (items as JavaList<T> ?? new JavaList<T> (items)).EnsureHandle ();
		}

		public T this [int index] { get => items [index]; set => items [index] = value; }
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add (T item) => items.Add (item);
		public void Clear () => items.Clear ();
		public bool Contains (T item) => items.Contains (item);
		public void CopyTo (T [] array, int arrayIndex) => items.CopyTo (array, arrayIndex);
		public IEnumerator<T> GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
		public int IndexOf (T item) => items.IndexOf (item);
		public void Insert (int index, T item) => items.Insert (index, item);
		public bool Remove (T item) => items.Remove (item);
		public void RemoveAt (int index) => items.RemoveAt (index);
	}

	/// <summary>
	/// Backed by a managed Dictionary rather than a Java HashMap, and it has no constructor from a
	/// handle.
	/// </summary>
	public class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V>
	{
		readonly Dictionary<K, V> items = new Dictionary<K, V> ();

		public V this [K key] { get => items.TryGetValue (key, out var v) ? v : default; set => items [key] = value; }
		public ICollection<K> Keys => items.Keys;
		public ICollection<V> Values => items.Values;
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add (K key, V value) => items.Add (key, value);
		public void Add (KeyValuePair<K, V> item) => items.Add (item.Key, item.Value);
		public void Clear () => items.Clear ();
		public bool Contains (KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>) items).Contains (item);
		public bool ContainsKey (K key) => items.ContainsKey (key);
		public void CopyTo (KeyValuePair<K, V> [] array, int arrayIndex) => ((ICollection<KeyValuePair<K, V>>) items).CopyTo (array, arrayIndex);
		public IEnumerator<KeyValuePair<K, V>> GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
		public bool Remove (K key) => items.Remove (key);
		public bool Remove (KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>) items).Remove (item);
		public bool TryGetValue (K key, out V value) => items.TryGetValue (key, out value);
	}
}

namespace Java.Interop
{
	using Android.Runtime;

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string [] typeParameters) { TypeParameters = typeParameters; }
		public string [] TypeParameters { get; }
	}


	/// <summary>Event add/remove on top of a listener implementor, as the generated bindings use it.</summary>
	public static class EventHelper
	{
		public static void AddEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null) {
				impl = creator ();
				implementor = new WeakReference (impl, true);
				setListener (impl);
			}
			add (impl);
		}

		public static void RemoveEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null)
				return;
			remove (impl);
			if (empty (impl)) {
				unsetListener (impl);
				implementor = null;
			}
		}
	}
}
