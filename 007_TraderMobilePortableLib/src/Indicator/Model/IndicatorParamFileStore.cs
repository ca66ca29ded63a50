/*
 * Keeps per-indicator parameter settings, read from indicator_args.json in the data directory when
 * the single shared instance is first created. Callers can query and edit them in memory, and the
 * whole set is written back as JSON only when Save is called. The settings live in one dictionary
 * from indicator name to IndicatorInfo. In each entry, Default maps every argument to its
 * defaultValue, min and max, and Current holds one argument map per configured instance of the
 * indicator. Save, Update and the range, default, key and current-parameter getters lock on the
 * instance; the other members do not take that lock.
 */
using static LogInterface.Logs;
using Newtonsoft.Json;
using PortableTechnicalAnalysis.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using TraderMobilePortableLib.Indicator.Interface;

namespace TraderMobilePortableLib.Indicator.Model
{
    /// <summary>
    /// 使用文件存储的方法
    /// </summary>
    public class IndicatorParamFileStore : IIndicatorParamStore
    {
        private const string CURRENT = "current";
        private const string DEFAULT = "default";
        /// <summary>
        /// Keys inside each Default argument entry: the starting value and the two ends of its
        /// allowed range.
        /// </summary>
        private const string DEFAULTVALUE = "defaultValue";
        private const string MIN = "min";
        private const string MAX = "max";

        /// <summary>
        /// 文件操作的接口对象
        /// </summary>
        private IFileOperation _iFileOp;

        /// <summary>
        /// 数据对象
        /// </summary>
        private Dictionary<string, IndicatorInfo> _indicatorArgs;

        /// <summary>
        /// The one shared instance, built on the first GetInstance call and kept for the life of
        /// the process.
        /// </summary>
        private static IndicatorParamFileStore _instance;
        /// <summary>
        /// Guards creation of the shared instance.
        /// </summary>
        private static object _syncInstance = new object();

        /// <summary>
        /// Per-instance lock taken around the settings dictionary by Save, Update and several
        /// getters.
        /// </summary>
        private object _syncThis = new object();

        /// <summary>
        /// 获取一个实例
        /// </summary>
        /// <param name="fileOp"></param>
        /// <returns></returns>
        public static IndicatorParamFileStore GetInstance(IFileOperation fileOp)
        {
            // Double-checked creation: the unlocked test skips locking once the instance exists,
            // and the second test inside the lock stops two racing first callers from each
            // building one. The fileOp argument is used only by the call that creates the
            // instance; later calls ignore it.
            if (_instance == null)
            {
                lock (_syncInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new IndicatorParamFileStore(fileOp);
                        return _instance;
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 构造方法，必须传入文件的操作对象
        /// </summary>
        private IndicatorParamFileStore(IFileOperation fileOp)
        {
            // The file-operation object is kept for Save, which writes back to the same path.
            _iFileOp = fileOp;

            // The file name is appended directly to the directory string, with no separator added
            // between them.
            var json = _iFileOp.ReadFile(_iFileOp.GetDataFileDirectory() + "indicator_args.json");

            // The whole file is parsed during construction. A read or parse failure therefore
            // propagates out of GetInstance, and no instance is stored.
            _indicatorArgs = JsonConvert.DeserializeObject<Dictionary<string, IndicatorInfo>>(json);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // Serialises the full dictionary, including every in-memory edit made since loading,
            // and passes it to WriteFile under the same path it was read from.
            lock (_syncThis)
            {
                try
                {
                    var serializeStr = JsonConvert.SerializeObject(_indicatorArgs);
                    var indiccatorFile = _iFileOp.GetDataFileDirectory() + "indicator_args.json";
                    _iFileOp.WriteFile(indiccatorFile, serializeStr);
                }
                catch (System.Exception ex)
                {
                    // A failed write is only logged as a warning. Callers are not told, and the
                    // in-memory settings stay as they are.
                    LogFactory.GetLogger<IndicatorParamFileStore>().Warn(ex, "save indicator param error. ");
                }
            }
        }

        /// <summary>
        /// 更新一个指标参数
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <param name="argName"></param>
        /// <param name="index"></param>
        /// <param name="val"></param>
        public void Update(String indicatorName, String argName, int index, int val)
        {
            lock (_syncThis)
            {
                // The argument must already exist in that entry, so new arguments cannot be
                // created here. An index outside the Current list fails in the list lookup before
                // this check can report it.
                if (!_indicatorArgs.ContainsKey(indicatorName) || !_indicatorArgs[indicatorName].Current[index].ContainsKey(argName))
                {
                    throw new ArgumentException("key not found. indicator Name: " + indicatorName + ", argument name: " + argName);
                }

                // The int is stored as a double in the in-memory map; nothing reaches the file
                // until Save.
                _indicatorArgs[indicatorName].Current[index][argName] = val;
            }
        }

        /// <summary>
        /// 获取范围值，范围min和max使用一个int数组返回
        /// </summary>
        public int[] GetRange(String indicatorName, String argName)
        {
            lock (_syncThis)
            {
                // Only the indicator name is checked here; an unknown argument name fails in the
                // Default lookup instead.
                if (!_indicatorArgs.ContainsKey(indicatorName))
                {
                    throw new ArgumentException("key not found. indicator Name: " + indicatorName + ", argument name: " + argName);
                }

                var info = _indicatorArgs[indicatorName];

                var minVal = info.Default[argName][MIN];
                var maxVal = info.Default[argName][MAX];

                // Returned as a two-element array, min first and max second.
                return new int[] { minVal, maxVal };
            }
        }

        /// <summary>
        /// 获取默认值
        /// </summary>
        public int GetDefault(String indicatorName, String argName)
        {
            lock (_syncThis)
            {
                if (!_indicatorArgs.ContainsKey(indicatorName) || !_indicatorArgs[indicatorName].Default.ContainsKey(argName))
                {
                    throw new ArgumentException("key not found. indicator Name: " + indicatorName + ", argument name: " + argName);
                }

                // Reads the argument's defaultValue entry from the Default section.
                return _indicatorArgs[indicatorName].Default[argName][DEFAULTVALUE];
            }
        }

        /// <summary>
        /// 获取指标参数的名称
        /// </summary>
        public String[] GetDefaultKeys(String indicatorName)
        {
            lock (_syncThis)
            {
                if (!_indicatorArgs.ContainsKey(indicatorName))
                {
                    throw new ArgumentException("key not found. indicator Name: " + indicatorName);
                }

                // Names come from Default, so they cover every argument the indicator accepts, not
                // only those present in Current.
                return _indicatorArgs[indicatorName].Default.Keys.ToArray();
            }
        }

        /// <summary>
        /// 当前的参数
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <returns></returns>
        public IList<IDictionary<String, double>> GetCurrentParameters(String indicatorName)
        {
            lock (_syncThis)
            {
                if (!_indicatorArgs.ContainsKey(indicatorName))
                {
                    throw new ArgumentException("key not found. indicator Name: " + indicatorName);
                }

                // Returns the stored list itself. Changes a caller makes to it or to its maps
                // alter the settings that Save writes.
                return _indicatorArgs[indicatorName].Current;
            }
        }

        /// <summary>
        /// 当前指标可以画出曲线的框数
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <returns></returns>
        public int GetIndicatorLimitRepeatCount(String indicatorName)
        {
            if (!_indicatorArgs.ContainsKey(indicatorName))
            {
                throw new ArgumentException("key not found. indicator Name: " + indicatorName);
            }

            // Used by AddIndicatorValue as the bound on how many parameter sets Current may hold.
            return _indicatorArgs[indicatorName].LimitRepeatCount;
        }

        /// <summary>
        /// 判断是否是叠加指标
        /// </summary>
        public bool IsOverlay(String indicatorName)
        {
            if (!_indicatorArgs.ContainsKey(indicatorName))
            {
                throw new ArgumentException("key not found. indicator Name: " + indicatorName);
            }
            return _indicatorArgs[indicatorName].Overlay;
        }

        /// <summary>
        /// 用户是否选中了这个指标
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <returns></returns>
        public bool IsSelect(String indicatorName)
        {
            if (!_indicatorArgs.ContainsKey(indicatorName))
            {
                throw new ArgumentException("key not found. indicator Name: " + indicatorName);
            }
            return _indicatorArgs[indicatorName].IsSelect;
        }

        /// <summary>
        /// 设置是否选中
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <param name="isSelect"></param>
        public void SetSelectStatus(String indicatorName, bool isSelect)
        {
            if (!_indicatorArgs.ContainsKey(indicatorName))
            {
                throw new ArgumentException("key not found. indicator Name: " + indicatorName);
            }
            // Held in memory only until Save.
            _indicatorArgs[indicatorName].IsSelect = isSelect;
        }

        /// <summary>
        /// add a indicator params. 添加的时候小于最大值，删除的时候不能小于1个。
        /// </summary>
        /// <param name="indicatorName"></param>
        public void AddIndicatorValue(String indicatorName)
        {
            if (!_indicatorArgs.ContainsKey(indicatorName))
            {
                throw new ArgumentException("key not found. indicator Name: " + indicatorName);
            }
            var indicatorInfo = _indicatorArgs[indicatorName];

            // Adding is refused silently once Count + 1 reaches the limit, so this method grows
            // Current to at most LimitRepeatCount − 1 entries. Example with limit 3: at count 1, 2
            // < 3 and one set is added; at count 2, 3 ≥ 3 and nothing changes.
            if (indicatorInfo.Current.Count + 1 >= indicatorInfo.LimitRepeatCount)
            {
                return;
            }

            //使用默认的属性值
            var @default = indicatorInfo.Default;

            IDictionary<String, double> currentVal = new Dictionary<string, double>();

            foreach (var item in @default)
            {
                // Each new set starts from the defaultValue of every argument in Default,
                // converted from int to double.
                currentVal.Add(item.Key, item.Value[DEFAULTVALUE]);
            }

            // Appended at the end, so it takes the next index used by Update and
            // RemoveIndicatorValue.
            indicatorInfo.Current.Add(currentVal);
        }

        /// <summary>
        /// remove a indicator params. 添加的时候小于最大值，删除的时候不能小于1个。
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <param name="index"></param>
        public void RemoveIndicatorValue(String indicatorName, int index = 1000)
        {
            if (!_indicatorArgs.ContainsKey(indicatorName))
            {
                throw new ArgumentException("key not found. indicator Name: " + indicatorName);
            }
            IList<IDictionary<String, double>> info = _indicatorArgs[indicatorName].Current;

            // The value 1000, which is also the default, clears every set instead of removing one.
            if (index == 1000)
            {
                info.Clear();
                return;
            }

            // Only indices past the end are rejected here.
            if (index >= info.Count)
            {
                throw new ArgumentException("index out of list: " + index);
            }
            // Later sets shift down by one, so their indices change.
            info.RemoveAt(index);
        }

        /// <summary>
        /// 修改当前的值
        /// </summary>
        /// <param name="indicatorName"></param>
        /// <param name="currentValue"></param>
        public void SaveCurrentValue(String indicatorName, IList<IDictionary<String, double>> currentValue)
        {
            if (!_indicatorArgs.ContainsKey(indicatorName))
            {
                throw new ArgumentException("key not found. indicator Name: " + indicatorName);
            }

            // Replaces the stored list with the caller's own list, which stays shared with the
            // caller; nothing is saved until Save.
            _indicatorArgs[indicatorName].Current = currentValue;
        }

        /// <summary>
        /// 获取所有叠加显示的指标名称
        /// </summary>
        /// <returns></returns>
        public String[] GetOverlayIndicatorNames()
        {
            List<String> names = new List<string>();
            // Names appear in the dictionary's enumeration order.
            foreach (var kvItem in _indicatorArgs)
            {
                if (kvItem.Value.Overlay)
                {
                    names.Add(kvItem.Key);
                }
            }
            return names.ToArray();
        }
    }

    /// <summary>
    /// 指标的对象
    /// 因为指标的参数需要动态修改，所以返回这个对象
    /// </summary>
    class IndicatorInfo
    {
        /// <summary>
        /// For each argument name, the defaultValue, min and max read from the file.
        /// </summary>
        public IDictionary<String, IDictionary<String, int>> Default { set; get; }
        /// <summary>
        /// One argument-to-value map per instance of the indicator; its positions are the indices
        /// taken by Update and RemoveIndicatorValue.
        /// </summary>
        public IList<IDictionary<String, double>> Current { set; get; }
        /// <summary>
        /// Limit checked by AddIndicatorValue.
        /// </summary>
        public int LimitRepeatCount { set; get; }
        /// <summary>
        /// Indicators with this set are the ones listed by GetOverlayIndicatorNames.
        /// </summary>
        public bool Overlay { set; get; }

        /// <summary>
        /// 用户是否选中了这个指标
        /// </summary>
        public bool IsSelect { set; get; }
    }
}
