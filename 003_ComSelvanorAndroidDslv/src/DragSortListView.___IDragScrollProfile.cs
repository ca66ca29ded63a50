/*
 * Binds the Java DragScrollProfile interface of DragSortListView, whose single method getSpeed
 * takes a float and a long and returns a float. Managed classes implement IDragScrollProfile.
 * IDragScrollProfileInvoker wraps Java objects that implement it without a managed peer, and it
 * also supplies the n_GetSpeed_FJ callback through which Java reaches a managed implementation.
 * Unlike the listener interfaces, it has no event or implementor class.
 */
using System;
using Android.Runtime;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath interface reference: path="/api/package[@name='']/class[@name='DragSortListView']/interface[@name='DragSortListView.DragScrollProfile']"
		[Register ("com/selvanor/android/dslv/DragSortListView$DragScrollProfile", "", "Com.Selvanor.Android.Dslv.DragSortListView/IDragScrollProfileInvoker")]
		public partial interface IDragScrollProfile : IJavaObject {

			
			/// <summary>
			/// The handler string points Java's getSpeed calls on a managed implementer at
			/// GetGetSpeed_FJHandler in IDragScrollProfileInvoker.
			/// </summary>
			[Register ("getSpeed", "(FJ)F", "GetGetSpeed_FJHandler:Com.Selvanor.Android.Dslv.DragSortListView/IDragScrollProfileInvoker, DragSortListViewLib")]
			float GetSpeed (float p0, long p1);

		}

		[global::Android.Runtime.Register ("com/selvanor/android/dslv/DragSortListView$DragScrollProfile", DoNotGenerateAcw=true)]
		internal class IDragScrollProfileInvoker : global::Java.Lang.Object, IDragScrollProfile
		{

			/// <summary>
			/// Only Validate reads this interface class, to check that an incoming object
			/// implements it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$DragScrollProfile");

			/// <summary>
			/// Holds a global reference to the wrapped object's concrete class. ThresholdClass
			/// returns it, and method lookups use it.
			/// </summary>
			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IDragScrollProfileInvoker); }
			}

			public static IDragScrollProfile GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IDragScrollProfile> (handle, transfer);
			}

			/// <summary>
			/// An object that does not implement DragScrollProfile throws InvalidCastException
			/// naming its actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.selvanor.android.dslv.DragSortListView.DragScrollProfile"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference before the base dispose, and leaves the field
			/// zero.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// Validation runs first. Then the object's class is kept as a global reference and the
			/// temporary local one is dropped.
			/// </summary>
			public IDragScrollProfileInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_getSpeed_FJ;
#pragma warning disable 0169
			static Delegate GetGetSpeed_FJHandler ()
			{
				if (cb_getSpeed_FJ == null)
					cb_getSpeed_FJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, long, float>) n_GetSpeed_FJ);
				return cb_getSpeed_FJ;
			}

			/// <summary>
			/// Java's float and long arrive as C# float and long. The float from GetSpeed is
			/// returned to Java as is.
			/// </summary>
			static float n_GetSpeed_FJ (IntPtr jnienv, IntPtr native__this, float p0, long p1)
			{
				return global::Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.IDragScrollProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetSpeed (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Filled on first use from this instance's class.
			/// </summary>
			IntPtr id_getSpeed_FJ;
			public unsafe float GetSpeed (float p0, long p1)
			{
				if (id_getSpeed_FJ == IntPtr.Zero)
					id_getSpeed_FJ = JNIEnv.GetMethodID (class_ref, "getSpeed", "(FJ)F");
				// "(FJ)F" needs a float slot and a long slot. The JValue block keeps them in that
				// order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				return JNIEnv.CallFloatMethod (Handle, id_getSpeed_FJ, __args);
			}

		}
	}
}
