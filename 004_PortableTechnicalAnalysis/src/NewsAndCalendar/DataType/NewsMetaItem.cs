namespace NewsAndCalendar.DataType
{
    /// <summary>
    /// Category id and display name pair for news, kept apart from the calendar categories.
    /// </summary>
    public class NewsMetaItem
    {
        /// <summary>
        /// Category Id
        /// </summary>
        public string CategoryId { set; get; }

        /// <summary>
        /// Category Name
        /// </summary>
        public string CategoryName { set; get; }
    }


}
