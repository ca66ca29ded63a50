/*
 * Describes, for the renderer, the read-only settings of one bar data set: shadow colour, spacing,
 * highlight alpha and whether bars are stacked. When IsStacked is true, StackSize and
 * GetStackLabels give the number of values per bar and their names. GetStackLabels maps to a Java
 * method returning String[] (JNI [Ljava/lang/String;) and surfaces here as string[]. Every member
 * is bound through a Register attribute to a same-named Java getter. The interface builds on
 * IBarLineScatterCandleBubbleDataSet, so highlight colour and the base data-set members come from
 * there.
 */
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Github.Mikephil.Charting.Interfaces.Datasets {
	
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBarDataSet']"
	[Register ("com/github/mikephil/charting/interfaces/datasets/IBarDataSet", "", "Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarDataSetInvoker")]
	public partial interface IBarDataSet : global::Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarLineScatterCandleBubbleDataSet {
		
		/// <summary>
		/// JNI return type I, so the colour arrives as a plain 32-bit int, not an Android Color
		/// struct.
		/// </summary>
		int BarShadowColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBarDataSet']/method[@name='getBarShadowColor' and count(parameter)=0]"
			[Register ("getBarShadowColor", "()I", "GetGetBarShadowColorHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Returned as a Java float (F); it has the same name as ICandleDataSet.BarSpace but
		/// belongs to a separate interface, so the two are bound independently.
		/// </summary>
		float BarSpace {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBarDataSet']/method[@name='getBarSpace' and count(parameter)=0]"
			[Register ("getBarSpace", "()F", "GetGetBarSpaceHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Highlight alpha as an int (JNI I), kept apart from the highlight colour that the base
		/// interface supplies.
		/// </summary>
		int HighLightAlpha {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBarDataSet']/method[@name='getHighLightAlpha' and count(parameter)=0]"
			[Register ("getHighLightAlpha", "()I", "GetGetHighLightAlphaHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Maps to Java isStacked with signature ()Z; the JNI boolean becomes a C# bool.
		/// </summary>
		bool IsStacked {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBarDataSet']/method[@name='isStacked' and count(parameter)=0]"
			[Register ("isStacked", "()Z", "GetIsStackedHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Int count read from getStackSize; read it together with IsStacked and GetStackLabels
		/// when drawing stacked bars.
		/// </summary>
		int StackSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBarDataSet']/method[@name='getStackSize' and count(parameter)=0]"
			[Register ("getStackSize", "()I", "GetGetStackSizeHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBarDataSet']/method[@name='getStackLabels' and count(parameter)=0]"
		[Register ("getStackLabels", "()[Ljava/lang/String;", "GetGetStackLabelsHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarDataSetInvoker, MpAndroidChart")]
		string[] GetStackLabels ();
		
	}
}
#pragma warning restore 1591
