/*
 * Groups one day's indicator releases and events under a Date key. Identity, hashing and ordering
 * all use Date alone, so two Calendars with the same Date but different contents are equal and
 * sort together. Append and Clear always change both lists together. IsUpdate decides which of two
 * same-day snapshots is newer by counting how many leading indicator entries are already
 * published.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NewsAndCalendarCapture.DataType
{
    /// <summary>
    /// Calendars for each day
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class Calendar : IEquatable<Calendar>, IComparable
        , IComparable<Calendar>
    {
        public List<CalendarData> CalendarDatas
        {
            get;
            set;
        }

        public List<CalendarEvent> CalendarEvents
        {
            get;
            set;
        }

        public long Date { get; set; }

        public Calendar()
        {
            // Both lists start empty rather than null, so Append, Clear, IsEmpty and the published
            // count work on a fresh instance.
            CalendarDatas = new List<CalendarData>();
            CalendarEvents = new List<CalendarEvent>();
        }

        private int GetPublishedCalendarDataCount()
        {
            // Counts only the leading run of published entries: the first unpublished entry ends
            // the count even if later ones are published. For example, flags [true, true, false,
            // true] give 2, an all-published list gives Count, and an empty list gives 0.
            int unpublish = CalendarDatas.FindIndex(o => !o.IsPublish);
            if (unpublish == -1)
            {
                return CalendarDatas.Count;
            }
            else
            {
                return unpublish;
            }
        }

        /// <summary>
        /// Add calendar event to old calendar
        /// </summary>
        /// <param name="cal"></param>
        public void Append(Calendar cal)
        {
            // Items are added by reference and duplicates are kept; cal itself is not changed.
            this.CalendarDatas.AddRange(cal.CalendarDatas);
            this.CalendarEvents.AddRange(cal.CalendarEvents);
        }

        public void Clear()
        {
            this.CalendarDatas.Clear();
            this.CalendarEvents.Clear();
        }

        /// <summary>
        /// which one is new
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsUpdate(Calendar other)
        {
            // True only when this calendar has strictly more leading published entries than other;
            // equal counts give false. For example, 3 against 2 gives true and 2 against 2 gives
            // false.
            return GetPublishedCalendarDataCount() > other.GetPublishedCalendarDataCount();
        }

        public bool IsEmpty()
        {
            return this.CalendarDatas.Count == 0 && this.CalendarEvents.Count == 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Requires the exact runtime type, so an instance of a derived type never equals a
            // Calendar.
            if (!obj.GetType().Equals(this.GetType()))
            {
                return false;
            }

            return this.Equals(obj as Calendar);
        }

        public override int GetHashCode()
        {
            // Hashes Date alone, matching Equals, so Calendars can serve as per-day keys in sets
            // and dictionaries.
            return Date.GetHashCode();
        }
        
        public bool Equals(Calendar other)
        {
            // Compares Date only; other is dereferenced directly, so a null argument throws here
            // instead of returning false.
            return this.Date == other.Date;
        }

        public int CompareTo(Calendar other)
        {
            if (other == null)
            {
                throw new ArgumentException();
            }

            return this.Date.CompareTo(other.Date);
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                throw new ArgumentException();
            }

            // Requires the exact runtime type, so an instance of a derived type throws
            // InvalidCastException instead of being compared.
            if (!this.GetType().Equals(obj.GetType()))
            {
                throw new InvalidCastException();
            }

            return this.CompareTo(obj as Calendar);
        }
    }
}
