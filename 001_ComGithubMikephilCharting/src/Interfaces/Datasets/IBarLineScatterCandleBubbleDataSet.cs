/*
 * Declares the one setting shared by bar, line, scatter, candle and bubble data sets, the
 * highlight colour, on top of IDataSet. The JavaTypeParameters attribute records that the Java
 * interface is generic over T extends Entry. The C# interface has no type parameter, so the entry
 * type is not enforced on the managed side.
 */
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Github.Mikephil.Charting.Interfaces.Datasets {
	
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBarLineScatterCandleBubbleDataSet']"
	[Register ("com/github/mikephil/charting/interfaces/datasets/IBarLineScatterCandleBubbleDataSet", "", "Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarLineScatterCandleBubbleDataSetInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.github.mikephil.charting.data.Entry"})]
	public partial interface IBarLineScatterCandleBubbleDataSet : global::Com.Github.Mikephil.Charting.Interfaces.Datasets.IDataSet {
		
		// Colour read through getHighLightColor with signature ()I, so it comes back as a plain
		// int.
		int HighLightColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBarLineScatterCandleBubbleDataSet']/method[@name='getHighLightColor' and count(parameter)=0]"
			[Register ("getHighLightColor", "()I", "GetGetHighLightColorHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarLineScatterCandleBubbleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
	}
}
#pragma warning restore 1591
