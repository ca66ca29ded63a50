using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib.Indicator.Interface;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Interface
{
    /// <summary>
    /// Quote series for one symbol and interval, with indicators kept per chart name.
    /// </summary>
    public interface IQuoteBasicExt
    {
        /// <summary>
        /// 商品
        /// </summary>
        String Symbol { get; }
        /// <summary>
        /// 周期
        /// </summary>
        int Interval { get; }

        /// <summary>
        /// 指定symbol,interval
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="interval"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        Task<IQuoteBasic> GetQuoteBasic(String symbol, int interval, int timeout = 10000);
        /// <summary>
        /// 传入实时数据，通过this.Interval确定插入或更新数据
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="time"></param>
        /// <param name="currentPrice"></param>
        void AppendRealtimeData(String symbol, long time, double currentPrice);

        /// <summary>
        /// 指定
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="indicatorName"></param>
        /// <param name="indicatorCompute"></param>
        void AddIndicator(string chart, string indicatorName, IIndicatorCompute indicatorCompute);
        /// <summary>
        /// 指定
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="indicatorName"></param>
        void RemoveIndicator(string chart, string indicatorName);
        /// <summary>
        /// 清除所有指标
        /// </summary>
        /// <param name="chart"></param>
        void ClearIndicator(string chart);
        /// <summary>
        /// 指定
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="indicatorName"></param>
        /// <param name="indicatorParams">指定参数，一定要在范围内，不然会报错。</param>
        /// <returns></returns>
        IDictionary<string, IList<double>> ComputeIndicator(string chart, string indicatorName, IDictionary<string, double> indicatorParams);
        /// <summary>
        /// save
        /// </summary>
        void Save();
        /// <summary>
        /// load
        /// </summary>
        /// <returns></returns>
        IList<IQuoteBasic> Load();

        /// <summary>
        /// Raised when realtime data changes the series.
        /// </summary>
        event DataUpdatedEventHandler OnDataUpdated;
    }
}
