/*
 * Describes the settings a line data set gives its renderer. These cover circle colour, hole
 * colour and radius, cubic intensity, dash effect and fill formatter. Boolean flags cover dashed
 * lines, circles, circle holes, cubic curves and stepped lines. Each member is bound through
 * Register attributes to the Java getter or is-method of the same name. GetCircleColor takes an
 * int and returns an int colour (JNI (I)I), so circle colours can vary by that argument. The
 * interface extends ILineRadarDataSet.
 */
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Github.Mikephil.Charting.Interfaces.Datasets {
	
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']"
	[Register ("com/github/mikephil/charting/interfaces/datasets/ILineDataSet", "", "Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker")]
	public partial interface ILineDataSet : global::Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineRadarDataSet {
		
		/// <summary>
		/// Hole colour as an int from getCircleHoleColor; read it together with
		/// IsDrawCircleHoleEnabled.
		/// </summary>
		int CircleHoleColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='getCircleHoleColor' and count(parameter)=0]"
			[Register ("getCircleHoleColor", "()I", "GetGetCircleHoleColorHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Float radius from getCircleRadius (()F).
		/// </summary>
		float CircleRadius {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='getCircleRadius' and count(parameter)=0]"
			[Register ("getCircleRadius", "()F", "GetGetCircleRadiusHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Float read through getCubicIntensity; it sits alongside IsDrawCubicEnabled.
		/// </summary>
		float CubicIntensity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='getCubicIntensity' and count(parameter)=0]"
			[Register ("getCubicIntensity", "()F", "GetGetCubicIntensityHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Returns an Android.Graphics.DashPathEffect; it is read together with
		/// IsDashedLineEnabled.
		/// </summary>
		global::Android.Graphics.DashPathEffect DashPathEffect {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='getDashPathEffect' and count(parameter)=0]"
			[Register ("getDashPathEffect", "()Landroid/graphics/DashPathEffect;", "GetGetDashPathEffectHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// The C# type IFillFormatter corresponds to the Java type
		/// com.github.mikephil.charting.formatter.FillFormatter named in the JNI signature.
		/// </summary>
		global::Com.Github.Mikephil.Charting.Formatter.IFillFormatter FillFormatter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='getFillFormatter' and count(parameter)=0]"
			[Register ("getFillFormatter", "()Lcom/github/mikephil/charting/formatter/FillFormatter;", "GetGetFillFormatterHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Boolean from isDashedLineEnabled (()Z).
		/// </summary>
		bool IsDashedLineEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='isDashedLineEnabled' and count(parameter)=0]"
			[Register ("isDashedLineEnabled", "()Z", "GetIsDashedLineEnabledHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Boolean from isDrawCircleHoleEnabled, one of several drawing flags beside
		/// IsDrawCirclesEnabled.
		/// </summary>
		bool IsDrawCircleHoleEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='isDrawCircleHoleEnabled' and count(parameter)=0]"
			[Register ("isDrawCircleHoleEnabled", "()Z", "GetIsDrawCircleHoleEnabledHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Boolean from isDrawCirclesEnabled.
		/// </summary>
		bool IsDrawCirclesEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='isDrawCirclesEnabled' and count(parameter)=0]"
			[Register ("isDrawCirclesEnabled", "()Z", "GetIsDrawCirclesEnabledHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Boolean from isDrawCubicEnabled; CubicIntensity is the float that goes with it.
		/// </summary>
		bool IsDrawCubicEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='isDrawCubicEnabled' and count(parameter)=0]"
			[Register ("isDrawCubicEnabled", "()Z", "GetIsDrawCubicEnabledHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Boolean from isDrawSteppedEnabled, a separate flag from IsDrawCubicEnabled.
		/// </summary>
		bool IsDrawSteppedEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='isDrawSteppedEnabled' and count(parameter)=0]"
			[Register ("isDrawSteppedEnabled", "()Z", "GetIsDrawSteppedEnabledHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ILineDataSet']/method[@name='getCircleColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getCircleColor", "(I)I", "GetGetCircleColor_IHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineDataSetInvoker, MpAndroidChart")]
		int GetCircleColor (int p0);
		
	}
}
#pragma warning restore 1591
