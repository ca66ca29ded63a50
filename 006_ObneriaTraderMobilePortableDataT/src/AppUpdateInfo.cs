/*
 * Holds the details of an app update, including whether it is forced, with no logic of its own.
 */
using System;

namespace Obneria.TraderMobilePortableDataType
{
    public class AppUpdateInfo
    {
        public string Version { get; set; }
        public string Description { get; set; }

        public string DownloadUrl { get; set; }
        public bool Forced { get; set; }
    }
}
