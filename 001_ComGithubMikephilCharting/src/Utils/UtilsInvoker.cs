/*
 * Wraps a Java object handle as a concrete managed instance of the bound Utils class, handing the
 * handle and its ownership to the base.
 */
#pragma warning disable 1591

namespace Com.Github.Mikephil.Charting.Utils {
	[global::Android.Runtime.Register ("com/github/mikephil/charting/utils/Utils", DoNotGenerateAcw=true)]
	internal class UtilsInvoker : global::Com.Github.Mikephil.Charting.Utils.Utils {
		public UtilsInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Returns this class itself, so the binding runtime uses it as the threshold type when
		/// dispatching Java calls.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (UtilsInvoker); }
		}
	}
}
