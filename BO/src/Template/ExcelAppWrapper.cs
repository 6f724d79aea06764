/*
 * Wraps the Excel window that holds a template. getNativeWindow builds, once, a NativeWindow on
 * the window's handle to serve as a dialog owner. getRangeValue reads the first cell of a range by
 * converting the address to row and column positions.
 */
using System;
using System.Windows.Forms;
using ExcelStandIn;

namespace BO.Template
{
    /// <summary>
    /// 模板所在的Excel窗口
    /// </summary>
    public class ExcelAppWrapper
    {
        private readonly ExcelWindow m_oWindow;
        private NativeWindow m_oNativeWindow;

        internal ExcelAppWrapper(ExcelWindow oWindow)
        {
            m_oWindow = oWindow;
        }

        /// <summary>
        /// Excel窗口的句柄，作为对话框的所有者
        /// </summary>
        public NativeWindow getNativeWindow()
        {
            // Locking on the instance keeps two callers from each creating a NativeWindow.
            lock (this)
            {
                if (m_oNativeWindow == null)
                {
                    m_oNativeWindow = new NativeWindow();
                    // The handle is read through the window's Invoke; later calls reuse the cached
                    // object.
                    m_oNativeWindow.AssignHandle((IntPtr)m_oWindow.Invoke(new Func<IntPtr>(delegate { return m_oWindow.Handle; })));
                }
                return m_oNativeWindow;
            }
        }

        /// <summary>
        /// 区域左上角单元格的值，空单元格为null
        /// </summary>
        public object getRangeValue(string strSheetName, string strRangeAddress)
        {
            ExcelPositionInfo position = new ExcelPositionInfo(strSheetName, strRangeAddress);
            return m_oWindow.GetValue(strSheetName, position.getStartRowPostion(), position.getStartColumnPostion());
        }
    }
}
