/*
 * Describes the settings a candle data set hands to its renderer. These cover bar spacing, colours
 * for increasing, decreasing and neutral candles, and Android Paint.Style values for the
 * increasing and decreasing bodies. They also cover the shadow's colour and width, whether the
 * shadow reuses the candle colour, and whether the candle body is drawn at all. Every member is a
 * get-only property bound through a Register attribute to a Java getter with its JNI signature and
 * a handler in the MpAndroidChart assembly. The interface extends ILineScatterCandleRadarDataSet
 * rather than the bar-side interfaces.
 */
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Github.Mikephil.Charting.Interfaces.Datasets {
	
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']"
	[Register ("com/github/mikephil/charting/interfaces/datasets/ICandleDataSet", "", "Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker")]
	public partial interface ICandleDataSet : global::Com.Github.Mikephil.Charting.Interfaces.Datasets.ILineScatterCandleRadarDataSet {
		
		/// <summary>
		/// Float from getBarSpace (()F), declared here and separately from IBarDataSet.BarSpace,
		/// since ICandleDataSet does not derive from IBarDataSet.
		/// </summary>
		float BarSpace {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']/method[@name='getBarSpace' and count(parameter)=0]"
			[Register ("getBarSpace", "()F", "GetGetBarSpaceHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Colour as an int (JNI I) for the decreasing case; IncreasingColor and NeutralColor cover
		/// the other two cases.
		/// </summary>
		int DecreasingColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']/method[@name='getDecreasingColor' and count(parameter)=0]"
			[Register ("getDecreasingColor", "()I", "GetGetDecreasingColorHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Returns the Android Paint.Style type, written Paint$Style in the JNI signature because
		/// Style is a nested Java class.
		/// </summary>
		global::Android.Graphics.Paint.Style DecreasingPaintStyle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']/method[@name='getDecreasingPaintStyle' and count(parameter)=0]"
			[Register ("getDecreasingPaintStyle", "()Landroid/graphics/Paint$Style;", "GetGetDecreasingPaintStyleHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Int colour for the increasing case, from getIncreasingColor.
		/// </summary>
		int IncreasingColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']/method[@name='getIncreasingColor' and count(parameter)=0]"
			[Register ("getIncreasingColor", "()I", "GetGetIncreasingColorHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Paint style for increasing bodies, bound to getIncreasingPaintStyle; it mirrors
		/// DecreasingPaintStyle so the two cases can be styled independently.
		/// </summary>
		global::Android.Graphics.Paint.Style IncreasingPaintStyle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']/method[@name='getIncreasingPaintStyle' and count(parameter)=0]"
			[Register ("getIncreasingPaintStyle", "()Landroid/graphics/Paint$Style;", "GetGetIncreasingPaintStyleHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Int colour from getNeutralColor, the third colour case beside increasing and decreasing.
		/// </summary>
		int NeutralColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']/method[@name='getNeutralColor' and count(parameter)=0]"
			[Register ("getNeutralColor", "()I", "GetGetNeutralColorHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Int shadow colour from getShadowColor; it sits alongside ShadowColorSameAsCandle, which
		/// flags whether the shadow reuses the candle's colour.
		/// </summary>
		int ShadowColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']/method[@name='getShadowColor' and count(parameter)=0]"
			[Register ("getShadowColor", "()I", "GetGetShadowColorHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Boolean (JNI Z) read through getShadowColorSameAsCandle; it is a get-prefixed Java
		/// method, not an is-prefixed one.
		/// </summary>
		bool ShadowColorSameAsCandle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']/method[@name='getShadowColorSameAsCandle' and count(parameter)=0]"
			[Register ("getShadowColorSameAsCandle", "()Z", "GetGetShadowColorSameAsCandleHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Shadow width as a float, from getShadowWidth.
		/// </summary>
		float ShadowWidth {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']/method[@name='getShadowWidth' and count(parameter)=0]"
			[Register ("getShadowWidth", "()F", "GetGetShadowWidthHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Boolean read through getShowCandleBar (()Z); get-only, like every member of this
		/// interface.
		/// </summary>
		bool ShowCandleBar {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='ICandleDataSet']/method[@name='getShowCandleBar' and count(parameter)=0]"
			[Register ("getShowCandleBar", "()Z", "GetGetShowCandleBarHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.ICandleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
	}
}
#pragma warning restore 1591
