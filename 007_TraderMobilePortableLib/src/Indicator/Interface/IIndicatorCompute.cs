using System.Collections.Generic;

using PortableTechnicalAnalysis;

namespace TraderMobilePortableLib.Indicator.Interface
{
    /// <summary>
    /// 指标计算接口
    /// </summary>
    public interface IIndicatorCompute
    {
        /// <summary>
        /// 指定数据起止范围
        /// </summary>
        /// <param name="qb">Quote数据</param>
        /// <param name="startIndex">起始位置</param>
        /// <param name="endIndex">结束位置</param>
        /// <param name="parameters">参数</param>
        /// <param name="oldValue">已经计算的值</param>
        IDictionary<string, IList<double>> Update(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue);
        /// <summary>
        /// 指定数据末尾增量
        /// </summary>
        /// <param name="qb"></param>
        /// <param name="parameters"></param>
        /// <param name="oldValue">已经计算的值</param>
        IDictionary<string, IList<double>> Update(IQuoteBasic qb, IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue);
        /// <summary>
        /// 指定数据起始范围
        /// </summary>
        /// <param name="qb"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IDictionary<string, IList<double>> Compute(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<string, double> parameters);
        /// <summary>
        /// 指定全部数据
        /// </summary>
        /// <param name="qb"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IDictionary<string, IList<double>> Compute(IQuoteBasic qb, IDictionary<string, double> parameters);

        /// <summary>
        /// 指标名
        /// </summary>
        string IndicatorName { get; }

    }
}
