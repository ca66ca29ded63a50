/*
 * Declares what a scatter chart exposes to code that needs its scatter data, bound from Java
 * through Register attributes that name the Java method, its JNI signature and a handler in the
 * MpAndroidChart assembly. It extends IBarLineScatterCandleBubbleDataProvider, so it adds only the
 * scatter-specific data accessor.
 */
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Github.Mikephil.Charting.Interfaces.Dataprovider {
	
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.dataprovider']/interface[@name='ScatterDataProvider']"
	[Register ("com/github/mikephil/charting/interfaces/dataprovider/ScatterDataProvider", "", "Com.Github.Mikephil.Charting.Interfaces.Dataprovider.IScatterDataProviderInvoker")]
	public partial interface IScatterDataProvider : global::Com.Github.Mikephil.Charting.Interfaces.Dataprovider.IBarLineScatterCandleBubbleDataProvider {
		
		/// <summary>
		/// Get-only, mapped to getScatterData with signature ()…ScatterData;, meaning no arguments
		/// and a ScatterData result.
		/// </summary>
		global::Com.Github.Mikephil.Charting.Data.ScatterData ScatterData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.dataprovider']/interface[@name='ScatterDataProvider']/method[@name='getScatterData' and count(parameter)=0]"
			[Register ("getScatterData", "()Lcom/github/mikephil/charting/data/ScatterData;", "GetGetScatterDataHandler:Com.Github.Mikephil.Charting.Interfaces.Dataprovider.IScatterDataProviderInvoker, MpAndroidChart")]
			get;
		}
		
	}
}
#pragma warning restore 1591
