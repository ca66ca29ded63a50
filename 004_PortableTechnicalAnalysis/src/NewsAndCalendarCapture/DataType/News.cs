using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace NewsAndCalendarCapture.DataType
{
	/// <summary>
	///	News in App News tag
	/// </summary>
	[JsonObject(MemberSerialization.OptOut)]
    public class News : NewsBase , IComparable<News>, IEquatable<News>
    {
		/// <summary>
		///	Only for parse
		/// </summary>
		[JsonIgnore]
		public string Editor {set; get;}

		/// <summary>
		///	Summary
		/// </summary>
		public string Summary {set; get;}

		/// <summary>
		///	Content, without any fomat
		/// </summary>
		public string Content {set; get;}

        /// <summary>
        /// Source of the article
        /// </summary>
        public string Source { set; get; }

		/// <summary>
		///	1 area and 1 product
		/// </summary>
		public NewsCatetgory Category {set; get;}

		/// <summary>
		///	Tags only for parse
		/// </summary>
		[JsonIgnore]
		public List<string> Tags {set; get;}

        /// <summary>
        /// Delegates to NewsBase, so only Time and Title decide equality; content, source and
        /// category are ignored.
        /// </summary>
        public bool Equals(News other)
        {
            return base.Equals(other);
        }

        /// <summary>
        /// Orders by Time, then Title, the same as NewsBase.
        /// </summary>
        public int CompareTo(News other)
        {
            return base.CompareTo(other);
        }
    }
}
