/*
 * Makes a Java list adapter class, registered as
 * com/selvanor/android/dslv/ResourceDragSortCursorAdapter, usable from managed code through JNI.
 * Each constructor packs its arguments and then either has the runtime build a Java object of a
 * managed subclass's own Java type or calls the bound Java constructor directly, and keeps the
 * resulting handle. Instance methods look up and cache a JNI method ID, then call Java virtually
 * when the object is exactly ThresholdType, or nonvirtually on ThresholdClass when a managed
 * subclass may override the method. The static n_ methods and their Get...Handler factories run
 * the other way, turning calls from Java into managed virtual calls. The invoker class wraps Java
 * instances with no managed subclass and implements BindView by calling Java.
 */
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using System;
using Object = Java.Lang.Object;

namespace Com.Selvanor.Android.Dslv
{
    [Register ("com/selvanor/android/dslv/ResourceDragSortCursorAdapter", DoNotGenerateAcw=true)]
    public abstract class ResourceDragSortCursorAdapter : DragSortCursorAdapter {
        /// <summary>
        /// Filled on first use by FindClass through the ref parameter and reused after that; `new`
        /// hides the base adapter's field so this type resolves its own Java class.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/selvanor/android/dslv/ResourceDragSortCursorAdapter", ref java_class_handle);
            }
        }

        /// <summary>
        /// Target class for nonvirtual calls when a managed subclass is involved; here it is this
        /// type's own Java class, also for the invoker.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Each method compares this with GetType(): equal means there is no managed subclass, so a
        /// plain virtual JNI call is used.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (ResourceDragSortCursorAdapter); }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer says whether the wrapper takes over the given
        /// JNI reference or leaves it with the caller.
        /// </summary>
        protected ResourceDragSortCursorAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Landroid_content_Context_ILandroid_database_Cursor_I;
        [Register (".ctor", "(Landroid/content/Context;ILandroid/database/Cursor;I)V", "")]
        public unsafe ResourceDragSortCursorAdapter (global::Android.Content.Context p0, int p1, global::Android.Database.ICursor p2, int p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java peer is already attached, nothing more is created and the arguments are
            // ignored.
            if (Handle != IntPtr.Zero)
                return;

            // Arguments go in Java parameter order; the buffer lives on the stack only for this
            // call, which is why the constructor is unsafe.
            JValue* __args = stackalloc JValue [4];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            // For a managed subclass the runtime finds the subclass's own Java type and creates
            // that, using the signature string, so Java-side overrides lead back into managed
            // code.
            if (GetType () != typeof (ResourceDragSortCursorAdapter)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;ILandroid/database/Cursor;I)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                // Completes the construction StartCreateInstance began on the handle just stored;
                // the second call needs that handle set first.
                JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;ILandroid/database/Cursor;I)V", __args);
                return;
            }

            // A zero ID means not yet resolved; it is fetched once against class_ref and kept in
            // the static field for later instances.
            if (id_ctor_Landroid_content_Context_ILandroid_database_Cursor_I == IntPtr.Zero)
                id_ctor_Landroid_content_Context_ILandroid_database_Cursor_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;ILandroid/database/Cursor;I)V");
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_ILandroid_database_Cursor_I, __args),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_ILandroid_database_Cursor_I, __args);
        }

        /// <summary>
        /// Same steps as the constructor above; only the last argument differs, a Java boolean (Z
        /// in the signature) instead of an int (I).
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_ILandroid_database_Cursor_Z;
        [Register (".ctor", "(Landroid/content/Context;ILandroid/database/Cursor;Z)V", "")]
        public unsafe ResourceDragSortCursorAdapter (global::Android.Content.Context p0, int p1, global::Android.Database.ICursor p2, bool p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            JValue* __args = stackalloc JValue [4];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            if (GetType () != typeof (ResourceDragSortCursorAdapter)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;ILandroid/database/Cursor;Z)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;ILandroid/database/Cursor;Z)V", __args);
                return;
            }

            if (id_ctor_Landroid_content_Context_ILandroid_database_Cursor_Z == IntPtr.Zero)
                id_ctor_Landroid_content_Context_ILandroid_database_Cursor_Z = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;ILandroid/database/Cursor;Z)V");
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_ILandroid_database_Cursor_Z, __args),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_ILandroid_database_Cursor_Z, __args);
        }

        /// <summary>
        /// Three-argument form; the same steps, with the signature ending after the cursor.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_ILandroid_database_Cursor_;
        [Register (".ctor", "(Landroid/content/Context;ILandroid/database/Cursor;)V", "")]
        public unsafe ResourceDragSortCursorAdapter (global::Android.Content.Context p0, int p1, global::Android.Database.ICursor p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // The buffer holds three values to match the three parameters in the signature string.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            if (GetType () != typeof (ResourceDragSortCursorAdapter)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;ILandroid/database/Cursor;)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;ILandroid/database/Cursor;)V", __args);
                return;
            }

            if (id_ctor_Landroid_content_Context_ILandroid_database_Cursor_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_ILandroid_database_Cursor_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;ILandroid/database/Cursor;)V");
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_ILandroid_database_Cursor_, __args),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_ILandroid_database_Cursor_, __args);
        }

        /// <summary>
        /// Delegate that Java calls for newView; built once by the handler below and then reused.
        /// </summary>
        static Delegate cb_newView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on NewView, so the runtime can find it by that name when
        /// Java must call a managed override.
        /// </summary>
        static Delegate GetNewView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_Handler ()
        {
            if (cb_newView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_ == null)
                cb_newView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_NewView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_);
            return cb_newView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_;
        }

        /// <summary>
        /// Called from Java: each raw handle is wrapped without taking ownership, the managed
        /// NewView override runs, and the result goes back as a local reference for Java to use.
        /// </summary>
        static IntPtr n_NewView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            ResourceDragSortCursorAdapter __this = Object.GetObject<ResourceDragSortCursorAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Android.Database.ICursor p1 = Object.GetObject<global::Android.Database.ICursor> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.ViewGroup p2 = Object.GetObject<global::Android.Views.ViewGroup> (native_p2, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.NewView (p0, p1, p2));
        }
#pragma warning restore 0169

        static IntPtr id_newView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_;
        [Register ("newView", "(Landroid/content/Context;Landroid/database/Cursor;Landroid/view/ViewGroup;)Landroid/view/View;", "GetNewView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_Handler")]
        public override unsafe global::Android.Views.View NewView (global::Android.Content.Context p0, global::Android.Database.ICursor p1, global::Android.Views.ViewGroup p2)
        {
            // Resolved against this type's Java class on the first call and cached for later ones.
            if (id_newView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_ == IntPtr.Zero)
                id_newView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_ = JNIEnv.GetMethodID (class_ref, "newView", "(Landroid/content/Context;Landroid/database/Cursor;Landroid/view/ViewGroup;)Landroid/view/View;");
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            global::Android.Views.View __ret;
            // Example: an invoker instance has GetType() equal to its ThresholdType, so the
            // virtual Java method runs; a managed subclass takes the nonvirtual branch, which runs
            // this class's Java newView and not the subclass's Java override, and that branch
            // looks the method ID up on every call.
            if (GetType () == ThresholdType)
              __ret = Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod  (Handle, id_newView_Landroid_content_Context_Landroid_database_Cursor_Landroid_view_ViewGroup_, __args), JniHandleOwnership.TransferLocalRef);
            else
              __ret = Object.GetObject<global::Android.Views.View> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "newView", "(Landroid/content/Context;Landroid/database/Cursor;Landroid/view/ViewGroup;)Landroid/view/View;"), __args), JniHandleOwnership.TransferLocalRef);
            // The returned local reference was handed to the wrapper through TransferLocalRef, so
            // the wrapper owns it.
            return __ret;
        }

        /// <summary>
        /// Delegate that Java calls for setDropDownViewResource; created on first request and kept.
        /// </summary>
        static Delegate cb_setDropDownViewResource_I;
#pragma warning disable 0169
        /// <summary>
        /// Found by the name given in the Register attribute on SetDropDownViewResource.
        /// </summary>
        static Delegate GetSetDropDownViewResource_IHandler ()
        {
            if (cb_setDropDownViewResource_I == null)
                cb_setDropDownViewResource_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDropDownViewResource_I);
            return cb_setDropDownViewResource_I;
        }

        /// <summary>
        /// Wraps the Java object without taking ownership and runs the managed override; the int
        /// argument needs no conversion.
        /// </summary>
        static void n_SetDropDownViewResource_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            ResourceDragSortCursorAdapter __this = Object.GetObject<ResourceDragSortCursorAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetDropDownViewResource (p0);
        }
#pragma warning restore 0169

        static IntPtr id_setDropDownViewResource_I;
        [Register ("setDropDownViewResource", "(I)V", "GetSetDropDownViewResource_IHandler")]
        public virtual unsafe void SetDropDownViewResource (int p0)
        {
            // Cached on first call against class_ref.
            if (id_setDropDownViewResource_I == IntPtr.Zero)
                id_setDropDownViewResource_I = JNIEnv.GetMethodID (class_ref, "setDropDownViewResource", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Same dispatch rule as NewView: virtual when the type is exactly ThresholdType,
            // otherwise nonvirtual on ThresholdClass.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_setDropDownViewResource_I, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDropDownViewResource", "(I)V"), __args);
        }

        /// <summary>
        /// Delegate that Java calls for setViewResource; built once and reused.
        /// </summary>
        static Delegate cb_setViewResource_I;
#pragma warning disable 0169
        /// <summary>
        /// Found by the name given in the Register attribute on SetViewResource.
        /// </summary>
        static Delegate GetSetViewResource_IHandler ()
        {
            if (cb_setViewResource_I == null)
                cb_setViewResource_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetViewResource_I);
            return cb_setViewResource_I;
        }

        /// <summary>
        /// Runs the managed SetViewResource override for the Java object, passing the int through
        /// unchanged.
        /// </summary>
        static void n_SetViewResource_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            ResourceDragSortCursorAdapter __this = Object.GetObject<ResourceDragSortCursorAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetViewResource (p0);
        }
#pragma warning restore 0169

        static IntPtr id_setViewResource_I;
        [Register ("setViewResource", "(I)V", "GetSetViewResource_IHandler")]
        public virtual unsafe void SetViewResource (int p0)
        {
            // Looked up once against class_ref and cached.
            if (id_setViewResource_I == IntPtr.Zero)
                id_setViewResource_I = JNIEnv.GetMethodID (class_ref, "setViewResource", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Virtual call only when no managed subclass is involved; otherwise the nonvirtual
            // call runs the Java implementation of this class.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_setViewResource_I, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setViewResource", "(I)V"), __args);
        }
    }

    /// <summary>
    /// Concrete type used to wrap Java instances of the abstract class that have no managed
    /// subclass; it carries the base's Java name, and DoNotGenerateAcw means no Java type of its
    /// own is made for it.
    /// </summary>
    [Register ("com/selvanor/android/dslv/ResourceDragSortCursorAdapter", DoNotGenerateAcw=true)]
    internal class ResourceDragSortCursorAdapterInvoker : ResourceDragSortCursorAdapter {

        /// <summary>
        /// Only wraps an existing handle; there is no constructor here that creates a Java object.
        /// </summary>
        public ResourceDragSortCursorAdapterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

        /// <summary>
        /// Returning its own type makes GetType() equal ThresholdType in the inherited methods, so
        /// they use virtual calls and reach the Java implementation of whatever class the wrapped
        /// object really is.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (ResourceDragSortCursorAdapterInvoker); }
        }

        static IntPtr id_bindView_Landroid_view_View_Landroid_content_Context_Landroid_database_Cursor_;
        [Register ("bindView", "(Landroid/view/View;Landroid/content/Context;Landroid/database/Cursor;)V", "GetBindView_Landroid_view_View_Landroid_content_Context_Landroid_database_Cursor_Handler")]
        public override unsafe void BindView (global::Android.Views.View view, global::Android.Content.Context context, global::Android.Database.ICursor cursor)
        {
            // The ID is resolved against the base's Java class and cached on first use.
            if (id_bindView_Landroid_view_View_Landroid_content_Context_Landroid_database_Cursor_ == IntPtr.Zero)
                id_bindView_Landroid_view_View_Landroid_content_Context_Landroid_database_Cursor_ = JNIEnv.GetMethodID (ResourceDragSortCursorAdapter.class_ref, "bindView", "(Landroid/view/View;Landroid/content/Context;Landroid/database/Cursor;)V");
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (view);
            __args [1] = new JValue (context);
            __args [2] = new JValue (cursor);
            // Only a virtual call is made here, so the wrapped object's own Java bindView handles
            // the binding.
            JNIEnv.CallVoidMethod  (Handle, id_bindView_Landroid_view_View_Landroid_content_Context_Landroid_database_Cursor_, __args);
        }

    }
}
