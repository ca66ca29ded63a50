/*
 * Keeps an editable in-memory copy of overlay indicator parameters loaded from
 * IIndicatorParamStore. The UI can add, delete, reset and edit parameter repeats, and the changes
 * are written back on save. Each indicator's repeats are stored flattened in
 * IndicatorData.Current, where repeat r fills indices r*keys.Length through
 * r*keys.Length+keys.Length-1 in the order of GetDefaultKeys. InitIndicatorsInfo has to run before
 * the section-based methods, because they index IndicatorDataList directly. Structural edits raise
 * PropertyChanged with the whole list, while UpdateIndicatorParameterValue raises nothing.
 */
using System;
using System.Collections.Generic;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobilePortableLib.Indicator.DataType;
using TraderMobilePortableLib.Indicator.Interface;

namespace TraderMobilePortableLib.Indicator.ViewModel
{
    /// <summary>
    /// 叠加指标视图ViewModel类
    /// </summary>
    public class OverlayIndicatorViewModel : IOverlayIndicatorViewModel
    {
        /// <summary>
        /// 叠加指标参数存储器
        /// </summary>
        private IIndicatorParamStore _indicatorParamStore;

        /// <summary>
        /// 叠加指标数据
        /// </summary>
        public List<IndicatorData> IndicatorDataList { get; private set; }

        /// <summary>
        /// 改变信息 回调
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="indicatorParamStore">叠加指标参数存储器</param>
        public OverlayIndicatorViewModel(IIndicatorParamStore indicatorParamStore)
        {
            _indicatorParamStore = indicatorParamStore;
            //叠加指标数据
            IndicatorDataList = new List<IndicatorData>();
        }

        /// <summary>
        /// 初始景指标信息 
        /// </summary>
        public void InitIndicatorsInfo()
        {
            // Clearing first makes a repeat call reload from the store instead of appending, and
            // it discards any unsaved edits.
            IndicatorDataList.Clear();
            //叠加指标名称
            string[] overlayIndicatorNames = _indicatorParamStore.GetOverlayIndicatorNames();
            foreach (var indicatorName in overlayIndicatorNames)
            {
                IndicatorData indicatorData = new IndicatorData();
                indicatorData.IndicatorName = indicatorName;
                //当前指标参数值
                indicatorData.Current = GetParameterValues(_indicatorParamStore.GetCurrentParameters(indicatorName), indicatorData.IndicatorName);
                //指标重复限制
                indicatorData.LimitRepeatCount = _indicatorParamStore.GetIndicatorLimitRepeatCount(indicatorName);
                //指标勾选状态
                indicatorData.IsSelect = _indicatorParamStore.IsSelect(indicatorName);
                IndicatorDataList.Add(indicatorData);
            }
            OnPropertyChanged("IndicatorDataList", IndicatorDataList);
        }

        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<double> GetParameterValues(IList<IDictionary<string, double>> list, string indicatorNaem)
        {
            // Flattens the stored repeats in key order. For example, repeats {a:5,b:10} and
            // {a:20,b:30} with keys [a,b] give [5,10,20,30]. Keys present in a dictionary but not
            // in keys are not read.
            List<double> values = new List<double>();
            String[] keys = _indicatorParamStore.GetDefaultKeys(indicatorNaem);
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = 0; j < keys.Length; j++)
                {
                    values.Add(list[i][keys[j]]);
                }
            }

            return values;
        }


        /// <summary>
        /// 添加指标行
        /// </summary>
        /// <param name="section">节类型</param>
        public void AddIndicatorLine(int section)
        {
            string indicatorName = IndicatorDataList[section].IndicatorName;
            String []keys=_indicatorParamStore.GetDefaultKeys(indicatorName);
            // Compares the repeat count, derived from the flat value count and the key count,
            // against LimitRepeatCount.
            if (IndicatorDataList[section].Current.Count / keys.Length >= IndicatorDataList[section].LimitRepeatCount)
                return;
            // Appends one repeat of default values. Example with 2 keys and a limit of 3: at 4
            // values, 4/2=2 is below 3, so Current grows to 6; at 6 values, 6/2=3 returns early
            // with no event.
            for (int i = 0; i < keys.Length;i++)
                IndicatorDataList[section].Current.Add(_indicatorParamStore.GetDefault(indicatorName, keys[i]));

            // Adding a repeat also marks the indicator as selected.
            IndicatorDataList[section].IsSelect = true;
            OnPropertyChanged("IndicatorDataList", IndicatorDataList);
        }

        /// <summary>
        /// 删除指标
        /// </summary>
        /// <param name="section">节类型</param>
        public void DeleteIndicator(int section)
        {
            String indicatorName = IndicatorDataList[section].IndicatorName;
            // Empties every repeat but leaves IsSelect as it is. On save, an empty list is still
            // treated as unselected and its stored values are removed.
            IndicatorDataList[section].Current.Clear();
            OnPropertyChanged("IndicatorDataList", IndicatorDataList);
        }

        /// <summary>
        /// 删除指标 重复行
        /// </summary>
        /// <param name="section">节类型</param>
        /// <param name="row">行类型</param>
        public void DeleteIndicatorRepeat(int section, int row)
        {
            string indicatorName = IndicatorDataList[section].IndicatorName;
            String[] keys = _indicatorParamStore.GetDefaultKeys(indicatorName);
            // Removes the whole repeat that holds the value at the flat index row.
            int start = row / keys.Length * keys.Length;
            // Each RemoveAt at the same start shifts the next value down, so keys.Length removals
            // take out one whole repeat. For example, with 3 keys and row 4, start is 3 and
            // indices 3 to 5 are removed.
            for (int i = 0; i < keys.Length; i++)
                IndicatorDataList[section].Current.RemoveAt(start);
            // Deleting the last repeat unselects the indicator.
            if (IndicatorDataList[section].Current.Count == 0)
                IndicatorDataList[section].IsSelect = false;
            OnPropertyChanged("IndicatorDataList", IndicatorDataList);
        }

        /// <summary>
        /// 更新指标参数值
        /// </summary>
        /// <param name="value">修改值</param>
        public void UpdateIndicatorParameterValue(int section, int row, int value)
        {
            // row is a flat index into Current, not a repeat index. The int value is stored as a
            // double, and no PropertyChanged is raised.
            IndicatorDataList[section].Current[ row] = value;
        }

        /// <summary>
        /// 保存指标改变
        /// </summary>
        public void SaveIndicatorChange()
        {
            for (int section = 0; section < IndicatorDataList.Count; section++)
            {
                IndicatorData indicatorData = IndicatorDataList[section];
                // An indicator with no values is saved as unselected and its stored values are
                // removed, whatever IsSelect says.
                if (indicatorData.Current.Count == 0)
                {
                    _indicatorParamStore.SetSelectStatus(indicatorData.IndicatorName, false);
                _indicatorParamStore.RemoveIndicatorValue(indicatorData.IndicatorName,1000);
                }
                else
                {
                    _indicatorParamStore.SetSelectStatus(indicatorData.IndicatorName, indicatorData.IsSelect);
                // Regroups the flat values into one dictionary per repeat before storing them.
                _indicatorParamStore.SaveCurrentValue(indicatorData.IndicatorName, CurrentValueConvertSave(indicatorData.IndicatorName,indicatorData.Current));

                }
            }
            // Called once, after every indicator has been written to the store.
            _indicatorParamStore.Save();
        }



        /// <summary>
        /// 设置指标参数为默认值
        /// </summary>
        /// <param name="section"></param>
        public void SetDefaultParameters(int section)
        {
            IndicatorData indicatorData = IndicatorDataList[section];
            String[] keys = _indicatorParamStore.GetDefaultKeys(indicatorData.IndicatorName);
            List<double> values = new List<double>();
            for (int i = 0; i < keys.Length; i++)
            {
                values.Add(_indicatorParamStore.GetDefault(indicatorData.IndicatorName, keys[i]));
            }
            // Replaces Current with a new list holding exactly one default repeat, so all other
            // repeats are dropped.
            indicatorData.Current = values;
            indicatorData.IsSelect = true;
            OnPropertyChanged("IndicatorDataList", IndicatorDataList);
        }

        public void SetDefaultParameterRepeat(int indicatorIndex,int repeatIndex)
        {
            IndicatorData indicatorData = IndicatorDataList[indicatorIndex];
            String[] keys = _indicatorParamStore.GetDefaultKeys(indicatorData.IndicatorName);
            List<double> values = new List<double>();
            for (int i = 0; i < keys.Length; i++)
            {
                // Overwrites only repeat repeatIndex. For example, with 2 keys and repeatIndex 1,
                // indices 2 and 3 are written.
                indicatorData.Current[repeatIndex * keys.Length + i] = _indicatorParamStore.GetDefault(indicatorData.IndicatorName, keys[i]);
            }
            indicatorData.IsSelect = true;
            OnPropertyChanged("IndicatorDataList", IndicatorDataList);
        }
        private IList<IDictionary<string, double>> CurrentValueConvertSave(string indicatorName, IList<double> indicatorCurrent)
        {
            List<IDictionary<string, double>> values = new List<IDictionary<string, double>>();
            String[] keys = _indicatorParamStore.GetDefaultKeys(indicatorName);
            // Integer division drops a trailing partial repeat. For example, 5 values with 2 keys
            // give 2 dictionaries built from the first 4 values.
            int repeatCount = indicatorCurrent.Count / keys.Length;
            for (int i = 0; i < repeatCount; i++)
            {
                IDictionary<string, double> dictionary = new Dictionary<string, double>();
                for (int j = 0; j < keys.Length; j++)
                {
                    dictionary.Add(keys[j], indicatorCurrent[i * keys.Length + j]);
                }
                values.Add(dictionary);
            }
            return values;
        }

        /// <summary>
        /// 发送参数值改变信息
        /// </summary>
        /// <param name="propName"></param>
        /// <param name="data"></param>
        private void OnPropertyChanged(string propName, dynamic data)
        {
            // Copying to a local before the null check means a concurrent unsubscribe cannot null
            // the handler between the check and the call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(propName, data);
            }
        }

        /// <summary>
        /// 获取指标参数值参数范围
        /// </summary>
        /// <returns></returns>
        public int[] GetIndicatorParameterRange( int indidcatorIndex,int repeatIndex)
        {
            IndicatorData indicatorData = IndicatorDataList[indidcatorIndex];
            String[] keys = _indicatorParamStore.GetDefaultKeys(indicatorData.IndicatorName);
          // repeatIndex is used here as a flat value index, and the modulo picks its key. For
          // example, with 3 keys, index 4 selects keys[1].
          return  _indicatorParamStore.GetRange(indicatorData.IndicatorName, keys[repeatIndex%keys.Length]);
        }
    }
}
