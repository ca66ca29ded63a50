using System.Collections.Generic;

using TraderMobilePortableLib.Indicator.DataType;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Indicator.Interface
{
    /// <summary>
    /// Edits the overlay indicator list by position: indicatorIndex picks the indicator,
    /// repeatIndex picks one copy of its parameters.
    /// </summary>
    public interface IOverlayIndicatorViewModel
    {
        /// <summary>
        /// 指标数据列表
        /// </summary>
        List<IndicatorData> IndicatorDataList { get; }

        /// <summary>
        /// Raised after the list or its parameters change.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 初始化指标列表
        /// </summary>
        void InitIndicatorsInfo();

        /// <summary>
        /// 增加指标值
        /// </summary>
        /// <param name="indicatorIndex"></param>
        void AddIndicatorLine(int indicatorIndex);

        /// <summary>
        /// 删除指标
        /// </summary>
        /// <param name="indicatorIndex"></param>
        void DeleteIndicator(int indicatorIndex);

        /// <summary>
        /// 删除指标值
        /// </summary>
        /// <param name="indicatorIndex"></param>
        /// <param name="repeatIndex"></param>
        void DeleteIndicatorRepeat(int indicatorIndex, int repeatIndex);

        /// <summary>
        /// 更新参数
        /// </summary>
        /// <param name="indicatorIndex"></param>
        /// <param name="repeatIndex"></param>
        /// <param name="value"></param>
        void UpdateIndicatorParameterValue(int indicatorIndex, int repeatIndex, int value);

        /// <summary>
        /// 获取指标参数范围
        /// </summary>
        /// <param name="indidcatorIndex"></param>
        /// <returns></returns>
        int[] GetIndicatorParameterRange(int indidcatorIndex, int repeatIndex);

        /// <summary>
        /// 设置指标的缺省参数
        /// </summary>
        /// <param name="indicatorIndex"></param>
        void SetDefaultParameters(int indicatorIndex);

        /// <summary>
        /// 设置指标参数的缺省参数
        /// </summary>
        /// <param name="indicatorIndex"></param>
        void SetDefaultParameterRepeat(int indicatorIndex, int repeatIndex);

        /// <summary>
        /// 保存参数
        /// </summary>
        void SaveIndicatorChange();
    }
}
