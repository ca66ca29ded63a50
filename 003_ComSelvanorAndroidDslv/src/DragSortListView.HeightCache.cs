/*
 * Wraps the Java HeightCache inner class of DragSortListView, exposing Add(int, int), Clear() and
 * Get(int) as virtual members that forward to the Java object and can be overridden from managed
 * code. Each member keeps its JNI method ID after the first use. Java calls into managed overrides
 * come back through the n_ callbacks. The constructor needs the enclosing view and an int. What
 * the stored values mean is decided by the Java class; these wrappers pass every value through
 * unchanged.
 */
using System;
using Android.Runtime;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='']/class[@name='DragSortListView.HeightCache']"
		[global::Android.Runtime.Register("com/selvanor/android/dslv/DragSortListView$HeightCache", DoNotGenerateAcw = true)]
		public partial class HeightCache : global::Java.Lang.Object
		{
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// Stores HeightCache's own class, which the new modifier keeps separate from
					// the base type's field of the same name.
					return JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$HeightCache", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// A managed subclass of HeightCache fails this equality test, so its calls take the
			/// non-virtual path to the Java methods of HeightCache.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (HeightCache); }
			}

			/// <summary>
			/// Wraps an existing Java HeightCache handle without creating a new Java object.
			/// </summary>
			protected HeightCache (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_I;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='']/class[@name='DragSortListView.HeightCache']/constructor[@name='DragSortListView.HeightCache' and count(parameter)=2 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView'] and parameter[2][@type='int']]"
			[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;I)V", "")]
			public unsafe HeightCache (Com.Selvanor.Android.Dslv.DragSortListView __self, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when the object is already bound to a Java peer.
				if (Handle != IntPtr.Zero)
					return;

				// The enclosing view comes first because the Java class is inner, and p1 follows,
				// matching "(Lcom/selvanor/android/dslv/DragSortListView;I)V".
				var __p = stackalloc JValue [2];
				__p [0] = new JValue (__self);
				__p [1] = new JValue (p1);
				// For a managed subclass, the signature is rebuilt from the JNI name of its
				// declaring type with ";I)V" appended, and the object is created from the
				// subclass's registered Java class.
				if (GetType () != typeof (HeightCache)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";I)V", __p), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";I)V", __p);
					return;
				}

				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_I == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;I)V");
				// The local reference from allocation is handed to this wrapper, and
				// FinishCreateInstance then runs the "(…;I)V" constructor with the same two
				// arguments.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_I, __p), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_I, __p);
			}

			static Delegate cb_add_II;
#pragma warning disable 0169
			static Delegate GetAdd_IIHandler ()
			{
				if (cb_add_II == null)
					cb_add_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_Add_II);
				return cb_add_II;
			}

			/// <summary>
			/// When Java calls add(int, int) on an object with a managed peer, it lands here. Add
			/// is then called, which may be a managed override, with both ints in the order Java
			/// gave them.
			/// </summary>
			static void n_Add_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.HeightCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Add (p0, p1);
			}
#pragma warning restore 0169

			static IntPtr id_add_II;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.HeightCache']/method[@name='add' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("add", "(II)V", "GetAdd_IIHandler")]
			public virtual unsafe void Add (int p0, int p1)
			{
				if (id_add_II == IntPtr.Zero)
					id_add_II = JNIEnv.GetMethodID (class_ref, "add", "(II)V");
				// "(II)V" takes two ints. Slot 0 holds p0 and slot 1 holds p1, and swapping them
				// would swap the Java arguments.
				var __p = stackalloc JValue [2];
				__p [0] = new JValue (p0);
				__p [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_add_II, __p);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(II)V"), __p);
			}

			static Delegate cb_clear;
#pragma warning disable 0169
			static Delegate GetClearHandler ()
			{
				if (cb_clear == null)
					cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
				return cb_clear;
			}

			/// <summary>
			/// Forwards Java's clear() to the managed Clear, so a managed override can run in its
			/// place.
			/// </summary>
			static void n_Clear (IntPtr jnienv, IntPtr native__this)
			{
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.HeightCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Clear ();
			}
#pragma warning restore 0169

			static IntPtr id_clear;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.HeightCache']/method[@name='clear' and count(parameter)=0]"
			[Register ("clear", "()V", "GetClearHandler")]
			public virtual unsafe void Clear ()
			{
				if (id_clear == IntPtr.Zero)
					id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_clear);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clear", "()V"));
			}

			static Delegate cb_get_I;
#pragma warning disable 0169
			static Delegate GetGet_IHandler ()
			{
				if (cb_get_I == null)
					cb_get_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_Get_I);
				return cb_get_I;
			}

			/// <summary>
			/// The int that Get returns goes straight back to Java as the result of get(int).
			/// </summary>
			static int n_Get_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				return Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.HeightCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Get (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// "(I)I" means one int in and one int out. CallIntMethod returns Java's result as is.
			/// </summary>
			static IntPtr id_get_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.HeightCache']/method[@name='get' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("get", "(I)I", "GetGet_IHandler")]
			public virtual unsafe int Get (int p0)
			{
				if (id_get_I == IntPtr.Zero)
					id_get_I = JNIEnv.GetMethodID (class_ref, "get", "(I)I");
				var __p = stackalloc JValue [1];
				__p [0] = new JValue (p0);
				// A managed subclass that calls base.Get(p0) reaches here and is sent
				// non-virtually, so HeightCache's Java get runs instead of the override again.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_get_I, __p);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "get", "(I)I"), __p);
			}

		}

	}
}
