/*
 * Signals a data file whose format cannot be read, optionally carrying the underlying exception as
 * its inner cause.
 */
using System;

namespace PortableTechnicalAnalysis
{
    /// <summary>
    /// 数据文件格式不支持。
    /// </summary>
    public class FileFormatNotSupportedException : Exception
    {
        public FileFormatNotSupportedException(string msg)
            : base(msg)
        {

        }

        public FileFormatNotSupportedException(string msg, Exception e)
            : base(msg, e)
        {

        }
    }
}
