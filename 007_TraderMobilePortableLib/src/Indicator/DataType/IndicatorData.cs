using System.Collections.Generic;

namespace TraderMobilePortableLib.Indicator.DataType
{
    /// <summary>
    /// UI界面数据
    /// </summary>
    public class IndicatorData
    {
        /// <summary>
        /// 指标名称
        /// </summary>
        public string IndicatorName { get; set; }
        /// <summary>
        /// 当前指标参数值
        /// </summary>
        public IList<double> Current { get; set; }
        /// <summary>
        /// 重复次数
        /// </summary>
        public int LimitRepeatCount { get; set; }

        /// <summary>
        /// 叠加到主图
        /// </summary>
        public bool Overlay { get; set; }

        /// <summary>
        /// 选中
        /// </summary>
        public bool IsSelect { get; set; }

   
    }
}
