using System.Collections.Generic;

namespace Obneria.TraderMobilePortableDataType
{
    public enum ContactStatus
    {
        /// <summary>
        /// UnSelected is the first member, so it is the default value of an unset Status, such as a
        /// new OpenAccountInfo.
        /// </summary>
        UnSelected,
        InProgress,
        Completed
    }

    public enum Gender
    {
        male,
        female
    }

    public class OpenAccountInfo
    {
        /// <summary>
        /// Null until assigned; no constructor creates the list.
        /// </summary>
        public List<string> Exchanges { get; set; }
        public string Name { get; set; }
        public ContactStatus Status { get; set; }
        public bool ContactMe { get; set; }
    }
}
