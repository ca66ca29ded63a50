using Newtonsoft.Json;
using System;

namespace NewsAndCalendarCapture.DataType
{	
	/// <summary>
	///	Base for News
	/// </summary>
	[JsonObject(MemberSerialization.OptOut)]
    public class NewsBase : IComparable,IComparable<NewsBase>,IEquatable<NewsBase>
    {
		/// <summary>
		///	If user doesn't provide, use {actualTime}_{encdedTitle}, 
		/// </summary>
		private string _id;
		public string Id {
			get {
				// The generated id is cached on first read; if Time or Title changes later, the id
				// stays stale. A null Title throws here.
				_id = string.IsNullOrEmpty (_id)? string.Format ("{0}_{1}" ,Time , EncodeStr(Title)) : _id;
				return _id;
			}
		}

		/// <summary>
		/// Sums the UTF-16 code units, so titles that are anagrams of each other collide. For
		/// example, "ab" and "ba" both give 195.
		/// </summary>
		private int EncodeStr(string title) {
			int code = 0;
			for (int i = 0; i < title.Length; i++)
				code += title [i];
			
			return code;
		}

		/// <summary>
		///	Unix time in ms
		/// </summary>
		public long Time {set; get;}

		/// <summary>
		///	Title for news
		/// </summary>
		public string Title {set; get;}

		/// <summary>
		///	Icon is same as CalandarAndDate, the size of the pic will be indicted by ENV.
		/// </summary>
		public string IconUrl {set; get;}

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            NewsBase other = obj as NewsBase;
            if (other == null)
            {
                return false;
            }

            return Equals(other);
        }

        public bool Equals(NewsBase other)
        {
            if (other == null)
            {
                return false;
            }

            // Time and Title form the identity, and this is what Id is derived from when none is
            // given.
            return other.Time == this.Time && this.Title.Equals(other.Title);
        }

        public override int GetHashCode()
        {
            // Kept in step with Equals; a null Title throws.
            return Time.GetHashCode() + Title.GetHashCode();
        }

        public int CompareTo(NewsBase other)
        {
            int result = this.Time.CompareTo(other.Time);
            if (result == 0)
            {
                return this.Title.CompareTo(other.Title);
            }

            return result;
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }

            // Unlike Calendar, this accepts subclasses such as News, so mixed lists still sort
            // together.
            if (!(obj is NewsBase))
            {
                throw new InvalidCastException();
            }

            return this.CompareTo(obj as NewsBase);
        }
    }


	/// <summary>
	///	NewsCategory only used for inner data process
	/// </summary>
	public class NewsCatetgory {
		public AreaCategory Area;
		public ProductCategory Product;

		/// <summary>
		/// Shared static instance whose Area and Product fields can be changed by any caller, which
		/// would affect every user of Unknown.
		/// </summary>
		public static NewsCatetgory Unknown = new NewsCatetgory();
	}
}
