/*
 * Exposes the Java class com/selvanor/android/dslv/DragSortController to C# by forwarding each
 * constructor, property and method across JNI to a Java object held in Handle. Calls from C# fetch
 * and cache a JNI class reference and method IDs in static fields, pack arguments into
 * stack-allocated JValue arrays, and use a virtual call when the instance is exactly this type or
 * a nonvirtual call when it is a managed subclass. Calls from Java go the other way: a connector
 * named in each Register attribute lazily builds a delegate to a static n_ method, which finds the
 * managed wrapper with GetObject and invokes the virtual C# member, so subclass overrides answer
 * Java's calls. Every method ID is looked up through class_ref, so the class reference is resolved
 * before any member can run.
 */
using System;
using Android.Runtime;

namespace Com.Selvanor.Android.Dslv {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']"
	[global::Android.Runtime.Register ("com/selvanor/android/dslv/DragSortController", DoNotGenerateAcw=true)]
	public class DragSortController : global::Com.Selvanor.Android.Dslv.SimpleFloatViewManager, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Android.Views.GestureDetector.IOnGestureListener, global::Android.Views.View.IOnTouchListener {
		/// <summary>
		/// Mirrors the Java constant CLICK_REMOVE; as a C# const its value 0 is copied into calling
		/// assemblies at build time, so those callers see a change only after they are rebuilt.
		/// </summary>
		[Register ("CLICK_REMOVE")]
		public const int ClickRemove = (int) 0;
		/// <summary>
		/// FlingRemove and OnDrag both hold 1, so code that receives one of these ints cannot tell
		/// them apart by value and must know from context which set of constants it came from.
		/// </summary>
		[Register ("FLING_REMOVE")]
		public const int FlingRemove = (int) 1;
		/// <summary>
		/// Miss is the only negative constant here, -1, which keeps it distinct from the 0 and 1
		/// held by the other three.
		/// </summary>
		[Register ("MISS")]
		public const int Miss = (int) -1;
		/// <summary>
		/// Register names the Java static ON_DRAG that this field mirrors; the value itself comes
		/// from the literal on the next line, not from a lookup at run time.
		/// </summary>
		[Register ("ON_DRAG")]
		public const int OnDrag = (int) 1;
		/// <summary>
		/// Holds the JNI class reference once it is found; 'new' hides the base class field of the
		/// same name, so this type keeps its own cache instead of sharing SimpleFloatViewManager's.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup in this class passes class_ref, so the Java class must resolve
		/// before any constructor or member call can proceed.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle through the ref argument on the first call and
				// returns the cached value when it is already set, so the lookup by name is not
				// repeated.
				return JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortController", ref java_class_handle);
			}
		}
		/// <summary>
		/// ThresholdClass and ThresholdType work as a pair: members compare GetType() with
		/// ThresholdType and, when they differ, call through ThresholdClass nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		/// <summary>
		/// When the runtime type is exactly DragSortController, calls use normal Java virtual
		/// dispatch; any subclass type sends the members down the nonvirtual path instead.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DragSortController); }
		}
		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; it makes no JNI call and
		/// treats javaReference according to transfer.
		/// </summary>
		protected DragSortController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		/// <summary>
		/// Method ID for the six-argument Java constructor, looked up once and reused for every
		/// later instance of exactly this type.
		/// </summary>
		static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_IIIII;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/constructor[@name='DragSortController' and count(parameter)=6 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
		[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;IIIII)V", "")]
		public unsafe DragSortController (global::Com.Selvanor.Android.Dslv.DragSortListView p0, int p1, int p2, int p3, int p4, int p5)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// base(IntPtr.Zero, ...) leaves Handle empty, so a nonzero Handle here means the
			// instance is already bound to a Java object; returning avoids creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// JNI descriptor: one DragSortListView followed by five ints, returning void; it must
			// match the Java constructor exactly or the lookup fails.
			const string __id = "(Lcom/selvanor/android/dslv/DragSortListView;IIIII)V";
			try {
				// Arguments live on the stack only while this constructor runs, so the pointer
				// must not escape it; the six slots match the six parameters in order.
				JValue* __jargs = stackalloc JValue [6];
				// A JValue built from a Java object carries its JNI handle, so the Java
				// constructor receives p0's Java object, not the C# wrapper.
				__jargs [0] = new JValue (p0);
				__jargs [1] = new JValue (p1);
				__jargs [2] = new JValue (p2);
				__jargs [3] = new JValue (p3);
				__jargs [4] = new JValue (p4);
				__jargs [5] = new JValue (p5);
				// A managed subclass needs a Java object of its own peer type rather than
				// DragSortController, so creation goes by GetType() and the descriptor string
				// instead of the cached ID.
				if (GetType () != typeof (DragSortController)) {
					// StartCreateInstance allocates the Java object; TransferLocalRef hands the
					// new local reference to this instance, which keeps it as Handle.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __jargs), JniHandleOwnership.TransferLocalRef);
					// Must follow SetHandle, because it runs the Java constructor on Handle with
					// the same argument array.
					JNIEnv.FinishCreateInstance (Handle, __id, __jargs);
					return;
				}

				// Cached per descriptor in a static field, so only the first exact-type
				// construction pays for GetMethodID.
				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_IIIII == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_IIIII = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;IIIII)V");
				// Exact type: allocate an instance of class_ref and bind it to this wrapper before
				// the constructor runs.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_IIIII, __jargs), JniHandleOwnership.TransferLocalRef);
				// Runs the six-argument Java constructor on the freshly bound object using the
				// cached ID.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_IIIII, __jargs);
			} finally {
			}
		}

		/// <summary>
		/// Method ID for the five-argument constructor; this cache is separate from the
		/// six-argument one, so each overload is resolved on its own first use.
		/// </summary>
		static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_IIII;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/constructor[@name='DragSortController' and count(parameter)=5 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;IIII)V", "")]
		public unsafe DragSortController (global::Com.Selvanor.Android.Dslv.DragSortListView p0, int p1, int p2, int p3, int p4)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the other constructors: a Handle set during base construction
			// means no new Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// Descriptor for a DragSortListView and four ints; one int fewer than the overload
			// above.
			const string __id = "(Lcom/selvanor/android/dslv/DragSortListView;IIII)V";
			try {
				// Five slots, one per parameter; index order must follow the descriptor.
				JValue* __jargs = stackalloc JValue [5];
				__jargs [0] = new JValue (p0);
				__jargs [1] = new JValue (p1);
				__jargs [2] = new JValue (p2);
				__jargs [3] = new JValue (p3);
				__jargs [4] = new JValue (p4);
				// Subclass path: creation by runtime type so the Java object matches the managed
				// subclass.
				if (GetType () != typeof (DragSortController)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __jargs), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __jargs);
					return;
				}

				// Resolved only on the first exact-type construction with five arguments.
				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_IIII == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_IIII = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;IIII)V");
				// Exact type: allocation and binding come before the constructor call that
				// follows.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_IIII, __jargs), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_IIII, __jargs);
			} finally {
			}
		}

		/// <summary>
		/// Method ID for the four-argument constructor (a DragSortListView and three ints).
		/// </summary>
		static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_III;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/constructor[@name='DragSortController' and count(parameter)=4 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;III)V", "")]
		public unsafe DragSortController (global::Com.Selvanor.Android.Dslv.DragSortListView p0, int p1, int p2, int p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing Handle means this object is already tied to Java; nothing more is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// Descriptor: DragSortListView then three ints, void return.
			const string __id = "(Lcom/selvanor/android/dslv/DragSortListView;III)V";
			try {
				// Four slots; p0 goes first as an object reference, p1 to p3 follow as ints.
				JValue* __jargs = stackalloc JValue [4];
				__jargs [0] = new JValue (p0);
				__jargs [1] = new JValue (p1);
				__jargs [2] = new JValue (p2);
				__jargs [3] = new JValue (p3);
				// Subclass instances go by type and descriptor so their own Java peer class is
				// created.
				if (GetType () != typeof (DragSortController)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __jargs), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __jargs);
					return;
				}

				// Cached after the first exact-type use of this overload.
				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_III == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_III = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;III)V");
				// Exact type: the Java object is created from class_ref and bound as this
				// instance's Handle.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_III, __jargs), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_III, __jargs);
			} finally {
			}
		}

		/// <summary>
		/// Method ID for the single-argument constructor, which takes only the DragSortListView.
		/// </summary>
		static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/constructor[@name='DragSortController' and count(parameter)=1 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView']]"
		[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;)V", "")]
		public unsafe DragSortController (global::Com.Selvanor.Android.Dslv.DragSortListView p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once when the base constructor has already bound a Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Descriptor with one object parameter and no ints.
			const string __id = "(Lcom/selvanor/android/dslv/DragSortListView;)V";
			try {
				// A single slot holds the JNI handle of p0.
				JValue* __jargs = stackalloc JValue [1];
				__jargs [0] = new JValue (p0);
				// Subclass path, as in the other overloads: the Java object's class follows the
				// managed runtime type.
				if (GetType () != typeof (DragSortController)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __jargs), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __jargs);
					return;
				}

				// First exact-type use resolves the constructor ID; later uses reuse it.
				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_ == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;)V");
				// Allocate, bind as Handle, then run the one-argument constructor on it.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_, __jargs), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_, __jargs);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-C# calls of getDragInitMode; the static field keeps it
		/// reachable for as long as Java may call it.
		/// </summary>
		static Delegate cb_getDragInitMode;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on DragInitMode's getter, so the runtime reaches it by
		/// that name when a subclass's Java peer needs the override; the delegate is built only on
		/// the first request.
		/// </summary>
		static Delegate GetGetDragInitModeHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_GetDragInitMode so a managed exception is
			// raised in Java rather than crossing the native boundary unhandled.
			if (cb_getDragInitMode == null)
				cb_getDragInitMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDragInitMode);
			return cb_getDragInitMode;
		}

		/// <summary>
		/// Entry point from Java: jnienv is the JNI environment and native__this the Java object on
		/// which getDragInitMode was called.
		/// </summary>
		static int n_GetDragInitMode (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the JNI caller; GetObject returns the
			// managed wrapper bound to that Java object.
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so a subclass override supplies the value Java receives.
			return __this.DragInitMode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls of setDragInitMode, kept alive in this static field.
		/// </summary>
		static Delegate cb_setDragInitMode_I;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily on the first request made through the connector name on the setter.
		/// </summary>
		static Delegate GetSetDragInitMode_IHandler ()
		{
			if (cb_setDragInitMode_I == null)
				cb_setDragInitMode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDragInitMode_I);
			return cb_setDragInitMode_I;
		}

		/// <summary>
		/// p0 arrives as a plain JNI int and needs no conversion.
		/// </summary>
		static void n_SetDragInitMode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns through the virtual setter, so an overriding subclass sees the value first.
			__this.DragInitMode = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter method ID, filled on its first use.
		/// </summary>
		static IntPtr id_getDragInitMode;
		/// <summary>
		/// Setter method ID, kept apart from the getter's cache.
		/// </summary>
		static IntPtr id_setDragInitMode_I;
		/// <summary>
		/// Joins getDragInitMode and setDragInitMode into one property; no range is checked on the
		/// C# side, so any int passes to Java as given.
		/// </summary>
		public virtual unsafe int DragInitMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='getDragInitMode' and count(parameter)=0]"
			[Register ("getDragInitMode", "()I", "GetGetDragInitModeHandler")]
			get {
				// Resolved against class_ref, so the ID names the DragSortController declaration
				// of the method.
				if (id_getDragInitMode == IntPtr.Zero)
					id_getDragInitMode = JNIEnv.GetMethodID (class_ref, "getDragInitMode", "()I");
				try {
					// Exact type: plain virtual call. Subclass: nonvirtual call on ThresholdClass,
					// so Java's own getDragInitMode runs instead of dispatching back into the
					// managed override, which would call itself without end; this path resolves
					// its method ID on every call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getDragInitMode);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDragInitMode", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='setDragInitMode' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setDragInitMode", "(I)V", "GetSetDragInitMode_IHandler")]
			set {
				// Setter ID cached after the first assignment.
				if (id_setDragInitMode_I == IntPtr.Zero)
					id_setDragInitMode_I = JNIEnv.GetMethodID (class_ref, "setDragInitMode", "(I)V");
				try {
					// One slot holds the new value for the "(I)V" call.
					JValue* __jargs = stackalloc JValue [1];
					__jargs [0] = new JValue (value);

					// Same dispatch rule as the getter: nonvirtual only when the runtime type is a
					// subclass.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setDragInitMode_I, __jargs);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDragInitMode", "(I)V"), __jargs);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of isRemoveEnabled.
		/// </summary>
		static Delegate cb_isRemoveEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Returns the same delegate on every call after the first.
		/// </summary>
		static Delegate GetIsRemoveEnabledHandler ()
		{
			if (cb_isRemoveEnabled == null)
				cb_isRemoveEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRemoveEnabled);
			return cb_isRemoveEnabled;
		}

		/// <summary>
		/// Java-side entry for isRemoveEnabled; the bool result is marshalled back as a JNI
		/// boolean.
		/// </summary>
		static bool n_IsRemoveEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the existing wrapper without taking ownership of the caller's reference.
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual read, so an override decides what Java sees.
			return __this.RemoveEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls of setRemoveEnabled.
		/// </summary>
		static Delegate cb_setRemoveEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Lazily built, like the other handlers, through the name given in Register.
		/// </summary>
		static Delegate GetSetRemoveEnabled_ZHandler ()
		{
			if (cb_setRemoveEnabled_Z == null)
				cb_setRemoveEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetRemoveEnabled_Z);
			return cb_setRemoveEnabled_Z;
		}

		/// <summary>
		/// p0 is the Java boolean already converted to bool.
		/// </summary>
		static void n_SetRemoveEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual setter so an overriding subclass handles the assignment.
			__this.RemoveEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for isRemoveEnabled; the Java getter uses the "is" prefix, matching its "()Z"
		/// boolean descriptor.
		/// </summary>
		static IntPtr id_isRemoveEnabled;
		static IntPtr id_setRemoveEnabled_Z;
		/// <summary>
		/// Wraps isRemoveEnabled and setRemoveEnabled as one bool property.
		/// </summary>
		public virtual unsafe bool RemoveEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='isRemoveEnabled' and count(parameter)=0]"
			[Register ("isRemoveEnabled", "()Z", "GetIsRemoveEnabledHandler")]
			get {
				// First read resolves the ID; later reads reuse it.
				if (id_isRemoveEnabled == IntPtr.Zero)
					id_isRemoveEnabled = JNIEnv.GetMethodID (class_ref, "isRemoveEnabled", "()Z");
				try {
					// CallBooleanMethod for exact type, nonvirtual boolean call otherwise, for the
					// same recursion reason as in DragInitMode.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isRemoveEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isRemoveEnabled", "()Z"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='setRemoveEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setRemoveEnabled", "(Z)V", "GetSetRemoveEnabled_ZHandler")]
			set {
				// "(Z)V" takes one boolean and returns nothing.
				if (id_setRemoveEnabled_Z == IntPtr.Zero)
					id_setRemoveEnabled_Z = JNIEnv.GetMethodID (class_ref, "setRemoveEnabled", "(Z)V");
				try {
					// A bool JValue carries the Java boolean argument.
					JValue* __jargs = stackalloc JValue [1];
					__jargs [0] = new JValue (value);

					// Virtual call for exact type; subclass instances reach Java's
					// setRemoveEnabled directly.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRemoveEnabled_Z, __jargs);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRemoveEnabled", "(Z)V"), __jargs);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of getRemoveMode.
		/// </summary>
		static Delegate cb_getRemoveMode;
#pragma warning disable 0169
		/// <summary>
		/// Created on the first request, then reused.
		/// </summary>
		static Delegate GetGetRemoveModeHandler ()
		{
			if (cb_getRemoveMode == null)
				cb_getRemoveMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRemoveMode);
			return cb_getRemoveMode;
		}

		/// <summary>
		/// Java entry for getRemoveMode, returning the managed property's int.
		/// </summary>
		static int n_GetRemoveMode (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the JNI caller keeps ownership of native__this.
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual getter lets an override supply the mode.
			return __this.RemoveMode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls of setRemoveMode.
		/// </summary>
		static Delegate cb_setRemoveMode_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector named on RemoveMode's setter; built lazily.
		/// </summary>
		static Delegate GetSetRemoveMode_IHandler ()
		{
			if (cb_setRemoveMode_I == null)
				cb_setRemoveMode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRemoveMode_I);
			return cb_setRemoveMode_I;
		}

		/// <summary>
		/// p0 is the int passed by Java, forwarded unchanged.
		/// </summary>
		static void n_SetRemoveMode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns through the virtual setter.
			__this.RemoveMode = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for getRemoveMode.
		/// </summary>
		static IntPtr id_getRemoveMode;
		/// <summary>
		/// Setter ID for setRemoveMode.
		/// </summary>
		static IntPtr id_setRemoveMode_I;
		/// <summary>
		/// Int property over getRemoveMode and setRemoveMode; any int is sent on without a check
		/// here.
		/// </summary>
		public virtual unsafe int RemoveMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='getRemoveMode' and count(parameter)=0]"
			[Register ("getRemoveMode", "()I", "GetGetRemoveModeHandler")]
			get {
				// Resolved once from class_ref.
				if (id_getRemoveMode == IntPtr.Zero)
					id_getRemoveMode = JNIEnv.GetMethodID (class_ref, "getRemoveMode", "()I");
				try {
					// Nonvirtual for subclasses, so Java's own getter runs.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getRemoveMode);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRemoveMode", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='setRemoveMode' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setRemoveMode", "(I)V", "GetSetRemoveMode_IHandler")]
			set {
				// Cached on first assignment.
				if (id_setRemoveMode_I == IntPtr.Zero)
					id_setRemoveMode_I = JNIEnv.GetMethodID (class_ref, "setRemoveMode", "(I)V");
				try {
					// Single int argument for the "(I)V" call.
					JValue* __jargs = stackalloc JValue [1];
					__jargs [0] = new JValue (value);

					// Same exact-type test as every other member.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRemoveMode_I, __jargs);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRemoveMode", "(I)V"), __jargs);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of isSortEnabled.
		/// </summary>
		static Delegate cb_isSortEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Built once through the connector name on SortEnabled's getter.
		/// </summary>
		static Delegate GetIsSortEnabledHandler ()
		{
			if (cb_isSortEnabled == null)
				cb_isSortEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSortEnabled);
			return cb_isSortEnabled;
		}

		/// <summary>
		/// Java entry for isSortEnabled.
		/// </summary>
		static bool n_IsSortEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Gets the wrapper bound to the Java object without taking over its reference.
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual read, so a subclass override answers.
			return __this.SortEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls of setSortEnabled.
		/// </summary>
		static Delegate cb_setSortEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Lazily created from n_SetSortEnabled_Z.
		/// </summary>
		static Delegate GetSetSortEnabled_ZHandler ()
		{
			if (cb_setSortEnabled_Z == null)
				cb_setSortEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSortEnabled_Z);
			return cb_setSortEnabled_Z;
		}

		/// <summary>
		/// p0 is the Java boolean as bool.
		/// </summary>
		static void n_SetSortEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual assignment so an override sees the value.
			__this.SortEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for isSortEnabled.
		/// </summary>
		static IntPtr id_isSortEnabled;
		/// <summary>
		/// Setter ID for setSortEnabled.
		/// </summary>
		static IntPtr id_setSortEnabled_Z;
		/// <summary>
		/// Bool property over isSortEnabled and setSortEnabled, forwarded to Java in both
		/// directions.
		/// </summary>
		public virtual unsafe bool SortEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='isSortEnabled' and count(parameter)=0]"
			[Register ("isSortEnabled", "()Z", "GetIsSortEnabledHandler")]
			get {
				// First read resolves the "()Z" method.
				if (id_isSortEnabled == IntPtr.Zero)
					id_isSortEnabled = JNIEnv.GetMethodID (class_ref, "isSortEnabled", "()Z");
				try {
					// Virtual call for exact type, nonvirtual through ThresholdClass for
					// subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isSortEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSortEnabled", "()Z"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='setSortEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setSortEnabled", "(Z)V", "GetSetSortEnabled_ZHandler")]
			set {
				// First assignment resolves the "(Z)V" method.
				if (id_setSortEnabled_Z == IntPtr.Zero)
					id_setSortEnabled_Z = JNIEnv.GetMethodID (class_ref, "setSortEnabled", "(Z)V");
				try {
					// One bool slot for the new value.
					JValue* __jargs = stackalloc JValue [1];
					__jargs [0] = new JValue (value);

					// Same dispatch choice as the getter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSortEnabled_Z, __jargs);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSortEnabled", "(Z)V"), __jargs);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of dragHandleHitPosition.
		/// </summary>
		static Delegate cb_dragHandleHitPosition_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DragHandleHitPosition.
		/// </summary>
		static Delegate GetDragHandleHitPosition_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_dragHandleHitPosition_Landroid_view_MotionEvent_ == null)
				cb_dragHandleHitPosition_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_DragHandleHitPosition_Landroid_view_MotionEvent_);
			return cb_dragHandleHitPosition_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// native_p0 is the JNI reference to the MotionEvent passed by Java.
		/// </summary>
		static int n_DragHandleHitPosition_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the event without taking ownership; the reference stays with the Java caller.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so an override computes the int Java receives.
			return __this.DragHandleHitPosition (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for dragHandleHitPosition, "(Landroid/view/MotionEvent;)I": one MotionEvent
		/// in, one int out.
		/// </summary>
		static IntPtr id_dragHandleHitPosition_Landroid_view_MotionEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='dragHandleHitPosition' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("dragHandleHitPosition", "(Landroid/view/MotionEvent;)I", "GetDragHandleHitPosition_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe int DragHandleHitPosition (global::Android.Views.MotionEvent p0)
		{
			// Resolved once against class_ref.
			if (id_dragHandleHitPosition_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_dragHandleHitPosition_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "dragHandleHitPosition", "(Landroid/view/MotionEvent;)I");
			try {
				// The event is passed by its JNI handle in a single slot.
				JValue* __jargs = stackalloc JValue [1];
				__jargs [0] = new JValue (p0);

				int __ret;
				// Exact type dispatches virtually; a subclass calls Java's implementation
				// directly.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallIntMethod (Handle, id_dragHandleHitPosition_Landroid_view_MotionEvent_, __jargs);
				else
					__ret = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dragHandleHitPosition", "(Landroid/view/MotionEvent;)I"), __jargs);
				// The Java int is returned unchanged; this layer adds no check on its range.
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of flingHandleHitPosition.
		/// </summary>
		static Delegate cb_flingHandleHitPosition_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily from n_FlingHandleHitPosition_Landroid_view_MotionEvent_.
		/// </summary>
		static Delegate GetFlingHandleHitPosition_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_flingHandleHitPosition_Landroid_view_MotionEvent_ == null)
				cb_flingHandleHitPosition_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_FlingHandleHitPosition_Landroid_view_MotionEvent_);
			return cb_flingHandleHitPosition_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java entry taking the controller and a MotionEvent reference.
		/// </summary>
		static int n_FlingHandleHitPosition_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the event without transfer of ownership.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual method so an override answers Java.
			return __this.FlingHandleHitPosition (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for flingHandleHitPosition; same descriptor shape as dragHandleHitPosition.
		/// </summary>
		static IntPtr id_flingHandleHitPosition_Landroid_view_MotionEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='flingHandleHitPosition' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("flingHandleHitPosition", "(Landroid/view/MotionEvent;)I", "GetFlingHandleHitPosition_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe int FlingHandleHitPosition (global::Android.Views.MotionEvent p0)
		{
			// First use resolves the ID.
			if (id_flingHandleHitPosition_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_flingHandleHitPosition_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "flingHandleHitPosition", "(Landroid/view/MotionEvent;)I");
			try {
				JValue* __jargs = stackalloc JValue [1];
				// The MotionEvent's JNI handle fills the only slot.
				__jargs [0] = new JValue (p0);

				int __ret;
				// Virtual or nonvirtual dispatch by runtime type, as in DragHandleHitPosition.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallIntMethod (Handle, id_flingHandleHitPosition_Landroid_view_MotionEvent_, __jargs);
				else
					__ret = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "flingHandleHitPosition", "(Landroid/view/MotionEvent;)I"), __jargs);
				// Returns Java's int without change.
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of onDown.
		/// </summary>
		static Delegate cb_onDown_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for OnDown, part of the gesture-listener interface this class implements.
		/// </summary>
		static Delegate GetOnDown_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onDown_Landroid_view_MotionEvent_ == null)
				cb_onDown_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnDown_Landroid_view_MotionEvent_);
			return cb_onDown_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java entry for onDown, taking the MotionEvent reference.
		/// </summary>
		static bool n_OnDown_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Event wrapper obtained without taking ownership.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so a subclass can handle the down event.
			return __this.OnDown (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onDown, "(Landroid/view/MotionEvent;)Z": one event in, boolean out.
		/// </summary>
		static IntPtr id_onDown_Landroid_view_MotionEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='onDown' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onDown", "(Landroid/view/MotionEvent;)Z", "GetOnDown_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnDown (global::Android.Views.MotionEvent p0)
		{
			// Resolved on the first call.
			if (id_onDown_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_onDown_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onDown", "(Landroid/view/MotionEvent;)Z");
			try {
				JValue* __jargs = stackalloc JValue [1];
				// One slot for the event handle.
				__jargs [0] = new JValue (p0);

				bool __ret;
				// Nonvirtual for subclasses so Java's onDown runs instead of dispatching back to
				// the override.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_onDown_Landroid_view_MotionEvent_, __jargs);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDown", "(Landroid/view/MotionEvent;)Z"), __jargs);
				// Java's boolean is returned as given.
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Unlike the other gesture methods, onFling has no connector, no cb_ delegate and no n_
		/// method, and OnFling is not virtual, so a C# subclass cannot override it and Java calls
		/// to onFling run only Java code.
		/// </summary>
		static IntPtr id_onFling_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='onFling' and count(parameter)=4 and parameter[1][@type='android.view.MotionEvent'] and parameter[2][@type='android.view.MotionEvent'] and parameter[3][@type='float'] and parameter[4][@type='float']]"
		[Register ("onFling", "(Landroid/view/MotionEvent;Landroid/view/MotionEvent;FF)Z", "")]
		public unsafe bool OnFling (global::Android.Views.MotionEvent p0, global::Android.Views.MotionEvent p1, float p2, float p3)
		{
			// Descriptor takes two MotionEvents and two floats and returns a boolean.
			if (id_onFling_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF == IntPtr.Zero)
				id_onFling_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF = JNIEnv.GetMethodID (class_ref, "onFling", "(Landroid/view/MotionEvent;Landroid/view/MotionEvent;FF)Z");
			try {
				// Four slots: the two event handles, then the two floats in declaration order.
				JValue* __jargs = stackalloc JValue [4];
				__jargs [0] = new JValue (p0);
				__jargs [1] = new JValue (p1);
				__jargs [2] = new JValue (p2);
				__jargs [3] = new JValue (p3);
				// Always a virtual JNI call with no ThresholdType check, so Java dispatch picks
				// the implementation even for a managed subclass instance.
				bool __ret = JNIEnv.CallBooleanMethod (Handle, id_onFling_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF, __jargs);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of onLongPress.
		/// </summary>
		static Delegate cb_onLongPress_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily built; the delegate returns nothing, matching the void Java method.
		/// </summary>
		static Delegate GetOnLongPress_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onLongPress_Landroid_view_MotionEvent_ == null)
				cb_onLongPress_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnLongPress_Landroid_view_MotionEvent_);
			return cb_onLongPress_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java entry for onLongPress.
		/// </summary>
		static void n_OnLongPress_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Event wrapper obtained without transfer.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual call; a subclass override handles the long press.
			__this.OnLongPress (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onLongPress, "(Landroid/view/MotionEvent;)V".
		/// </summary>
		static IntPtr id_onLongPress_Landroid_view_MotionEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='onLongPress' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onLongPress", "(Landroid/view/MotionEvent;)V", "GetOnLongPress_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe void OnLongPress (global::Android.Views.MotionEvent p0)
		{
			// Resolved on first use.
			if (id_onLongPress_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_onLongPress_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onLongPress", "(Landroid/view/MotionEvent;)V");
			try {
				JValue* __jargs = stackalloc JValue [1];
				// Single event-handle slot.
				__jargs [0] = new JValue (p0);

				// Exact type calls virtually; subclasses go to Java's implementation nonvirtually.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onLongPress_Landroid_view_MotionEvent_, __jargs);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onLongPress", "(Landroid/view/MotionEvent;)V"), __jargs);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of onScroll.
		/// </summary>
		static Delegate cb_onScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type lists JNI env, this, two event references and two floats, returning
		/// bool.
		/// </summary>
		static Delegate GetOnScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FFHandler ()
		{
			if (cb_onScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF == null)
				cb_onScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, float, float, bool>) n_OnScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF);
			return cb_onScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF;
		}

		/// <summary>
		/// Java entry for onScroll with both events and both floats.
		/// </summary>
		static bool n_OnScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, float p2, float p3)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First event wrapped without transfer.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second event wrapped the same way; the two are kept in Java's order.
			global::Android.Views.MotionEvent p1 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so a subclass can handle scrolling.
			return __this.OnScroll (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onScroll; its descriptor is identical in shape to onFling's.
		/// </summary>
		static IntPtr id_onScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='onScroll' and count(parameter)=4 and parameter[1][@type='android.view.MotionEvent'] and parameter[2][@type='android.view.MotionEvent'] and parameter[3][@type='float'] and parameter[4][@type='float']]"
		[Register ("onScroll", "(Landroid/view/MotionEvent;Landroid/view/MotionEvent;FF)Z", "GetOnScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FFHandler")]
		public virtual unsafe bool OnScroll (global::Android.Views.MotionEvent p0, global::Android.Views.MotionEvent p1, float p2, float p3)
		{
			// Resolved on the first scroll call from C#.
			if (id_onScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF == IntPtr.Zero)
				id_onScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF = JNIEnv.GetMethodID (class_ref, "onScroll", "(Landroid/view/MotionEvent;Landroid/view/MotionEvent;FF)Z");
			try {
				// Four slots in declaration order: two event handles, then two floats.
				JValue* __jargs = stackalloc JValue [4];
				__jargs [0] = new JValue (p0);
				__jargs [1] = new JValue (p1);
				__jargs [2] = new JValue (p2);
				__jargs [3] = new JValue (p3);

				bool __ret;
				// Unlike OnFling, OnScroll does test ThresholdType and uses a nonvirtual call for
				// subclasses.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_onScroll_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FF, __jargs);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScroll", "(Landroid/view/MotionEvent;Landroid/view/MotionEvent;FF)Z"), __jargs);
				// Java's boolean is returned as given.
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of onShowPress.
		/// </summary>
		static Delegate cb_onShowPress_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request through the connector on OnShowPress.
		/// </summary>
		static Delegate GetOnShowPress_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onShowPress_Landroid_view_MotionEvent_ == null)
				cb_onShowPress_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnShowPress_Landroid_view_MotionEvent_);
			return cb_onShowPress_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java entry for onShowPress.
		/// </summary>
		static void n_OnShowPress_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Event wrapped without taking its reference.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual call so an override can act on it.
			__this.OnShowPress (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onShowPress, one event in, void out.
		/// </summary>
		static IntPtr id_onShowPress_Landroid_view_MotionEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='onShowPress' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onShowPress", "(Landroid/view/MotionEvent;)V", "GetOnShowPress_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe void OnShowPress (global::Android.Views.MotionEvent p0)
		{
			// Resolved once.
			if (id_onShowPress_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_onShowPress_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onShowPress", "(Landroid/view/MotionEvent;)V");
			try {
				JValue* __jargs = stackalloc JValue [1];
				// One slot for the event handle.
				__jargs [0] = new JValue (p0);

				// Same exact-type dispatch test as the other members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onShowPress_Landroid_view_MotionEvent_, __jargs);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onShowPress", "(Landroid/view/MotionEvent;)V"), __jargs);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of onSingleTapUp.
		/// </summary>
		static Delegate cb_onSingleTapUp_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily created from n_OnSingleTapUp_Landroid_view_MotionEvent_.
		/// </summary>
		static Delegate GetOnSingleTapUp_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onSingleTapUp_Landroid_view_MotionEvent_ == null)
				cb_onSingleTapUp_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnSingleTapUp_Landroid_view_MotionEvent_);
			return cb_onSingleTapUp_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java entry for onSingleTapUp.
		/// </summary>
		static bool n_OnSingleTapUp_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the event without transfer.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual call; the override's boolean is what Java receives.
			return __this.OnSingleTapUp (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onSingleTapUp, one event in, boolean out.
		/// </summary>
		static IntPtr id_onSingleTapUp_Landroid_view_MotionEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='onSingleTapUp' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onSingleTapUp", "(Landroid/view/MotionEvent;)Z", "GetOnSingleTapUp_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnSingleTapUp (global::Android.Views.MotionEvent p0)
		{
			// Resolved on first use.
			if (id_onSingleTapUp_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_onSingleTapUp_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onSingleTapUp", "(Landroid/view/MotionEvent;)Z");
			try {
				JValue* __jargs = stackalloc JValue [1];
				// Event handle in the only slot.
				__jargs [0] = new JValue (p0);

				bool __ret;
				// Nonvirtual for subclasses, virtual for the exact type.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_onSingleTapUp_Landroid_view_MotionEvent_, __jargs);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onSingleTapUp", "(Landroid/view/MotionEvent;)Z"), __jargs);
				// Returned unchanged.
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of onTouch, the view touch-listener method this class
		/// implements.
		/// </summary>
		static Delegate cb_onTouch_Landroid_view_View_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily from the connector name on OnTouch.
		/// </summary>
		static Delegate GetOnTouch_Landroid_view_View_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onTouch_Landroid_view_View_Landroid_view_MotionEvent_ == null)
				cb_onTouch_Landroid_view_View_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnTouch_Landroid_view_View_Landroid_view_MotionEvent_);
			return cb_onTouch_Landroid_view_View_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java entry receiving the touched View and its MotionEvent as two JNI references.
		/// </summary>
		static bool n_OnTouch_Landroid_view_View_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The View is wrapped without taking ownership.
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The event is wrapped the same way.
			global::Android.Views.MotionEvent p1 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Virtual call so a subclass decides whether the touch is handled.
			return __this.OnTouch (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onTouch, "(Landroid/view/View;Landroid/view/MotionEvent;)Z".
		/// </summary>
		static IntPtr id_onTouch_Landroid_view_View_Landroid_view_MotionEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='onTouch' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='android.view.MotionEvent']]"
		[Register ("onTouch", "(Landroid/view/View;Landroid/view/MotionEvent;)Z", "GetOnTouch_Landroid_view_View_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool OnTouch (global::Android.Views.View p0, global::Android.Views.MotionEvent p1)
		{
			// Resolved once from class_ref.
			if (id_onTouch_Landroid_view_View_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_onTouch_Landroid_view_View_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onTouch", "(Landroid/view/View;Landroid/view/MotionEvent;)Z");
			try {
				// Two slots: view handle first, event handle second, matching the descriptor.
				JValue* __jargs = stackalloc JValue [2];
				__jargs [0] = new JValue (p0);
				__jargs [1] = new JValue (p1);

				bool __ret;
				// Exact type calls virtually; subclasses call Java's onTouch nonvirtually.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_onTouch_Landroid_view_View_Landroid_view_MotionEvent_, __jargs);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onTouch", "(Landroid/view/View;Landroid/view/MotionEvent;)Z"), __jargs);
				// Java's boolean passes back as given.
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of setClickRemoveId.
		/// </summary>
		static Delegate cb_setClickRemoveId_I;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request.
		/// </summary>
		static Delegate GetSetClickRemoveId_IHandler ()
		{
			if (cb_setClickRemoveId_I == null)
				cb_setClickRemoveId_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetClickRemoveId_I);
			return cb_setClickRemoveId_I;
		}

		/// <summary>
		/// Java entry with one int argument.
		/// </summary>
		static void n_SetClickRemoveId_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so an override receives the id.
			__this.SetClickRemoveId (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setClickRemoveId, "(I)V".
		/// </summary>
		static IntPtr id_setClickRemoveId_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='setClickRemoveId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setClickRemoveId", "(I)V", "GetSetClickRemoveId_IHandler")]
		public virtual unsafe void SetClickRemoveId (int p0)
		{
			// Resolved on the first call.
			if (id_setClickRemoveId_I == IntPtr.Zero)
				id_setClickRemoveId_I = JNIEnv.GetMethodID (class_ref, "setClickRemoveId", "(I)V");
			try {
				JValue* __jargs = stackalloc JValue [1];
				// The id is passed as given; nothing here checks it.
				__jargs [0] = new JValue (p0);

				// Same virtual-or-nonvirtual choice as every other member.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setClickRemoveId_I, __jargs);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setClickRemoveId", "(I)V"), __jargs);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of setDragHandleId.
		/// </summary>
		static Delegate cb_setDragHandleId_I;
#pragma warning disable 0169
		/// <summary>
		/// Lazily built through the connector on SetDragHandleId.
		/// </summary>
		static Delegate GetSetDragHandleId_IHandler ()
		{
			if (cb_setDragHandleId_I == null)
				cb_setDragHandleId_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDragHandleId_I);
			return cb_setDragHandleId_I;
		}

		/// <summary>
		/// Java entry with the int id.
		/// </summary>
		static void n_SetDragHandleId_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual method.
			__this.SetDragHandleId (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setDragHandleId, "(I)V".
		/// </summary>
		static IntPtr id_setDragHandleId_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='setDragHandleId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setDragHandleId", "(I)V", "GetSetDragHandleId_IHandler")]
		public virtual unsafe void SetDragHandleId (int p0)
		{
			// Resolved once.
			if (id_setDragHandleId_I == IntPtr.Zero)
				id_setDragHandleId_I = JNIEnv.GetMethodID (class_ref, "setDragHandleId", "(I)V");
			try {
				JValue* __jargs = stackalloc JValue [1];
				// One int slot.
				__jargs [0] = new JValue (p0);

				// Nonvirtual for subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDragHandleId_I, __jargs);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDragHandleId", "(I)V"), __jargs);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of setFlingHandleId.
		/// </summary>
		static Delegate cb_setFlingHandleId_I;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request.
		/// </summary>
		static Delegate GetSetFlingHandleId_IHandler ()
		{
			if (cb_setFlingHandleId_I == null)
				cb_setFlingHandleId_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFlingHandleId_I);
			return cb_setFlingHandleId_I;
		}

		/// <summary>
		/// Java entry with the int id.
		/// </summary>
		static void n_SetFlingHandleId_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual forwarding so an override sees the id.
			__this.SetFlingHandleId (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setFlingHandleId, "(I)V".
		/// </summary>
		static IntPtr id_setFlingHandleId_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='setFlingHandleId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setFlingHandleId", "(I)V", "GetSetFlingHandleId_IHandler")]
		public virtual unsafe void SetFlingHandleId (int p0)
		{
			// Resolved on first use.
			if (id_setFlingHandleId_I == IntPtr.Zero)
				id_setFlingHandleId_I = JNIEnv.GetMethodID (class_ref, "setFlingHandleId", "(I)V");
			try {
				JValue* __jargs = stackalloc JValue [1];
				// The id travels unchanged in a single slot.
				__jargs [0] = new JValue (p0);

				// Same exact-type dispatch test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setFlingHandleId_I, __jargs);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFlingHandleId", "(I)V"), __jargs);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of startDrag.
		/// </summary>
		static Delegate cb_startDrag_III;
#pragma warning disable 0169
		/// <summary>
		/// The delegate takes three ints after the env and this pointers and returns bool.
		/// </summary>
		static Delegate GetStartDrag_IIIHandler ()
		{
			if (cb_startDrag_III == null)
				cb_startDrag_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, bool>) n_StartDrag_III);
			return cb_startDrag_III;
		}

		/// <summary>
		/// Java entry with three int arguments.
		/// </summary>
		static bool n_StartDrag_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual call; the three ints keep Java's order.
			return __this.StartDrag (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for startDrag, "(III)Z": three ints in, boolean out.
		/// </summary>
		static IntPtr id_startDrag_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='startDrag' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("startDrag", "(III)Z", "GetStartDrag_IIIHandler")]
		public virtual unsafe bool StartDrag (int p0, int p1, int p2)
		{
			// Resolved once.
			if (id_startDrag_III == IntPtr.Zero)
				id_startDrag_III = JNIEnv.GetMethodID (class_ref, "startDrag", "(III)Z");
			try {
				JValue* __jargs = stackalloc JValue [3];
				// Slots filled in parameter order; swapping them would change what Java receives.
				__jargs [0] = new JValue (p0);
				__jargs [1] = new JValue (p1);
				__jargs [2] = new JValue (p2);

				bool __ret;
				// Virtual for the exact type, nonvirtual for subclasses.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_startDrag_III, __jargs);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startDrag", "(III)Z"), __jargs);
				// Java's boolean is returned unchanged.
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of startDragPosition.
		/// </summary>
		static Delegate cb_startDragPosition_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily from n_StartDragPosition_Landroid_view_MotionEvent_.
		/// </summary>
		static Delegate GetStartDragPosition_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_startDragPosition_Landroid_view_MotionEvent_ == null)
				cb_startDragPosition_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_StartDragPosition_Landroid_view_MotionEvent_);
			return cb_startDragPosition_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java entry with a MotionEvent reference.
		/// </summary>
		static int n_StartDragPosition_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Event wrapped without transfer.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so an override computes the int.
			return __this.StartDragPosition (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for startDragPosition, one event in, int out.
		/// </summary>
		static IntPtr id_startDragPosition_Landroid_view_MotionEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='startDragPosition' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("startDragPosition", "(Landroid/view/MotionEvent;)I", "GetStartDragPosition_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe int StartDragPosition (global::Android.Views.MotionEvent p0)
		{
			// Resolved on first use.
			if (id_startDragPosition_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_startDragPosition_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "startDragPosition", "(Landroid/view/MotionEvent;)I");
			try {
				JValue* __jargs = stackalloc JValue [1];
				// One event-handle slot.
				__jargs [0] = new JValue (p0);

				int __ret;
				// Same dispatch choice as the other int-returning methods.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallIntMethod (Handle, id_startDragPosition_Landroid_view_MotionEvent_, __jargs);
				else
					__ret = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startDragPosition", "(Landroid/view/MotionEvent;)I"), __jargs);
				// Returned without change.
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of startFlingPosition.
		/// </summary>
		static Delegate cb_startFlingPosition_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Created on the first request.
		/// </summary>
		static Delegate GetStartFlingPosition_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_startFlingPosition_Landroid_view_MotionEvent_ == null)
				cb_startFlingPosition_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_StartFlingPosition_Landroid_view_MotionEvent_);
			return cb_startFlingPosition_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Java entry with a MotionEvent reference.
		/// </summary>
		static int n_StartFlingPosition_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the event without taking ownership.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual forwarding so an override answers Java.
			return __this.StartFlingPosition (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for startFlingPosition; same descriptor shape as startDragPosition.
		/// </summary>
		static IntPtr id_startFlingPosition_Landroid_view_MotionEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='startFlingPosition' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("startFlingPosition", "(Landroid/view/MotionEvent;)I", "GetStartFlingPosition_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe int StartFlingPosition (global::Android.Views.MotionEvent p0)
		{
			// Resolved once from class_ref.
			if (id_startFlingPosition_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_startFlingPosition_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "startFlingPosition", "(Landroid/view/MotionEvent;)I");
			try {
				JValue* __jargs = stackalloc JValue [1];
				// Single slot for the event handle.
				__jargs [0] = new JValue (p0);

				int __ret;
				// Nonvirtual through ThresholdClass for subclasses.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallIntMethod (Handle, id_startFlingPosition_Landroid_view_MotionEvent_, __jargs);
				else
					__ret = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startFlingPosition", "(Landroid/view/MotionEvent;)I"), __jargs);
				// Java's int passes back unchanged.
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of viewIdHitPosition.
		/// </summary>
		static Delegate cb_viewIdHitPosition_Landroid_view_MotionEvent_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate takes an event reference and an int and returns an int.
		/// </summary>
		static Delegate GetViewIdHitPosition_Landroid_view_MotionEvent_IHandler ()
		{
			if (cb_viewIdHitPosition_Landroid_view_MotionEvent_I == null)
				cb_viewIdHitPosition_Landroid_view_MotionEvent_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_ViewIdHitPosition_Landroid_view_MotionEvent_I);
			return cb_viewIdHitPosition_Landroid_view_MotionEvent_I;
		}

		/// <summary>
		/// Java entry with a MotionEvent reference and an int.
		/// </summary>
		static int n_ViewIdHitPosition_Landroid_view_MotionEvent_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Selvanor.Android.Dslv.DragSortController __this = global::Java.Lang.Object.GetObject<global::Com.Selvanor.Android.Dslv.DragSortController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Event wrapped without transfer; p1 needs no conversion.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual call so an override computes the result.
			return __this.ViewIdHitPosition (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for viewIdHitPosition, "(Landroid/view/MotionEvent;I)I".
		/// </summary>
		static IntPtr id_viewIdHitPosition_Landroid_view_MotionEvent_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.selvanor.android.dslv']/class[@name='DragSortController']/method[@name='viewIdHitPosition' and count(parameter)=2 and parameter[1][@type='android.view.MotionEvent'] and parameter[2][@type='int']]"
		[Register ("viewIdHitPosition", "(Landroid/view/MotionEvent;I)I", "GetViewIdHitPosition_Landroid_view_MotionEvent_IHandler")]
		public virtual unsafe int ViewIdHitPosition (global::Android.Views.MotionEvent p0, int p1)
		{
			// Resolved on the first call.
			if (id_viewIdHitPosition_Landroid_view_MotionEvent_I == IntPtr.Zero)
				id_viewIdHitPosition_Landroid_view_MotionEvent_I = JNIEnv.GetMethodID (class_ref, "viewIdHitPosition", "(Landroid/view/MotionEvent;I)I");
			try {
				JValue* __jargs = stackalloc JValue [2];
				// Event handle first, then the int, matching the descriptor's order.
				__jargs [0] = new JValue (p0);
				__jargs [1] = new JValue (p1);

				int __ret;
				// Virtual for the exact type, nonvirtual for subclasses.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallIntMethod (Handle, id_viewIdHitPosition_Landroid_view_MotionEvent_I, __jargs);
				else
					__ret = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "viewIdHitPosition", "(Landroid/view/MotionEvent;I)I"), __jargs);
				// The int from Java is returned as is.
				return __ret;
			} finally {
			}
		}

	}
}
