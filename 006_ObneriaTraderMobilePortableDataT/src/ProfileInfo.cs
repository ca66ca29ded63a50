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

    /// <summary>
    /// Sent to the server as its number; Unknown comes last so Male and Female keep theirs.
    /// </summary>
    public enum Gender
    {
        Male,
        Female,
        Unknown
    }

    public class UserProfile
    {
        public string UserName { get; set; }
        public string PhoneNumber { get; set; }
        public string NickName { get; set; }
        public Gender? Gender { get; set; }
        public string AvatarUrl { get; set; }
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
