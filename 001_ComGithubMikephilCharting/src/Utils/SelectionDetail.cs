/*
 * Exposes a Java selection-detail object to .NET as three read/write properties, a float value, an
 * int data-set index and a data set, each mapped straight onto the Java field of the same name
 * through JNI. Every property accessor looks up its Java field ID on first use and caches it in a
 * static, so later reads and writes go directly to the Java object behind Handle. The public
 * constructor builds the Java-side instance from the same three values, while the protected one
 * wraps a Java reference that already exists.
 */
using System;
using Android.Runtime;

namespace Com.Github.Mikephil.Charting.Utils {
	[Register ("com/github/mikephil/charting/utils/SelectionDetail", DoNotGenerateAcw=true)]
	public class SelectionDetail : global::Java.Lang.Object {
		/// <summary>
		/// Field IDs stay zero until the first get or set of the matching property, and all
		/// instances share them once looked up.
		/// </summary>
		static IntPtr dataSet_jfieldId;
		static IntPtr dataSetIndex_jfieldId;
		static IntPtr val_jfieldId;

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The class reference is cached in java_class_handle, which is passed by ref so
				// the lookup fills it once.
				return JNIEnv.FindClass ("com/github/mikephil/charting/utils/SelectionDetail", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SelectionDetail); }
		}

		[Register ("dataSet")]
		public global::Com.Github.Mikephil.Charting.Interfaces.Datasets.IDataSet DataSet {
			get {
				if (dataSet_jfieldId == IntPtr.Zero)
					dataSet_jfieldId = JNIEnv.GetFieldID (class_ref, "dataSet", "Lcom/github/mikephil/charting/interfaces/datasets/IDataSet;");
				// The JNI call returns a local reference, and TransferLocalRef hands it to the
				// wrapper so it is released there and not leaked.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Mikephil.Charting.Interfaces.Datasets.IDataSet> (JNIEnv.GetObjectField (Handle, dataSet_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (dataSet_jfieldId == IntPtr.Zero)
					dataSet_jfieldId = JNIEnv.GetFieldID (class_ref, "dataSet", "Lcom/github/mikephil/charting/interfaces/datasets/IDataSet;");
			// The managed value becomes a temporary local handle, deleted in finally after
			// SetField, even if the store throws.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, dataSet_jfieldId, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		[Register ("dataSetIndex")]
		public int DataSetIndex {
			get {
				if (dataSetIndex_jfieldId == IntPtr.Zero)
					dataSetIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "dataSetIndex", "I");
				// The signature "I" reads the Java field as an int, and "F" below reads it as a
				// float.
				return JNIEnv.GetIntField (Handle, dataSetIndex_jfieldId);
			}
			set {
				if (dataSetIndex_jfieldId == IntPtr.Zero)
					dataSetIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "dataSetIndex", "I");
				JNIEnv.SetField (Handle, dataSetIndex_jfieldId, value);
			}
		}

		[Register ("val")]
		public float Val {
			get {
				if (val_jfieldId == IntPtr.Zero)
					val_jfieldId = JNIEnv.GetFieldID (class_ref, "val", "F");
				return JNIEnv.GetFloatField (Handle, val_jfieldId);
			}
			set {
				if (val_jfieldId == IntPtr.Zero)
					val_jfieldId = JNIEnv.GetFieldID (class_ref, "val", "F");
				JNIEnv.SetField (Handle, val_jfieldId, value);
			}
		}

		protected SelectionDetail (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_FILcom_github_mikephil_charting_interfaces_datasets_IDataSet_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.github.mikephil.charting.utils']/class[@name='SelectionDetail']/constructor[@name='SelectionDetail' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='int'] and parameter[3][@type='com.github.mikephil.charting.interfaces.datasets.IDataSet']]"
		[Register (".ctor", "(FILcom/github/mikephil/charting/interfaces/datasets/IDataSet;)V", "")]
		public unsafe SelectionDetail (float p0, int p1, global::Com.Github.Mikephil.Charting.Interfaces.Datasets.IDataSet p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java instance is already bound, so no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// The arguments go in the order float, int, IDataSet to match the constructor
			// signature string.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// A managed subclass is created from its own runtime type, looking up the constructor
			// by signature rather than using the cached method ID.
			if (GetType () != typeof (SelectionDetail)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(FILcom/github/mikephil/charting/interfaces/datasets/IDataSet;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(FILcom/github/mikephil/charting/interfaces/datasets/IDataSet;)V", __args);
				return;
			}

			// The constructor method ID is looked up once and reused by later direct
			// constructions.
			if (id_ctor_FILcom_github_mikephil_charting_interfaces_datasets_IDataSet_ == IntPtr.Zero)
				id_ctor_FILcom_github_mikephil_charting_interfaces_datasets_IDataSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(FILcom/github/mikephil/charting/interfaces/datasets/IDataSet;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_FILcom_github_mikephil_charting_interfaces_datasets_IDataSet_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_FILcom_github_mikephil_charting_interfaces_datasets_IDataSet_, __args);
		}

	}
}
