namespace PortableCSharpLib
{
    public static class Client
    {
        /// <summary>
        /// The client kind a request is made for. GetProductMetaAsync takes it as its language
        /// number, and this client shows Chinese (1).
        /// </summary>
        public static class BusinessType
        {
            public const int TraderMobile = 1;
        }
    }
}
