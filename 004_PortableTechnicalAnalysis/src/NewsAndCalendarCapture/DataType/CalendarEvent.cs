/*
 * Holds one raw non-indicator calendar event; the CalendarDataAndEvent event constructor copies
 * these fields and maps Country to ids.
 */
using Newtonsoft.Json;

namespace NewsAndCalendarCapture.DataType
{
    [JsonObject(MemberSerialization.OptOut)]
    public class CalendarEvent
    {
        public long Time { set; get; }

		public string Country { set; get; }

		public string Site { set; get; }

        /// <summary>
        /// Copied unchanged into CalendarDataAndEvent.Impact.
        /// </summary>
        public int Impace { set; get; }

        public string Event { set; get; }
    }
}
