/*
 * Exposes a Java BaseDataSet instance to C# through JNI. Each member looks up its Java method ID
 * once, caches it in a static field, packs the arguments into a JValue buffer on the stack and
 * calls into the VM. Most members first compare the runtime type with ThresholdType. On a match
 * they make a normal virtual call; otherwise they make a nonvirtual call to the ThresholdClass
 * implementation. Object arguments are turned into local references that are released when the
 * call finishes, and returned objects are wrapped so that the wrapper takes over the local
 * reference.
 */
using System;
using Android.Runtime;
using Com.Github.Mikephil.Charting.Data;
using Java.Lang;

namespace Com.Github.Mikephil.Charting.Data
{
	/// <summary>
	/// Binds this type to the Java class name; DoNotGenerateAcw=true stops a Java callable wrapper
	/// from being generated, so the type only wraps instances that already exist in Java.
	/// </summary>
	[global::Android.Runtime.Register ("com/github/mikephil/charting/data/BaseDataSet", DoNotGenerateAcw=true)]
	internal class BaseDataSetInvoker : BaseDataSet
	{
		/// <summary>
		/// These method-ID caches are static and shared by every instance; each stays IntPtr.Zero
		/// until the first call of its member fills it, and later calls reuse the value.
		/// </summary>
		static IntPtr id_addEntry_Lcom_github_mikephil_charting_data_Entry_;
		static IntPtr id_addEntryOrdered_Lcom_github_mikephil_charting_data_Entry_;
		static IntPtr id_getEntryIndex_Lcom_github_mikephil_charting_data_Entry_;
		static IntPtr id_getEntryForXIndex_ILcom_github_mikephil_charting_data_DataSet_Rounding_;
		static IntPtr id_getEntryForXIndex_I;
		static IntPtr id_removeEntry_Lcom_github_mikephil_charting_data_Entry_;
		static IntPtr id_getEntryForIndex_I;
		static IntPtr id_getEntryCount;
		static IntPtr id_getYMax;
		static IntPtr id_getYMin;
		static IntPtr id_calcMinMax_II;
		static IntPtr id_clear;
		static IntPtr id_getEntryIndex_ILcom_github_mikephil_charting_data_DataSet_Rounding_;
		static IntPtr id_getYValForXIndex_I;

		/// <summary>
		/// The base class receives the raw Java handle and the ownership mode, which decides
		/// whether this wrapper must release that reference.
		/// </summary>
		public BaseDataSetInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// The GetType() comparisons below test against this value, so a type derived from this
		/// invoker takes the nonvirtual path instead.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BaseDataSetInvoker); }
		}

		[Register ("addEntry", "(Lcom/github/mikephil/charting/data/Entry;)Z", "GetAddEntry_Lcom_github_mikephil_charting_data_Entry_Handler")]
		public override unsafe bool AddEntry (Java.Lang.Object p0)
		{
			// IDs are resolved against BaseDataSet.class_ref rather than the object's own class,
			// so the same ID serves every subclass instance on the virtual path.
			if (id_addEntry_Lcom_github_mikephil_charting_data_Entry_ == IntPtr.Zero)
				id_addEntry_Lcom_github_mikephil_charting_data_Entry_ = JNIEnv.GetMethodID (BaseDataSet.class_ref, "addEntry", "(Lcom/github/mikephil/charting/data/Entry;)Z");
			// The managed argument becomes a JNI local reference that this method owns and must
			// delete.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				// The argument buffer lives only for this call; JNI reads it synchronously, so
				// stack memory is enough.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// For the invoker itself, a virtual call lets Java choose the override. For a
				// managed subclass, a virtual call could dispatch back into that subclass's
				// managed override, so the nonvirtual call runs the ThresholdClass implementation
				// instead.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_addEntry_Lcom_github_mikephil_charting_data_Entry_, __args);
				// On this path the method ID is looked up on ThresholdClass each time rather than
				// cached.
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addEntry", "(Lcom/github/mikephil/charting/data/Entry;)Z"), __args);
			} finally {
				// The finally block releases the local reference even if the Java call throws, so
				// repeated calls do not build up references in the local frame.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("addEntryOrdered", "(Lcom/github/mikephil/charting/data/Entry;)V", "GetAddEntryOrdered_Lcom_github_mikephil_charting_data_Entry_Handler")]
		public override unsafe void AddEntryOrdered (Java.Lang.Object p0)
		{
			if (id_addEntryOrdered_Lcom_github_mikephil_charting_data_Entry_ == IntPtr.Zero)
				id_addEntryOrdered_Lcom_github_mikephil_charting_data_Entry_ = JNIEnv.GetMethodID (BaseDataSet.class_ref, "addEntryOrdered", "(Lcom/github/mikephil/charting/data/Entry;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_addEntryOrdered_Lcom_github_mikephil_charting_data_Entry_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addEntryOrdered", "(Lcom/github/mikephil/charting/data/Entry;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("getEntryIndex", "(Lcom/github/mikephil/charting/data/Entry;)I", "GetGetEntryIndex_Lcom_github_mikephil_charting_data_Entry_Handler")]
		public override unsafe int GetEntryIndex (Java.Lang.Object p0)
		{
			if (id_getEntryIndex_Lcom_github_mikephil_charting_data_Entry_ == IntPtr.Zero)
				id_getEntryIndex_Lcom_github_mikephil_charting_data_Entry_ = JNIEnv.GetMethodID (BaseDataSet.class_ref, "getEntryIndex", "(Lcom/github/mikephil/charting/data/Entry;)I");
			JValue* __args = stackalloc JValue [1];
			// Here the wrapper goes straight into the JValue, so there is no local reference to
			// delete afterwards.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_getEntryIndex_Lcom_github_mikephil_charting_data_Entry_, __args);
			return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntryIndex", "(Lcom/github/mikephil/charting/data/Entry;)I"), __args);
		}

		[Register ("getEntryIndex", "(ILcom/github/mikephil/charting/data/DataSet$Rounding;)I", "GetGetEntryIndex_ILcom_github_mikephil_charting_data_DataSet_Rounding_Handler")]
		public override unsafe int GetEntryIndex (int p0, global::Com.Github.Mikephil.Charting.Data.DataSet.Rounding p1)
		{
			if (id_getEntryIndex_ILcom_github_mikephil_charting_data_DataSet_Rounding_ == IntPtr.Zero)
				id_getEntryIndex_ILcom_github_mikephil_charting_data_DataSet_Rounding_ = JNIEnv.GetMethodID (BaseDataSet.class_ref, "getEntryIndex", "(ILcom/github/mikephil/charting/data/DataSet$Rounding;)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// This overload has no type check and always dispatches virtually through the cached
			// ID.
			return JNIEnv.CallIntMethod (Handle, id_getEntryIndex_ILcom_github_mikephil_charting_data_DataSet_Rounding_, __args);
		}

		public override int EntryCount {
			[Register ("getEntryCount", "()I", "GetGetEntryCountHandler")]
			get {
				if (id_getEntryCount == IntPtr.Zero)
					id_getEntryCount = JNIEnv.GetMethodID (BaseDataSet.class_ref, "getEntryCount", "()I");
				// The property getter takes no arguments, so the call needs no JValue buffer.
				return JNIEnv.CallIntMethod (Handle, id_getEntryCount);
			}
		}

		[Register ("getEntryForXIndex", "(ILcom/github/mikephil/charting/data/DataSet$Rounding;)Lcom/github/mikephil/charting/data/Entry;", "GetGetEntryForXIndex_ILcom_github_mikephil_charting_data_DataSet_Rounding_Handler")]
		public override unsafe global::Java.Lang.Object GetEntryForXIndex (int p0, DataSet.Rounding p1)
		{
			if (id_getEntryForXIndex_ILcom_github_mikephil_charting_data_DataSet_Rounding_ == IntPtr.Zero)
				id_getEntryForXIndex_ILcom_github_mikephil_charting_data_DataSet_Rounding_ = JNIEnv.GetMethodID (BaseDataSet.class_ref, "getEntryForXIndex", "(ILcom/github/mikephil/charting/data/DataSet$Rounding;)Lcom/github/mikephil/charting/data/Entry;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			IntPtr __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallObjectMethod (Handle, id_getEntryForXIndex_ILcom_github_mikephil_charting_data_DataSet_Rounding_, __args);
			else
				__ret = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntryForXIndex", "(ILcom/github/mikephil/charting/data/DataSet$Rounding;)Lcom/github/mikephil/charting/data/Entry;"), __args);
			// TransferLocalRef hands the returned local reference to the wrapper, which releases
			// it; no DeleteLocalRef is needed here.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("getEntryForXIndex", "(I)Lcom/github/mikephil/charting/data/Entry;", "GetGetEntryForXIndex_IHandler")]
		public override unsafe global::Java.Lang.Object GetEntryForXIndex (int p0)
		{
			if (id_getEntryForXIndex_I == IntPtr.Zero)
				id_getEntryForXIndex_I = JNIEnv.GetMethodID (BaseDataSet.class_ref, "getEntryForXIndex", "(I)Lcom/github/mikephil/charting/data/Entry;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			IntPtr __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallObjectMethod (Handle, id_getEntryForXIndex_I, __args);
			else
				__ret = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntryForXIndex", "(I)Lcom/github/mikephil/charting/data/Entry;"), __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		public override float YMax {
			[Register ("getYMax", "()F", "GetGetYMaxHandler")]
			get {
				if (id_getYMax == IntPtr.Zero)
					id_getYMax = JNIEnv.GetMethodID (BaseDataSet.class_ref, "getYMax", "()F");
				// The float comes back directly from the VM as a primitive, so nothing needs
				// wrapping or releasing.
				return JNIEnv.CallFloatMethod (Handle, id_getYMax);
			}
		}

		public override float YMin {
			[Register ("getYMin", "()F", "GetGetYMinHandler")]
			get {
				if (id_getYMin == IntPtr.Zero)
					id_getYMin = JNIEnv.GetMethodID (BaseDataSet.class_ref, "getYMin", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_getYMin);
			}
		}

		[Register ("removeEntry", "(Lcom/github/mikephil/charting/data/Entry;)Z", "GetRemoveEntry_Lcom_github_mikephil_charting_data_Entry_Handler")]
		public override unsafe bool RemoveEntry (Java.Lang.Object p0)
		{
			if (id_removeEntry_Lcom_github_mikephil_charting_data_Entry_ == IntPtr.Zero)
				id_removeEntry_Lcom_github_mikephil_charting_data_Entry_ = JNIEnv.GetMethodID (BaseDataSet.class_ref, "removeEntry", "(Lcom/github/mikephil/charting/data/Entry;)Z");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_removeEntry_Lcom_github_mikephil_charting_data_Entry_, __args);
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeEntry", "(Lcom/github/mikephil/charting/data/Entry;)Z"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("calcMinMax", "(II)V", "GetCalcMinMax_IIHandler")]
		public override unsafe void CalcMinMax (int p0, int p1)
		{
			if (id_calcMinMax_II == IntPtr.Zero)
				id_calcMinMax_II = JNIEnv.GetMethodID (BaseDataSet.class_ref, "calcMinMax", "(II)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The two ints go to Java in order p0 then p1, filling the two parameter slots of the
			// (II)V signature.
			JNIEnv.CallVoidMethod (Handle, id_calcMinMax_II, __args);
		}

		[Register ("clear", "()V", "GetClearHandler")]
		public override void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (BaseDataSet.class_ref, "clear", "()V");
			// This call has no arguments and no return value, so no buffer or reference handling
			// is needed.
			JNIEnv.CallVoidMethod (Handle, id_clear);
		}

		[Register ("getEntryForIndex", "(I)Lcom/github/mikephil/charting/data/Entry;", "GetGetEntryForIndex_IHandler")]
		public override unsafe global::Java.Lang.Object GetEntryForIndex (int p0)
		{
			if (id_getEntryForIndex_I == IntPtr.Zero)
				id_getEntryForIndex_I = JNIEnv.GetMethodID (BaseDataSet.class_ref, "getEntryForIndex", "(I)Lcom/github/mikephil/charting/data/Entry;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			IntPtr __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallObjectMethod (Handle, id_getEntryForIndex_I, __args);
			else
				__ret = JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntryForIndex", "(I)Lcom/github/mikephil/charting/data/Entry;"), __args);
			// As with the other object-returning members, the wrapper takes over the returned
			// local reference.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__ret, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("getYValForXIndex", "(I)F", "GetGetYValForXIndex_IHandler")]
		public override unsafe float GetYValForXIndex (int p0)
		{
			if (id_getYValForXIndex_I == IntPtr.Zero)
				id_getYValForXIndex_I = JNIEnv.GetMethodID (BaseDataSet.class_ref, "getYValForXIndex", "(I)F");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Like CalcMinMax, this call skips the ThresholdType check and always dispatches
			// virtually.
			return JNIEnv.CallFloatMethod (Handle, id_getYValForXIndex_I, __args);
		}
	}
}
