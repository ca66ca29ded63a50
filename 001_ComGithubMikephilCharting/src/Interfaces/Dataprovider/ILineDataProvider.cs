/*
 * Declares what a line chart exposes to code that needs its line data and its Y axes, bound from
 * Java into .NET. Each member's Register attribute pairs it with a Java method name and a JNI
 * signature, which route calls on a Java-backed instance to getLineData or getAxis. The connector
 * strings name handlers in the MpAndroidChart assembly for calls coming from Java. Because the
 * interface extends IBarLineScatterCandleBubbleDataProvider, implementers must also meet that
 * contract.
 */
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Github.Mikephil.Charting.Interfaces.Dataprovider {
	
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.dataprovider']/interface[@name='LineDataProvider']"
	[Register ("com/github/mikephil/charting/interfaces/dataprovider/LineDataProvider", "", "Com.Github.Mikephil.Charting.Interfaces.Dataprovider.ILineDataProviderInvoker")]
	public partial interface ILineDataProvider : global::Com.Github.Mikephil.Charting.Interfaces.Dataprovider.IBarLineScatterCandleBubbleDataProvider {
		
		/// <summary>
		/// Get-only, bound to getLineData with signature ()…LineData;, which takes no arguments;
		/// with no setter, callers cannot replace the chart's line data through this interface.
		/// </summary>
		global::Com.Github.Mikephil.Charting.Data.LineData LineData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.dataprovider']/interface[@name='LineDataProvider']/method[@name='getLineData' and count(parameter)=0]"
			[Register ("getLineData", "()Lcom/github/mikephil/charting/data/LineData;", "GetGetLineDataHandler:Com.Github.Mikephil.Charting.Interfaces.Dataprovider.ILineDataProviderInvoker, MpAndroidChart")]
			get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.dataprovider']/interface[@name='LineDataProvider']/method[@name='getAxis' and count(parameter)=1 and parameter[1][@type='com.github.mikephil.charting.components.YAxis.AxisDependency']]"
		[Register ("getAxis", "(Lcom/github/mikephil/charting/components/YAxis$AxisDependency;)Lcom/github/mikephil/charting/components/YAxis;", "GetGetAxis_Lcom_github_mikephil_charting_components_YAxis_AxisDependency_Handler:Com.Github.Mikephil.Charting.Interfaces.Dataprovider.ILineDataProviderInvoker, MpAndroidChart")]
		global::Com.Github.Mikephil.Charting.Components.YAxis GetAxis (global::Com.Github.Mikephil.Charting.Components.YAxis.AxisDependency p0);
		
	}
}
#pragma warning restore 1591
