/*
 * Wraps the Java AdapterWrapper, a BaseAdapter subclass that is an inner class of DragSortListView
 * and is constructed around a ListAdapter. Count, GetItem, GetItemId and GetView override the
 * BaseAdapter members with calls to the Java methods. Adapter exposes the Java getAdapter result
 * as an IListAdapter. Java calls into managed overrides come back through the n_ callbacks. Those
 * callbacks turn JNI handles into managed objects on the way in and return results as fresh local
 * references on the way out.
 */
using System;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='']/class[@name='DragSortListView.AdapterWrapper']"
		[global::Android.Runtime.Register("com/selvanor/android/dslv/DragSortListView$AdapterWrapper", DoNotGenerateAcw = true)]
		public partial class AdapterWrapper : global::Android.Widget.BaseAdapter
		{
			/// <summary>
			/// The new modifier keeps this handle apart from the BaseAdapter field of the same
			/// name, so lookups here use AdapterWrapper's Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$AdapterWrapper", ref java_class_handle);
				}
			}

			/// <summary>
			/// A managed subclass of AdapterWrapper sends its non-virtual calls here, so
			/// base.GetView and the like run AdapterWrapper's Java code.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (AdapterWrapper); }
			}

			/// <summary>
			/// Wraps a Java AdapterWrapper that already exists without constructing a new one.
			/// </summary>
			protected AdapterWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_Landroid_widget_ListAdapter_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='']/class[@name='DragSortListView.AdapterWrapper']/constructor[@name='DragSortListView.AdapterWrapper' and count(parameter)=2 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView'] and parameter[2][@type='android.widget.ListAdapter']]"
			[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;Landroid/widget/ListAdapter;)V", "")]
			public unsafe AdapterWrapper (Com.Selvanor.Android.Dslv.DragSortListView __self, global::Android.Widget.IListAdapter p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Already bound to a Java peer, so construction ends here.
				if (Handle != IntPtr.Zero)
					return;

				// The Java class is an inner class, so its constructor takes the enclosing
				// DragSortListView first. The block mirrors
				// "(Lcom/selvanor/android/dslv/DragSortListView;Landroid/widget/ListAdapter;)V" in
				// order.
				var __p = stackalloc JValue [2];
				__p [0] = new JValue (__self);
				__p [1] = new JValue (p1);
				// For subclasses, the signature is built at run time from the JNI name of the
				// declaring type. When that type is DragSortListView, it becomes
				// "(Lcom/selvanor/android/dslv/DragSortListView;Landroid/widget/ListAdapter;)V",
				// the same string the cached branch uses.
				if (GetType () != typeof (AdapterWrapper)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";Landroid/widget/ListAdapter;)V", __p), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";Landroid/widget/ListAdapter;)V", __p);
					return;
				}

				// The constructor ID is looked up once on the first exact construction.
				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_Landroid_widget_ListAdapter_ == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_Landroid_widget_ListAdapter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;Landroid/widget/ListAdapter;)V");
				// The wrapper takes the local reference, then the Java constructor runs with the
				// view and the adapter in that order.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_Landroid_widget_ListAdapter_, __p), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_Landroid_widget_ListAdapter_, __p);
			}

			static Delegate cb_getAdapter;
#pragma warning disable 0169
			static Delegate GetGetAdapterHandler ()
			{
				if (cb_getAdapter == null)
					cb_getAdapter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAdapter);
				return cb_getAdapter;
			}

			/// <summary>
			/// ToLocalJniHandle hands Java a new local reference to the adapter, which the JNI
			/// caller then owns. A managed override of Adapter is what Java receives.
			/// </summary>
			static IntPtr n_GetAdapter (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.AdapterWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Adapter);
			}
#pragma warning restore 0169

			/// <summary>
			/// The ID for "()Landroid/widget/ListAdapter;" is looked up once. The result is an
			/// object reference and not a primitive.
			/// </summary>
			static IntPtr id_getAdapter;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.AdapterWrapper']/method[@name='getAdapter' and count(parameter)=0]"
			[Register ("getAdapter", "()Landroid/widget/ListAdapter;", "GetGetAdapterHandler")]
			public virtual unsafe global::Android.Widget.IListAdapter Adapter {
				get {
					if (id_getAdapter == IntPtr.Zero)
						id_getAdapter = JNIEnv.GetMethodID (class_ref, "getAdapter", "()Landroid/widget/ListAdapter;");
					// CallObjectMethod returns a local reference, and TransferLocalRef lets
					// GetObject take it over, so no reference is left behind.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Widget.IListAdapter> (JNIEnv.CallObjectMethod (Handle, id_getAdapter), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Widget.IListAdapter> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAdapter", "()Landroid/widget/ListAdapter;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getCount;
#pragma warning disable 0169
			static Delegate GetGetCountHandler ()
			{
				if (cb_getCount == null)
					cb_getCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCount);
				return cb_getCount;
			}

			static int n_GetCount (IntPtr jnienv, IntPtr native__this)
			{
				// Java's getCount() on an object with a managed peer reaches the Count getter,
				// which may be overridden.
				return Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.AdapterWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Count;
			}
#pragma warning restore 0169

			/// <summary>
			/// Count overrides the BaseAdapter property and replaces its behavior with the Java
			/// getCount of this class.
			/// </summary>
			static IntPtr id_getCount;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.AdapterWrapper']/method[@name='getCount' and count(parameter)=0]"
			[Register ("getCount", "()I", "GetGetCountHandler")]
			public override unsafe int Count {
				get {
					if (id_getCount == IntPtr.Zero)
						id_getCount = JNIEnv.GetMethodID (class_ref, "getCount", "()I");
					// Virtual for an exact AdapterWrapper. Non-virtual for a managed subclass, so
					// base.Count does not loop back to the override.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getCount);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCount", "()I"));
				}
			}

			static Delegate cb_getItem_I;
#pragma warning disable 0169
			static Delegate GetGetItem_IHandler ()
			{
				if (cb_getItem_I == null)
					cb_getItem_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetItem_I);
				return cb_getItem_I;
			}

			static IntPtr n_GetItem_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// The returned Java.Lang.Object is turned into a new local handle for Java. An
				// object without a Java peer would have to be wrapped first.
				return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.AdapterWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetItem (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// "(I)Ljava/lang/Object;" takes the int position and returns any Java object.
			/// </summary>
			static IntPtr id_getItem_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.AdapterWrapper']/method[@name='getItem' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getItem", "(I)Ljava/lang/Object;", "GetGetItem_IHandler")]
			public override unsafe global::Java.Lang.Object GetItem (int p0)
			{
				if (id_getItem_I == IntPtr.Zero)
					id_getItem_I = JNIEnv.GetMethodID (class_ref, "getItem", "(I)Ljava/lang/Object;");
				var __p = stackalloc JValue [1];
				__p [0] = new JValue (p0);
				// The local reference from Java is transferred to the resulting managed wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getItem_I, __p), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItem", "(I)Ljava/lang/Object;"), __p), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_getItemId_I;
#pragma warning disable 0169
			static Delegate GetGetItemId_IHandler ()
			{
				if (cb_getItemId_I == null)
					cb_getItemId_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long>) n_GetItemId_I);
				return cb_getItemId_I;
			}

			static long n_GetItemId_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// The long id from GetItemId goes straight back to Java.
				return Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.AdapterWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetItemId (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// "(I)J" takes an int position and returns a Java long, which becomes a C# long.
			/// </summary>
			static IntPtr id_getItemId_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.AdapterWrapper']/method[@name='getItemId' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getItemId", "(I)J", "GetGetItemId_IHandler")]
			public override unsafe long GetItemId (int p0)
			{
				if (id_getItemId_I == IntPtr.Zero)
					id_getItemId_I = JNIEnv.GetMethodID (class_ref, "getItemId", "(I)J");
				var __p = stackalloc JValue [1];
				__p [0] = new JValue (p0);
				// Same dispatch split. The position is the only argument.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod (Handle, id_getItemId_I, __p);
				else
					return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItemId", "(I)J"), __p);
			}

			static Delegate cb_getView_ILandroid_view_View_Landroid_view_ViewGroup_;
#pragma warning disable 0169
			static Delegate GetGetView_ILandroid_view_View_Landroid_view_ViewGroup_Handler ()
			{
				if (cb_getView_ILandroid_view_View_Landroid_view_ViewGroup_ == null)
					cb_getView_ILandroid_view_View_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr, IntPtr>) n_GetView_ILandroid_view_View_Landroid_view_ViewGroup_);
				return cb_getView_ILandroid_view_View_Landroid_view_ViewGroup_;
			}

			/// <summary>
			/// Builds managed wrappers for the view and the parent from their handles, all with
			/// DoNotTransfer because Java keeps ownership. It then returns GetView's result as a
			/// new local handle.
			/// </summary>
			static IntPtr n_GetView_ILandroid_view_View_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2)
			{
				Com.Selvanor.Android.Dslv.DragSortListView.AdapterWrapper __this = global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.AdapterWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A zero handle here yields null from GetObject, so an override must accept a null
				// p1.
				global::Android.Views.View p1 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.ViewGroup p2 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p2, JniHandleOwnership.DoNotTransfer);
				// The view that GetView returns, possibly a new one, is handed back to Java as a
				// local reference.
				return JNIEnv.ToLocalJniHandle (__this.GetView (p0, p1, p2));
			}
#pragma warning restore 0169

			/// <summary>
			/// The signature is an int, a View and a ViewGroup in, and a View out.
			/// </summary>
			static IntPtr id_getView_ILandroid_view_View_Landroid_view_ViewGroup_;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.AdapterWrapper']/method[@name='getView' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.view.View'] and parameter[3][@type='android.view.ViewGroup']]"
			[Register ("getView", "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "GetGetView_ILandroid_view_View_Landroid_view_ViewGroup_Handler")]
			public override unsafe global::Android.Views.View GetView (int p0, global::Android.Views.View p1, global::Android.Views.ViewGroup p2)
			{
				if (id_getView_ILandroid_view_View_Landroid_view_ViewGroup_ == IntPtr.Zero)
					id_getView_ILandroid_view_View_Landroid_view_ViewGroup_ = JNIEnv.GetMethodID (class_ref, "getView", "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;");
				// Three slots follow the Java parameter order: position, view, parent.
				var __p = stackalloc JValue [3];
				__p [0] = new JValue (p0);
				__p [1] = new JValue (p1);
				__p [2] = new JValue (p2);
				global::Android.Views.View __ret;
				// Either branch gives the wrapper the returned local reference with
				// TransferLocalRef.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getView_ILandroid_view_View_Landroid_view_ViewGroup_, __p), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getView", "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;"), __p), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

		}

	}
}
