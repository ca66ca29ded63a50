/*
 * Binds a Java charting base class to C# through JNI: the abstract partial class stands for that
 * Java type, derives from the bound Chart wrapper and implements the
 * bar/line/scatter/candle/bubble data-provider interface. Static IntPtr slots store JNI field and
 * method IDs, and static Delegate slots store callbacks, all named after the Java member and its
 * parameter descriptor. Each protected property reads or writes one Java instance field of the
 * object behind Handle. On first use it resolves the field ID through class_ref and caches it in
 * its static slot, and later calls from any instance reuse it. Object-typed properties convert
 * between JNI references and managed wrappers and release any temporary local reference they
 * create, while the primitive properties pass values straight through.
 */
using System;
using Android.Runtime;

namespace Com.Github.Mikephil.Charting.Charts
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']"
	[global::Android.Runtime.Register ("com/github/mikephil/charting/charts/BarLineChartBase", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.github.mikephil.charting.data.BarLineScatterCandleBubbleData<? extends com.github.mikephil.charting.interfaces.datasets.IBarLineScatterCandleBubbleDataSet<? extends com.github.mikephil.charting.data.Entry>>"})]
	public abstract partial class BarLineChartBase : global::Com.Github.Mikephil.Charting.Charts.Chart, global::Com.Github.Mikephil.Charting.Interfaces.Dataprovider.IBarLineScatterCandleBubbleDataProvider {

		// A static IntPtr starts as IntPtr.Zero, and every accessor in this class treats zero in
		// its *_jfieldId slot as "not looked up yet", so a nonzero value must only ever be a valid
		// field ID of this Java class.
		static IntPtr mPinchZoomEnabled_jfieldId;
		static IntPtr mRightAxisTransformer_jfieldId;
		static IntPtr mXAxisRenderer_jfieldId;
		// Internal rather than private, so other types in the same assembly can read or assign it;
		// it is shared by every instance and starts at IntPtr.Zero.
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
		// Each Java method gets an id_ slot for its JNI method ID and a cb_ slot for a Delegate,
		// and a Java getter/setter pair gets one of each per method. Suffixes follow JNI
		// descriptor letters: _Z boolean, _I int, _F float, _J long, and L..._ an object type.
		static Delegate cb_isAutoScaleMinMaxEnabled;
		static Delegate cb_setAutoScaleMinMaxEnabled_Z;
		static IntPtr id_isAutoScaleMinMaxEnabled;
		static IntPtr id_setAutoScaleMinMaxEnabled_Z;
		static Delegate cb_getAxisLeft;
		static IntPtr id_getAxisLeft;
		static Delegate cb_getAxisRight;
		static IntPtr id_getAxisRight;
		static Delegate cb_isDoubleTapToZoomEnabled;
		static Delegate cb_setDoubleTapToZoomEnabled_Z;
		static IntPtr id_isDoubleTapToZoomEnabled;
		static IntPtr id_setDoubleTapToZoomEnabled_Z;
		static Delegate cb_isDragEnabled;
		static Delegate cb_setDragEnabled_Z;
		static IntPtr id_isDragEnabled;
		static IntPtr id_setDragEnabled_Z;
		// getDrawListener has no parameters, so its slot names carry no suffix, unlike
		// setOnDrawListener further down, whose suffix names the listener type.
		static Delegate cb_getDrawListener;
		static IntPtr id_getDrawListener;
		static Delegate cb_hasNoDragOffset;
		static IntPtr id_hasNoDragOffset;
		static Delegate cb_getHighestVisibleXIndex;
		static IntPtr id_getHighestVisibleXIndex;
		static Delegate cb_isHighlightPerDragEnabled;
		static Delegate cb_setHighlightPerDragEnabled_Z;
		static IntPtr id_isHighlightPerDragEnabled;
		static IntPtr id_setHighlightPerDragEnabled_Z;
		static Delegate cb_isAnyAxisInverted;
		static IntPtr id_isAnyAxisInverted;
		static Delegate cb_isFullyZoomedOut;
		static IntPtr id_isFullyZoomedOut;
		static Delegate cb_isPinchZoomEnabled;
		static IntPtr id_isPinchZoomEnabled;
		static Delegate cb_isKeepPositionOnRotation;
		static Delegate cb_setKeepPositionOnRotation_Z;
		static IntPtr id_isKeepPositionOnRotation;
		static IntPtr id_setKeepPositionOnRotation_Z;
		static Delegate cb_getLowestVisibleXIndex;
		static IntPtr id_getLowestVisibleXIndex;
		static Delegate cb_getMaxVisibleCount;
		static IntPtr id_getMaxVisibleCount;
		// The _F suffix on the setter records a single float parameter, the same JNI type as the F
		// descriptor the MMinOffset property uses for the Java field mMinOffset.
		static Delegate cb_getMinOffset;
		static Delegate cb_setMinOffset_F;
		static IntPtr id_getMinOffset;
		static IntPtr id_setMinOffset_F;
		static Delegate cb_getRendererLeftYAxis;
		static Delegate cb_setRendererLeftYAxis_Lcom_github_mikephil_charting_renderer_YAxisRenderer_;
		static IntPtr id_getRendererLeftYAxis;
		static IntPtr id_setRendererLeftYAxis_Lcom_github_mikephil_charting_renderer_YAxisRenderer_;
		static Delegate cb_getRendererRightYAxis;
		static Delegate cb_setRendererRightYAxis_Lcom_github_mikephil_charting_renderer_YAxisRenderer_;
		static IntPtr id_getRendererRightYAxis;
		static IntPtr id_setRendererRightYAxis_Lcom_github_mikephil_charting_renderer_YAxisRenderer_;
		static Delegate cb_getRendererXAxis;
		static IntPtr id_getRendererXAxis;
		static Delegate cb_isScaleXEnabled;
		static Delegate cb_setScaleXEnabled_Z;
		static IntPtr id_isScaleXEnabled;
		static IntPtr id_setScaleXEnabled_Z;
		static Delegate cb_isScaleYEnabled;
		static Delegate cb_setScaleYEnabled_Z;
		static IntPtr id_isScaleYEnabled;
		static IntPtr id_setScaleYEnabled_Z;
		static Delegate cb_getYChartMax;
		static IntPtr id_getYChartMax;
		static Delegate cb_getYChartMin;
		static IntPtr id_getYChartMin;
		// Names without a suffix, such as calcMinMax, calcModulus and calculateOffsets, mark Java
		// methods that take no arguments.
		static Delegate cb_calcMinMax;
		static IntPtr id_calcMinMax;
		static Delegate cb_calcModulus;
		static IntPtr id_calcModulus;
		static Delegate cb_calculateOffsets;
		static IntPtr id_calculateOffsets;
		// With several parameters the descriptors are joined in order: _FF for two floats, then
		// the AxisDependency type; the Animated variant below adds _J for a trailing long.
		static Delegate cb_centerViewTo_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_centerViewTo_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_centerViewToAnimated_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_J;
		static IntPtr id_centerViewToAnimated_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_J;
		static Delegate cb_drawGridBackground_Landroid_graphics_Canvas_;
		static IntPtr id_drawGridBackground_Landroid_graphics_Canvas_;
		static Delegate cb_endHighlight;
		static IntPtr id_endHighlight;
		static Delegate cb_fitScreen;
		static IntPtr id_fitScreen;
		// In object suffixes the package path keeps its segments, with underscores where the JNI
		// descriptor has slashes, a dollar sign for the nested type (YAxis_AxisDependency) or the
		// closing semicolon.
		static Delegate cb_getAxis_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_getAxis_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_getDataSetByTouchPoint_FF;
		static IntPtr id_getDataSetByTouchPoint_FF;
		static Delegate cb_getDeltaY_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_getDeltaY_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_getEntryByTouchPoint_FF;
		static IntPtr id_getEntryByTouchPoint_FF;
		static Delegate cb_getHighlightByTouchPoint_FF;
		static IntPtr id_getHighlightByTouchPoint_FF;
		// Two object parameters appear back to back, an Entry and then a Highlight, each ending
		// with its own underscore so the boundary between them stays readable.
		static Delegate cb_getMarkerPosition_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_highlight_Highlight_;
		static IntPtr id_getMarkerPosition_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_highlight_Highlight_;
		static Delegate cb_getPixelsForValues_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_getPixelsForValues_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_getPosition_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_getPosition_Lcom_github_mikephil_charting_data_Entry_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_getTransformer_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_getTransformer_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_getValuesByTouchPoint_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_getValuesByTouchPoint_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_getYValueByTouchPoint_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_getYValueByTouchPoint_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_isInverted_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_isInverted_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_moveViewTo_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_moveViewTo_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_moveViewToAnimated_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_J;
		static IntPtr id_moveViewToAnimated_FFLcom_github_mikephil_charting_components_YAxis_AxisDependency_J;
		static Delegate cb_moveViewToX_F;
		static IntPtr id_moveViewToX_F;
		static Delegate cb_moveViewToY_FLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_moveViewToY_FLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_notifyDataSetChanged;
		static IntPtr id_notifyDataSetChanged;
		static Delegate cb_prepareOffsetMatrix;
		static IntPtr id_prepareOffsetMatrix;
		static Delegate cb_prepareValuePxMatrix;
		static IntPtr id_prepareValuePxMatrix;
		static Delegate cb_resetTracking;
		static IntPtr id_resetTracking;
		static Delegate cb_resetViewPortOffsets;
		static IntPtr id_resetViewPortOffsets;
		static Delegate cb_setBorderColor_I;
		static IntPtr id_setBorderColor_I;
		static Delegate cb_setBorderWidth_F;
		static IntPtr id_setBorderWidth_F;
		static Delegate cb_setDragOffsetX_F;
		static IntPtr id_setDragOffsetX_F;
		static Delegate cb_setDragOffsetY_F;
		static IntPtr id_setDragOffsetY_F;
		static Delegate cb_setDrawBorders_Z;
		static IntPtr id_setDrawBorders_Z;
		static Delegate cb_setDrawGridBackground_Z;
		static IntPtr id_setDrawGridBackground_Z;
		static Delegate cb_setGridBackgroundColor_I;
		static IntPtr id_setGridBackgroundColor_I;
		static Delegate cb_setMaxVisibleValueCount_I;
		static IntPtr id_setMaxVisibleValueCount_I;
		static Delegate cb_setOnDrawListener_Lcom_github_mikephil_charting_listener_OnDrawListener_;
		static IntPtr id_setOnDrawListener_Lcom_github_mikephil_charting_listener_OnDrawListener_;
		static Delegate cb_setPinchZoom_Z;
		static IntPtr id_setPinchZoom_Z;
		static Delegate cb_setScaleEnabled_Z;
		static IntPtr id_setScaleEnabled_Z;
		static Delegate cb_setScaleMinima_FF;
		static IntPtr id_setScaleMinima_FF;
		// Four F letters record four float parameters; the count of letters is the only place
		// these names show how many arguments the Java method takes.
		static Delegate cb_setViewPortOffsets_FFFF;
		static IntPtr id_setViewPortOffsets_FFFF;
		static Delegate cb_setVisibleXRange_FF;
		static IntPtr id_setVisibleXRange_FF;
		static Delegate cb_setVisibleXRangeMaximum_F;
		static IntPtr id_setVisibleXRangeMaximum_F;
		static Delegate cb_setVisibleXRangeMinimum_F;
		static IntPtr id_setVisibleXRangeMinimum_F;
		static Delegate cb_setVisibleYRangeMaximum_FLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_setVisibleYRangeMaximum_FLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_setXAxisRenderer_Lcom_github_mikephil_charting_renderer_XAxisRenderer_;
		static IntPtr id_setXAxisRenderer_Lcom_github_mikephil_charting_renderer_XAxisRenderer_;
		static Delegate cb_startHighlight_Lcom_github_mikephil_charting_highlight_Highlight_;
		static IntPtr id_startHighlight_Lcom_github_mikephil_charting_highlight_Highlight_;
		// Java has two zoom overloads, and the suffix is all that keeps their slot names apart:
		// four floats alone, or four floats followed by an AxisDependency.
		static Delegate cb_zoom_FFFF;
		static IntPtr id_zoom_FFFF;
		static Delegate cb_zoom_FFFFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static IntPtr id_zoom_FFFFLcom_github_mikephil_charting_components_YAxis_AxisDependency_;
		static Delegate cb_zoomAndCenterAnimated_FFFFLcom_github_mikephil_charting_components_YAxis_AxisDependency_J;
		static IntPtr id_zoomAndCenterAnimated_FFFFLcom_github_mikephil_charting_components_YAxis_AxisDependency_J;
		// zoomIn and zoomOut take no arguments, so like the other no-argument methods their slots
		// need no suffix.
		static Delegate cb_zoomIn;
		static IntPtr id_zoomIn;
		static Delegate cb_zoomOut;
		static IntPtr id_zoomOut;
		// A WeakReference holds its target without keeping it alive, so once the collector
		// reclaims the target any reader sees Target as null and must handle that.
		WeakReference weak_implementor_SetOnDrawListener;

		// Each wrapped Java field below has its own static field-ID slot declared directly above
		// its property, and only that property's two accessors fill or read it.
		static IntPtr mAxisLeft_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mAxisLeft']"
		[Register ("mAxisLeft")]
		protected global::Com.Github.Mikephil.Charting.Components.YAxis MAxisLeft {
			// The lookup runs only while the slot is still zero; it asks class_ref for a field
			// named mAxisLeft with the object descriptor
			// Lcom/github/mikephil/charting/components/YAxis;, and if the name or descriptor does
			// not match the Java class the lookup fails instead of yielding an ID.
			get {
				if (mAxisLeft_jfieldId == IntPtr.Zero)
					mAxisLeft_jfieldId = JNIEnv.GetFieldID (class_ref, "mAxisLeft", "Lcom/github/mikephil/charting/components/YAxis;");
				// GetObjectField returns a JNI local reference; passing TransferLocalRef hands
				// that reference to GetObject, which then owns and releases it, which is why no
				// DeleteLocalRef follows. A null Java field comes back as a null managed
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Mikephil.Charting.Components.YAxis> (JNIEnv.GetObjectField (Handle, mAxisLeft_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			// The setter repeats the lazy lookup because either accessor may be the first one
			// called on this field.
			set {
				if (mAxisLeft_jfieldId == IntPtr.Zero)
					mAxisLeft_jfieldId = JNIEnv.GetFieldID (class_ref, "mAxisLeft", "Lcom/github/mikephil/charting/components/YAxis;");
				// ToLocalJniHandle makes a new local reference for the managed value, or
				// IntPtr.Zero when value is null, in which case SetField stores Java null in the
				// field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					// The Java object keeps its own reference to whatever is stored, so deleting
					// our local reference afterwards does not clear the field.
					JNIEnv.SetField (Handle, mAxisLeft_jfieldId, native_value);
				} finally {
					// Runs even if SetField throws, so each assignment releases the one local
					// reference it created and none build up in the JNI local-reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr mAxisRendererLeft_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mAxisRendererLeft']"
		[Register ("mAxisRendererLeft")]
		protected global::Com.Github.Mikephil.Charting.Renderer.YAxisRenderer MAxisRendererLeft {
			// Same two-step read as MAxisLeft, but the descriptor names the YAxisRenderer class
			// under the renderer package, and the ID goes to its own slot.
			get {
				if (mAxisRendererLeft_jfieldId == IntPtr.Zero)
					mAxisRendererLeft_jfieldId = JNIEnv.GetFieldID (class_ref, "mAxisRendererLeft", "Lcom/github/mikephil/charting/renderer/YAxisRenderer;");
				// Each read crosses JNI and produces a wrapper, so code that needs the renderer
				// several times in one pass can keep the returned object instead of reading the
				// property again.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Mikephil.Charting.Renderer.YAxisRenderer> (JNIEnv.GetObjectField (Handle, mAxisRendererLeft_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mAxisRendererLeft_jfieldId == IntPtr.Zero)
					mAxisRendererLeft_jfieldId = JNIEnv.GetFieldID (class_ref, "mAxisRendererLeft", "Lcom/github/mikephil/charting/renderer/YAxisRenderer;");
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mAxisRendererLeft_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr mAxisRendererRight_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mAxisRendererRight']"
		[Register ("mAxisRendererRight")]
		protected global::Com.Github.Mikephil.Charting.Renderer.YAxisRenderer MAxisRendererRight {
			// The right-side renderer field is looked up by its own name, mAxisRendererRight, so
			// it has its own cached ID separate from the left one even though both share one
			// descriptor.
			get {
				if (mAxisRendererRight_jfieldId == IntPtr.Zero)
					mAxisRendererRight_jfieldId = JNIEnv.GetFieldID (class_ref, "mAxisRendererRight", "Lcom/github/mikephil/charting/renderer/YAxisRenderer;");
				return global::Java.Lang.Object.GetObject<global::Com.Github.Mikephil.Charting.Renderer.YAxisRenderer> (JNIEnv.GetObjectField (Handle, mAxisRendererRight_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mAxisRendererRight_jfieldId == IntPtr.Zero)
					mAxisRendererRight_jfieldId = JNIEnv.GetFieldID (class_ref, "mAxisRendererRight", "Lcom/github/mikephil/charting/renderer/YAxisRenderer;");
				// Ownership on write matches the other object setters: a local reference is
				// created here and deleted in the finally block below.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mAxisRendererRight_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr mAxisRight_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mAxisRight']"
		[Register ("mAxisRight")]
		protected global::Com.Github.Mikephil.Charting.Components.YAxis MAxisRight {
			// Reads the Java field mAxisRight with the same YAxis descriptor used for mAxisLeft;
			// only the field name tells the two lookups apart.
			get {
				if (mAxisRight_jfieldId == IntPtr.Zero)
					mAxisRight_jfieldId = JNIEnv.GetFieldID (class_ref, "mAxisRight", "Lcom/github/mikephil/charting/components/YAxis;");
				return global::Java.Lang.Object.GetObject<global::Com.Github.Mikephil.Charting.Components.YAxis> (JNIEnv.GetObjectField (Handle, mAxisRight_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mAxisRight_jfieldId == IntPtr.Zero)
					mAxisRight_jfieldId = JNIEnv.GetFieldID (class_ref, "mAxisRight", "Lcom/github/mikephil/charting/components/YAxis;");
				// A null value clears the Java field through the same path as a non-null one,
				// since ToLocalJniHandle yields zero and SetField stores null.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mAxisRight_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr mBorderPaint_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mBorderPaint']"
		[Register ("mBorderPaint")]
		protected global::Android.Graphics.Paint MBorderPaint {
			// Paint is an Android platform type, so its descriptor is Landroid/graphics/Paint;
			// rather than a path inside the charting package.
			get {
				if (mBorderPaint_jfieldId == IntPtr.Zero)
					mBorderPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mBorderPaint", "Landroid/graphics/Paint;");
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (JNIEnv.GetObjectField (Handle, mBorderPaint_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mBorderPaint_jfieldId == IntPtr.Zero)
					mBorderPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mBorderPaint", "Landroid/graphics/Paint;");
				// The setter stores a reference to the caller's Paint, so later changes made
				// through that same Paint object are seen through this field as well.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mBorderPaint_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr mDoubleTapToZoomEnabled_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mDoubleTapToZoomEnabled']"
		[Register ("mDoubleTapToZoomEnabled")]
		protected bool MDoubleTapToZoomEnabled {
			// The descriptor Z is the JNI boolean type; GetFieldID must be given exactly that
			// letter or it will not find the Java field.
			get {
				if (mDoubleTapToZoomEnabled_jfieldId == IntPtr.Zero)
					mDoubleTapToZoomEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "mDoubleTapToZoomEnabled", "Z");
				// GetBooleanField returns the Java boolean directly as a C# bool; primitives
				// involve no references, so unlike the object properties there is no ownership to
				// transfer.
				return JNIEnv.GetBooleanField (Handle, mDoubleTapToZoomEnabled_jfieldId);
			}
			set {
				if (mDoubleTapToZoomEnabled_jfieldId == IntPtr.Zero)
					mDoubleTapToZoomEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "mDoubleTapToZoomEnabled", "Z");
				// Writing a primitive needs no local reference, which is why this setter has no
				// try/finally around SetField.
				JNIEnv.SetField (Handle, mDoubleTapToZoomEnabled_jfieldId, value);
			}
		}
		
		static IntPtr mDrawBorders_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mDrawBorders']"
		[Register ("mDrawBorders")]
		protected bool MDrawBorders {
			// Same lazy boolean pattern as MDoubleTapToZoomEnabled, resolving the field
			// mDrawBorders with descriptor Z into its own slot.
			get {
				if (mDrawBorders_jfieldId == IntPtr.Zero)
					mDrawBorders_jfieldId = JNIEnv.GetFieldID (class_ref, "mDrawBorders", "Z");
				return JNIEnv.GetBooleanField (Handle, mDrawBorders_jfieldId);
			}
			set {
				if (mDrawBorders_jfieldId == IntPtr.Zero)
					mDrawBorders_jfieldId = JNIEnv.GetFieldID (class_ref, "mDrawBorders", "Z");
				JNIEnv.SetField (Handle, mDrawBorders_jfieldId, value);
			}
		}
		
		static IntPtr mDrawGridBackground_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mDrawGridBackground']"
		[Register ("mDrawGridBackground")]
		protected bool MDrawGridBackground {
			// Resolves mDrawGridBackground with descriptor Z; reads and writes go straight to the
			// Java field, so no copy of its value is kept on the managed side.
			get {
				if (mDrawGridBackground_jfieldId == IntPtr.Zero)
					mDrawGridBackground_jfieldId = JNIEnv.GetFieldID (class_ref, "mDrawGridBackground", "Z");
				return JNIEnv.GetBooleanField (Handle, mDrawGridBackground_jfieldId);
			}
			set {
				if (mDrawGridBackground_jfieldId == IntPtr.Zero)
					mDrawGridBackground_jfieldId = JNIEnv.GetFieldID (class_ref, "mDrawGridBackground", "Z");
				JNIEnv.SetField (Handle, mDrawGridBackground_jfieldId, value);
			}
		}
		
		static IntPtr mDrawListener_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mDrawListener']"
		[Register ("mDrawListener")]
		protected global::Com.Github.Mikephil.Charting.Listener.IOnDrawListener MDrawListener {
			// The descriptor names the Java type OnDrawListener under the listener package, while
			// the C# property uses the bound interface IOnDrawListener.
			get {
				if (mDrawListener_jfieldId == IntPtr.Zero)
					mDrawListener_jfieldId = JNIEnv.GetFieldID (class_ref, "mDrawListener", "Lcom/github/mikephil/charting/listener/OnDrawListener;");
				// GetObject is asked for an interface type rather than a class, so the result is a
				// managed view of whatever Java object the field refers to that implements
				// OnDrawListener.
				return global::Java.Lang.Object.GetObject<global::Com.Github.Mikephil.Charting.Listener.IOnDrawListener> (JNIEnv.GetObjectField (Handle, mDrawListener_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mDrawListener_jfieldId == IntPtr.Zero)
					mDrawListener_jfieldId = JNIEnv.GetFieldID (class_ref, "mDrawListener", "Lcom/github/mikephil/charting/listener/OnDrawListener;");
				// value is typed as the interface, and ToLocalJniHandle turns it into a local
				// reference to the Java object it represents.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mDrawListener_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr mGridBackgroundPaint_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mGridBackgroundPaint']"
		[Register ("mGridBackgroundPaint")]
		protected global::Android.Graphics.Paint MGridBackgroundPaint {
			// A second Paint field, looked up by its own name mGridBackgroundPaint, so it keeps a
			// cache slot separate from MBorderPaint's.
			get {
				if (mGridBackgroundPaint_jfieldId == IntPtr.Zero)
					mGridBackgroundPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mGridBackgroundPaint", "Landroid/graphics/Paint;");
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (JNIEnv.GetObjectField (Handle, mGridBackgroundPaint_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mGridBackgroundPaint_jfieldId == IntPtr.Zero)
					mGridBackgroundPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mGridBackgroundPaint", "Landroid/graphics/Paint;");
				// Same create-then-delete ownership as the other object setters; only the Java
				// field keeps a lasting reference to the stored Paint.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mGridBackgroundPaint_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr mHighlightPerDragEnabled_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mHighlightPerDragEnabled']"
		[Register ("mHighlightPerDragEnabled")]
		protected bool MHighlightPerDragEnabled {
			// Boolean field mHighlightPerDragEnabled, read and written with descriptor Z like the
			// other flags here.
			get {
				if (mHighlightPerDragEnabled_jfieldId == IntPtr.Zero)
					mHighlightPerDragEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "mHighlightPerDragEnabled", "Z");
				return JNIEnv.GetBooleanField (Handle, mHighlightPerDragEnabled_jfieldId);
			}
			set {
				if (mHighlightPerDragEnabled_jfieldId == IntPtr.Zero)
					mHighlightPerDragEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "mHighlightPerDragEnabled", "Z");
				JNIEnv.SetField (Handle, mHighlightPerDragEnabled_jfieldId, value);
			}
		}
		
		static IntPtr mKeepPositionOnRotation_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mKeepPositionOnRotation']"
		[Register ("mKeepPositionOnRotation")]
		protected bool MKeepPositionOnRotation {
			// Boolean field mKeepPositionOnRotation; every get and set is one JNI call with no
			// managed-side caching of the value.
			get {
				if (mKeepPositionOnRotation_jfieldId == IntPtr.Zero)
					mKeepPositionOnRotation_jfieldId = JNIEnv.GetFieldID (class_ref, "mKeepPositionOnRotation", "Z");
				return JNIEnv.GetBooleanField (Handle, mKeepPositionOnRotation_jfieldId);
			}
			set {
				if (mKeepPositionOnRotation_jfieldId == IntPtr.Zero)
					mKeepPositionOnRotation_jfieldId = JNIEnv.GetFieldID (class_ref, "mKeepPositionOnRotation", "Z");
				JNIEnv.SetField (Handle, mKeepPositionOnRotation_jfieldId, value);
			}
		}
		
		static IntPtr mLeftAxisTransformer_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mLeftAxisTransformer']"
		[Register ("mLeftAxisTransformer")]
		protected global::Com.Github.Mikephil.Charting.Utils.Transformer MLeftAxisTransformer {
			// Descriptor Lcom/github/mikephil/charting/utils/Transformer; selects the Transformer
			// class from the utils package for the field mLeftAxisTransformer.
			get {
				if (mLeftAxisTransformer_jfieldId == IntPtr.Zero)
					mLeftAxisTransformer_jfieldId = JNIEnv.GetFieldID (class_ref, "mLeftAxisTransformer", "Lcom/github/mikephil/charting/utils/Transformer;");
				return global::Java.Lang.Object.GetObject<global::Com.Github.Mikephil.Charting.Utils.Transformer> (JNIEnv.GetObjectField (Handle, mLeftAxisTransformer_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mLeftAxisTransformer_jfieldId == IntPtr.Zero)
					mLeftAxisTransformer_jfieldId = JNIEnv.GetFieldID (class_ref, "mLeftAxisTransformer", "Lcom/github/mikephil/charting/utils/Transformer;");
				// The local reference to the new Transformer lives only for the SetField call and
				// is deleted in the finally block below.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mLeftAxisTransformer_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr mMaxVisibleCount_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mMaxVisibleCount']"
		[Register ("mMaxVisibleCount")]
		protected int MMaxVisibleCount {
			get {
				if (mMaxVisibleCount_jfieldId == IntPtr.Zero)
					mMaxVisibleCount_jfieldId = JNIEnv.GetFieldID (class_ref, "mMaxVisibleCount", "I");
				return JNIEnv.GetIntField (Handle, mMaxVisibleCount_jfieldId);
			}
			set {
				if (mMaxVisibleCount_jfieldId == IntPtr.Zero)
					mMaxVisibleCount_jfieldId = JNIEnv.GetFieldID (class_ref, "mMaxVisibleCount", "I");
				// No range check is applied on this side; whatever int is passed, such as 0 or -1,
				// is written to the Java field as is.
				JNIEnv.SetField (Handle, mMaxVisibleCount_jfieldId, value);
			}
		}
		
		static IntPtr mMinOffset_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.github.mikephil.charting.charts']/class[@name='BarLineChartBase']/field[@name='mMinOffset']"
		[Register ("mMinOffset")]
		protected float MMinOffset {
			// The descriptor F is a 32-bit Java float, matching C# float, so GetFloatField returns
			// the field's exact value with no conversion.
			get {
				if (mMinOffset_jfieldId == IntPtr.Zero)
					mMinOffset_jfieldId = JNIEnv.GetFieldID (class_ref, "mMinOffset", "F");
				return JNIEnv.GetFloatField (Handle, mMinOffset_jfieldId);
			}
			set {
				if (mMinOffset_jfieldId == IntPtr.Zero)
					mMinOffset_jfieldId = JNIEnv.GetFieldID (class_ref, "mMinOffset", "F");
				// The float is stored unchanged, with no clamping or validation here; NaN or
				// negative values reach the Java field as given.
				JNIEnv.SetField (Handle, mMinOffset_jfieldId, value);
			}
		}
	}
}
