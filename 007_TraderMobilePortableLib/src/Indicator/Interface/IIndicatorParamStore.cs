using System.Collections.Generic;

namespace TraderMobilePortableLib.Indicator.Interface
{
    /// <summary>
    /// Keeps per-indicator parameters as a list of argument sets, one per repeat of the same
    /// indicator, so the same indicator can be drawn several times.
    /// </summary>
    public interface IIndicatorParamStore
    {
        /// <summary>
        /// 获取缺省值
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <param name="argName"></param>
        /// <returns></returns>
        int GetDefault(string indicatorName, string argName);

        /// <summary>
        /// 获取当前的值
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <returns></returns>
        IList<IDictionary<string, double>> GetCurrentParameters(string indicatorName);

        /// <summary>
        /// 取值的范围
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <param name="argName"></param>
        /// <returns></returns>
        int[] GetRange(string indicatorName, string argName);

        /// <summary>
        /// 更新当前的值
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <param name="argName"></param>
        /// <param name="val"></param>
        void Update(string indicatorName, string argName, int index, int val);

        /// <summary>
        /// 保存当前的值
        /// </summary>
        void Save();

        /// <summary>
        /// 获取指标的重复次数限制
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <returns></returns>
        int GetIndicatorLimitRepeatCount(string indicatorName);

        /// <summary>
        /// Overlay indicators are drawn on the price chart rather than in a separate panel.
        /// </summary>
        bool IsOverlay(string indicatorName);

        bool IsSelect(string indicatorName);
        void SetSelectStatus(string indicatorName, bool isSelect);
        /// <summary>
        /// Adds one more repeat, capped by GetIndicatorLimitRepeatCount.
        /// </summary>
        void AddIndicatorValue(string indicatorName);
        string[] GetOverlayIndicatorNames();
        /// <summary>
        /// The default index is used when the caller does not name a repeat.
        /// </summary>
        void RemoveIndicatorValue(string indicatorName, int index = 1000);
        string[] GetDefaultKeys(string indicatorName);
        void SaveCurrentValue(string indicatorName, IList<IDictionary<string, double>> currentValue);
    }
}
