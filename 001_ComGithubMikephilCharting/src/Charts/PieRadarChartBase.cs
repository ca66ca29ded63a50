/*
 * Wraps a Java chart object whose class is abstract on the Java side, so that managed code has a
 * concrete type to create around a raw JNI handle. Each member follows the same path: on first use
 * it looks up the Java method ID by name and JNI signature in class_ref and caches it in a static
 * field. It then calls that method on Handle through JNIEnv, packing any arguments into a
 * stack-allocated JValue array. The cached IDs are shared by every instance of the class.
 */
using System;
using Android.Runtime;

namespace Com.Github.Mikephil.Charting.Charts
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='PieRadarChartBase']"
	[global::Android.Runtime.Register ("com/github/mikephil/charting/charts/PieRadarChartBase", DoNotGenerateAcw=true)]
	internal class PieRadarChartBaseInvoker : global::Com.Github.Mikephil.Charting.Charts.PieRadarChartBase {

		/// <summary>
		/// Passes the raw handle and its ownership mode to the base, which decides whether the
		/// wrapper owns the JNI reference.
		/// </summary>
		public PieRadarChartBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Returns this invoker's own type, which the base binding compares against the runtime
		/// type when choosing how to dispatch calls.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (PieRadarChartBaseInvoker); }
		}

		static IntPtr id_getRadius;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='PieRadarChartBase']/method[@name='getRadius' and count(parameter)=0]"
		public override unsafe float Radius {
			[Register ("getRadius", "()F", "GetGetRadiusHandler")]
			get {
				// A zero ID means the lookup has not run yet, so each ID is resolved at most once
				// per process in the normal case. The "()F" signature means no arguments and a
				// float result.
				if (id_getRadius == IntPtr.Zero)
					id_getRadius = JNIEnv.GetMethodID (class_ref, "getRadius", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_getRadius);
			}
		}

		static IntPtr id_getRequiredBaseOffset;
		protected override unsafe float RequiredBaseOffset {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='PieRadarChartBase']/method[@name='getRequiredBaseOffset' and count(parameter)=0]"
			[Register ("getRequiredBaseOffset", "()F", "GetGetRequiredBaseOffsetHandler")]
			get {
				// Uses the same lazy lookup as Radius, so the Java method is found only when this
				// getter is first read.
				if (id_getRequiredBaseOffset == IntPtr.Zero)
					id_getRequiredBaseOffset = JNIEnv.GetMethodID (class_ref, "getRequiredBaseOffset", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_getRequiredBaseOffset);
			}
		}

		static IntPtr id_getRequiredLegendOffset;
		protected override unsafe float RequiredLegendOffset {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='PieRadarChartBase']/method[@name='getRequiredLegendOffset' and count(parameter)=0]"
			[Register ("getRequiredLegendOffset", "()F", "GetGetRequiredLegendOffsetHandler")]
			get {
				if (id_getRequiredLegendOffset == IntPtr.Zero)
					id_getRequiredLegendOffset = JNIEnv.GetMethodID (class_ref, "getRequiredLegendOffset", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_getRequiredLegendOffset);
			}
		}

		static IntPtr id_getIndexForAngle_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='PieRadarChartBase']/method[@name='getIndexForAngle' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("getIndexForAngle", "(F)I", "GetGetIndexForAngle_FHandler")]
		public override unsafe int GetIndexForAngle (float p0)
		{
			// The "(F)I" signature matches one float parameter and an int result.
			if (id_getIndexForAngle_F == IntPtr.Zero)
				id_getIndexForAngle_F = JNIEnv.GetMethodID (class_ref, "getIndexForAngle", "(F)I");
			// The argument array lives only for this call, so it is allocated on the stack rather
			// than the managed heap.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallIntMethod  (Handle, id_getIndexForAngle_F, __args);
		}

		static IntPtr id_getMarkerPosition_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_highlight_Highlight_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='PieRadarChartBase']/method[@name='getMarkerPosition' and count(parameter)=2 and parameter[1][@type='com.github.mikephil.charting.data.Entry'] and parameter[2][@type='com.github.mikephil.charting.highlight.Highlight']]"
		[Register ("getMarkerPosition", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/highlight/Highlight;)[F", "GetGetMarkerPosition_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_highlight_Highlight_Handler")]
		protected override unsafe float[] GetMarkerPosition (global::Com.Github.Mikephil.Charting.Data.Entry p0, global::Com.Github.Mikephil.Charting.Highlight.Highlight p1)
		{
			if (id_getMarkerPosition_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_highlight_Highlight_ == IntPtr.Zero)
				id_getMarkerPosition_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_highlight_Highlight_ = JNIEnv.GetMethodID (class_ref, "getMarkerPosition", "(Lcom/github/mikephil/charting/data/Entry;Lcom/github/mikephil/charting/highlight/Highlight;)[F");
			// The two JValues are built from the wrapped Java objects in the same order as the
			// "Entry, Highlight" signature, so swapping them would not match the Java method.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// CallObjectMethod returns a local reference to a Java float array. GetArray turns it
			// into a managed float[], and TransferLocalRef hands it ownership of that reference so
			// it is released.
			return (float[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getMarkerPosition_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_highlight_Highlight_, __args), JniHandleOwnership.TransferLocalRef, typeof (float));
			
		}

	}

}
