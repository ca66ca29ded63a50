/*
 * Describes the bubble-specific settings of a data set: highlight circle width, the largest bubble
 * size and the X range. Each is bound through Register attributes to the Java getter or setter of
 * the same name. HighlightCircleWidth is the only member with a setter, so it is the one value a
 * caller can change through this interface. The interface builds on
 * IBarLineScatterCandleBubbleDataSet.
 */
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Github.Mikephil.Charting.Interfaces.Datasets {
	
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBubbleDataSet']"
	[Register ("com/github/mikephil/charting/interfaces/datasets/IBubbleDataSet", "", "Com.Github.Mikephil.Charting.Interfaces.Datasets.IBubbleDataSetInvoker")]
	public partial interface IBubbleDataSet : global::Com.Github.Mikephil.Charting.Interfaces.Datasets.IBarLineScatterCandleBubbleDataSet {
		
		/// <summary>
		/// Both accessors are bound, the getter to getHighlightCircleWidth ()F and the setter to
		/// setHighlightCircleWidth (F)V, which takes a float and returns void; each has its own
		/// connector handler.
		/// </summary>
		float HighlightCircleWidth {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBubbleDataSet']/method[@name='getHighlightCircleWidth' and count(parameter)=0]"
			[Register ("getHighlightCircleWidth", "()F", "GetGetHighlightCircleWidthHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBubbleDataSetInvoker, MpAndroidChart")]
			get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBubbleDataSet']/method[@name='setHighlightCircleWidth' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setHighlightCircleWidth", "(F)V", "GetSetHighlightCircleWidth_FHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBubbleDataSetInvoker, MpAndroidChart")]
			set;
		}
		
		/// <summary>
		/// Float from getMaxSize (()F); get-only.
		/// </summary>
		float MaxSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBubbleDataSet']/method[@name='getMaxSize' and count(parameter)=0]"
			[Register ("getMaxSize", "()F", "GetGetMaxSizeHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBubbleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Upper end of the data set's X values as a float, from getXMax; get-only.
		/// </summary>
		float XMax {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBubbleDataSet']/method[@name='getXMax' and count(parameter)=0]"
			[Register ("getXMax", "()F", "GetGetXMaxHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBubbleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
		/// <summary>
		/// Lower end of the data set's X values as a float, from getXMin; paired with XMax to give
		/// the X range.
		/// </summary>
		float XMin {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.github.mikephil.charting.interfaces.datasets']/interface[@name='IBubbleDataSet']/method[@name='getXMin' and count(parameter)=0]"
			[Register ("getXMin", "()F", "GetGetXMinHandler:Com.Github.Mikephil.Charting.Interfaces.Datasets.IBubbleDataSetInvoker, MpAndroidChart")]
			get;
		}
		
	}
}
#pragma warning restore 1591
