/*
 * Builds the network endpoints from one host prefix plus a port and a path. The host comes from
 * the TRADER_SERVER environment variable when it is set, with built-in defaults otherwise.
 */
namespace TraderMobileDroid.Constant
{
    /// <summary>
    /// 网络请求常量类
    /// </summary>
    public class NetConstants
    {
        // TRADER_SERVER（如 http://127.0.0.1）设置时替换所有地址的协议和主机，端口和路径不变
        private static readonly string DOMAIN_HTTPS = System.Environment.GetEnvironmentVariable("TRADER_SERVER") ?? "https://203.0.113.5";
        /// <summary>
        /// Both prefixes read the same variable, so when it is set, the scheme it carries is used
        /// for the HTTPS and HTTP endpoints alike.
        /// </summary>
        private static readonly string DOMAIN_HTTP = System.Environment.GetEnvironmentVariable("TRADER_SERVER") ?? "http://203.0.113.5";

        public NetConstants()
        { }

        /// <summary>
        /// Static initializers run in declaration order, so the two domain fields must stay above
        /// every field that uses them.
        /// </summary>
        public static readonly string APIREQUEST_IP_PORT = DOMAIN_HTTPS + ":" + "6005" + "/";

        // 获取出口ip后返回 apiRequest 的调用地址
        public static readonly string GET_API_URL = "/api/data/GetApiUrl";

        //6001	身份验证
        //6002	有关产品的静态数据，基本数据，行情，k线，和一些静态数据（假期数据，zerod等）
        //6003	SignalR服务器
        //6004	新闻WebAPI
        //6005	中间服务器

        // SignalR Server
        public static readonly string HUB_NAME = "ForexHub";
        public static readonly string HUB_URL = DOMAIN_HTTPS + ":" + "6003" + "/signalr";

        // 新闻详情
        public static readonly string NEWS_BASE_URI = DOMAIN_HTTPS + ":" + "6007" + "/mobile/news?id=";

        // 身份认证
        public static readonly string AUTH_URL = DOMAIN_HTTP + ":" + "5000" + "/token";

        // 规则页（6007）
        public static readonly string DUTY_URL = DOMAIN_HTTPS + ":" + "6007" + "/mobile/duty";
    }
}
