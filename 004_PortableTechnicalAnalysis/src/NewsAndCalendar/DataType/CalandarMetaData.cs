using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace NewsAndCalendar.DataType
{
    /// <summary>
    /// Meta data for type defination. Only one instance is allowed in one request
    /// </summary>
    public class CalandarMetaData
    {
        /// <summary>
        /// Categories and display setting
        /// </summary>
        public List<CalendarCategoryAndFormat> ListCalendarCategoryAndFormat { get; set; }

        /// <summary>
        /// Countries and icon url
        /// </summary>
        public List<CalendarCountry> ListCalendarCountry { get; set; }

        /// <summary>
        /// Days you want to fetch.
        /// </summary>
        public int DaysToDisplayForCalendar { get; set; }
    }

    /// <summary>
    /// Categories and display setting
    /// </summary>
    public class CalendarCategoryAndFormat
    {
        /// <summary>
        /// Id of the category
        /// </summary>
        public string CategoryId { get; set; }

        /// <summary>
        /// Name of the category 
        /// </summary>
        public string CategoryName { get; set; }
        
        /// <summary>
        /// the style you want to display on screen, not used by server
        /// </summary>
        public int Format { get; set; }        
    }

    /// <summary>
    /// Countries and icon url
    /// </summary>
    public class CalendarCountry
    {
        /// <summary>
        /// Country Enum Id
        /// </summary>
        public string CategoryId { get; set; }

		/// <summary>
		///	Name of the Country, not used by server
		/// </summary>
		public string Name { set; get; }

		/// <summary>
		///	Url of the icon, not used by server
		/// </summary>
		public string IconUrl { set; get; }
    }
}
