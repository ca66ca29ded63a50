/*
 * Bundle of navigation content that NaviViewModel.WrapNaviDataSet fills; any one of the three
 * lists may be null, but not all three.
 */
using NewsAndCalendarCapture.DataType;
using System.Collections.Generic;
using Obneria.TraderMobilePortableDataType;

namespace TraderMobilePortableLib.Navigation.DataType
{
    public class NaviDataSet
    {
        public IList<Banner> Banner { get; set; }
        public IList<NewsBase> NewsBase { get; set; }
        public IList<CalendarDataAndEvent> Calendar { get; set; }
        public string NewsCategoryId { get; set; }
    }
}
