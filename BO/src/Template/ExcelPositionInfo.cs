/*
 * Locates a definition item in the template workbook by sheet name and A1-style address, and
 * derives from the address the 1-based inclusive bounds the rest of the code works with. The
 * address string is the only stored geometry: Position parses it again on every call, and the row,
 * column and count helpers all go through Position. Sub-range helpers build new address strings
 * for the row, column and cross-table layouts, which callers turn into copies with CloneByAddress.
 * getAroundCellInfo reads a neighbouring cell through the static ExcelWindow, which has to be set
 * before that call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BO.Template
{
    /// <summary>
    /// 定义项在工作表上的位置模式
    /// </summary>
    public enum enumExcelPositionInfoStyle
    {
        /// <summary>
        /// The numeric values are saved as RTFS.DbOccurNo and RTTS.DbStyle and cast back on load,
        /// so inserting or reordering members changes the meaning of saved templates.
        /// </summary>
        normal = 0,
        /// <summary>按行：标题在数据区上方，每列一个定义项</summary>
        group,
        /// <summary>按列：标题在数据区左侧，每行一个定义项</summary>
        column,
        /// <summary>交叉表：列标、行标和数据区</summary>
        cross,
        /// <summary>垂直方向：区域拆为单个单元格，各自定义</summary>
        Vertical,
        /// <summary>单一数据项</summary>
        epiStyle_DataStore,
        BlockDown,
        BlockRight,
        NoExcelPositionInfo
    }

    /// <summary>
    /// 定义项在模板工作簿中的位置：工作表名、A1地址（"B2"或"B2:D5"）、区域名和位置模式。
    /// 行号、列号均从1开始。
    /// </summary>
    [Serializable]
    public class ExcelPositionInfo
    {
        private string m_strSheetName;
        private string m_strRangeAddress;
        private string m_strRangeName;
        private enumExcelPositionInfoStyle m_eExcelPositionInfoStyle = enumExcelPositionInfoStyle.normal;

        /// <summary>
        /// 读取单元格内容的Excel窗口，由ExcelAppWrapper设置；getAroundCellInfo使用
        /// </summary>
        internal static ExcelStandIn.ExcelWindow ExcelWindow;

        public ExcelPositionInfo(string strSheetName, string strRangeAddress)
        {
            m_strSheetName = strSheetName;
            m_strRangeAddress = strRangeAddress;
        }

        public string SheetName
        {
            get { return m_strSheetName; }
        }

        public string RangeAddress
        {
            get { return m_strRangeAddress; }
        }

        public string RangeName
        {
            get { return m_strRangeName; }
            set { m_strRangeName = value; }
        }

        public enumExcelPositionInfoStyle ExcelPositionInfoStyle
        {
            get { return m_eExcelPositionInfoStyle; }
            set { m_eExcelPositionInfoStyle = value; }
        }

        /// <summary>
        /// 区域的四边（含）：Left/Right为首末列号，Top/Bottom为首末行号
        /// </summary>
        public Rectangle Position
        {
            get
            {
                // A single-cell address such as "B2" has no colon, so the first and last parts are
                // the same string. Example "B2:D5": Left 2, Top 2, Right 4, Bottom 5.
                string[] temp = m_strRangeAddress.Split(':');
                int iLeft = 0, iTop = 0, iRight = 0, iBottom = 0;
                CalcAddress(temp[0].ToCharArray(), ref iLeft, ref iTop);
                CalcAddress(temp[temp.Length - 1].ToCharArray(), ref iRight, ref iBottom);
                // FromLTRB stores the width as Right minus Left, so Rectangle.Right and Bottom
                // return the given last column and row. The bounds stay inclusive, which is why
                // the counts below add 1.
                return Rectangle.FromLTRB(iLeft, iTop, iRight, iBottom);
            }
        }

        /// <summary>
        /// 单元格地址（如"AB12"）换算为列号和行号
        /// </summary>
        public static void CalcAddress(char[] address, ref int column, ref int row)
        {
            column = 0;
            row = 0;
            // Column letters must be upper-case, and markers such as '$' are not stripped, because
            // every non-digit is treated as a letter. Example "AB12": A gives 1, B gives 1*26+2 =
            // 28, and the digits give row 12.
            foreach (char c in address)
            {
                if (char.IsDigit(c))
                    row = row * 10 + (c - '0');
                else
                    column = column * 26 + (c - 'A' + 1);
            }
        }

        /// <summary>
        /// 列号换算为列字母：1为"A"，27为"AA"
        /// </summary>
        public static string convertToLetter(int iColumn)
        {
            string strLetter = "";
            // Subtracting 1 before both the remainder and the division makes 26 give "Z" and 27
            // give "AA". Example 28: (27)%26 = 1 gives 'B', then (27)/26 = 1 gives 'A', result
            // "AB". Zero or a negative column gives "".
            for (; iColumn > 0; iColumn = (iColumn - 1) / 26)
            {
                strLetter = (char)('A' + (iColumn - 1) % 26) + strLetter;
            }
            return strLetter;
        }

        /// <summary>
        /// 每次产生一个新的唯一区域名
        /// </summary>
        public static string genUniqueRangeName()
        {
            // The "N" format gives 32 hex digits without hyphens, so the name holds only letters,
            // digits and one underscore.
            return "Range_" + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// 由四边（含）生成地址，单个单元格不带冒号
        /// </summary>
        private static string genAddress(int iLeft, int iTop, int iRight, int iBottom)
        {
            string strAddress = convertToLetter(iLeft) + iTop;
            if (iLeft != iRight || iTop != iBottom)
                strAddress += ":" + convertToLetter(iRight) + iBottom;
            return strAddress;
        }

        /// <summary>
        /// 同一工作表上、地址为strRangeAddress的副本
        /// </summary>
        public ExcelPositionInfo CloneByAddress(string strRangeAddress)
        {
            // MemberwiseClone keeps the sheet name, range name and style, so every copy shares the
            // original's RangeName unless the caller assigns a new one.
            ExcelPositionInfo info = (ExcelPositionInfo)MemberwiseClone();
            info.m_strRangeAddress = strRangeAddress;
            return info;
        }

        public bool IsSingle()
        {
            return getRowCount() == 1 && getColumnCount() == 1;
        }

        public int getRowCount()
        {
            Rectangle rect = Position;
            return rect.Bottom - rect.Top + 1;
        }

        public int getColumnCount()
        {
            Rectangle rect = Position;
            return rect.Right - rect.Left + 1;
        }

        public int getStartRowPostion()
        {
            return Position.Top;
        }

        public int getStartColumnPostion()
        {
            return Position.Left;
        }

        /// <summary>
        /// 区域中的每个单元格，按行依次排列
        /// </summary>
        public IList<ExcelPositionInfo> getSinglePositionList()
        {
            IList<ExcelPositionInfo> list = new List<ExcelPositionInfo>();
            Rectangle rect = Position;
            // Row-major order: "A1:B2" gives A1, B1, A2, B2.
            for (int iRow = rect.Top; iRow <= rect.Bottom; iRow++)
            {
                for (int iColumn = rect.Left; iColumn <= rect.Right; iColumn++)
                {
                    list.Add(CloneByAddress(genAddress(iColumn, iRow, iColumn, iRow)));
                }
            }
            return list;
        }

        /// <summary>
        /// 按行模式：区域中第iIndex列（从0开始）的地址
        /// </summary>
        public string getNewColumnStytleAddress(int iIndex)
        {
            Rectangle rect = Position;
            // Example on "B2:D5": iIndex 1 gives "C2:C5". iIndex is not compared with
            // getColumnCount(), so the caller keeps it in range.
            return genAddress(rect.Left + iIndex, rect.Top, rect.Left + iIndex, rect.Bottom);
        }

        /// <summary>
        /// 按列模式：区域中第iIndex行（从0开始）的地址
        /// </summary>
        public string getNewRowStytleAddress(int iIndex)
        {
            Rectangle rect = Position;
            // Example on "B2:D5": iIndex 0 gives "B2:D2".
            return genAddress(rect.Left, rect.Top + iIndex, rect.Right, rect.Top + iIndex);
        }

        /// <summary>
        /// 交叉表模式：iType为0时取列标（数据区上方第iUp行），为1时取行标（数据区左侧第iLeft列）
        /// </summary>
        public string getNewCrossStytleAddress(int iType, int iUp, int iLeft)
        {
            Rectangle rect = Position;
            // Any iType other than 0 takes the row-title branch. Example on "B2:D5": iType 0 with
            // iUp 1 gives "B1:D1", and iType 1 with iLeft 1 gives "A2:A5".
            if (iType == 0)
                return genAddress(rect.Left, rect.Top - iUp, rect.Right, rect.Top - iUp);
            return genAddress(rect.Left - iLeft, rect.Top, rect.Left - iLeft, rect.Bottom);
        }

        /// <summary>
        /// 按命名方式取区域上、下、左、右相邻单元格的内容作为字段名；手工定义或单元格为空时为null
        /// </summary>
        public string getAroundCellInfo(enumNameStyle eNameStyle)
        {
            Rectangle rect = Position;
            int iRow = rect.Top, iColumn = rect.Left;
            // Up and down keep the first column of the range, and left and right keep the first
            // row, so only one neighbouring cell is read even for a multi-cell range.
            switch (eNameStyle)
            {
                case enumNameStyle.nsUp: iRow = rect.Top - 1; break;
                case enumNameStyle.nsDown: iRow = rect.Bottom + 1; break;
                case enumNameStyle.nsLeft: iColumn = rect.Left - 1; break;
                case enumNameStyle.nsRight: iColumn = rect.Right + 1; break;
                default: return null;
            }
            object oValue = ExcelWindow.GetValue(m_strSheetName, iRow, iColumn);
            // Any non-null value becomes trimmed text, so a cell holding only spaces gives ""
            // rather than null.
            return oValue == null ? null : oValue.ToString().Trim();
        }

        /// <summary>
        /// 位置模式的显示名
        /// </summary>
        public string ExcelPositionInfoStyleName()
        {
            // Styles without a display name here fall back to the enum member name, such as
            // "Vertical".
            switch (m_eExcelPositionInfoStyle)
            {
                case enumExcelPositionInfoStyle.group: return "按行";
                case enumExcelPositionInfoStyle.column: return "按列";
                case enumExcelPositionInfoStyle.cross: return "交叉表";
                case enumExcelPositionInfoStyle.epiStyle_DataStore: return "单一数据项";
            }
            return m_eExcelPositionInfoStyle.ToString();
        }
    }
}
