/*
 * Holds data with no logic: a banner's image and endpoint URLs, and news and calendar category
 * ids, each paired with a count.
 */
namespace Obneria.TraderMobilePortableDataType
{
    public class Banner
    {
        public string ImageUrl { get; set; }
        public string EndpointUrl { get; set; }
    }

    public class NaviMeta
    {
        public string NewsCategoryId { get; set; }
        public int NewsCount { get; set; }

        public string CalendarCategoryId { get; set; }
        public int CalendarCount { get; set; }
    }
}
