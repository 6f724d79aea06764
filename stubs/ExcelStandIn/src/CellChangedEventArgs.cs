// Stand-in for Excel: arguments of ExcelWindow.CellValueChanged (the cell the user edited).
using System;

namespace ExcelStandIn
{
    public class CellChangedEventArgs : EventArgs
    {
        public string SheetName;
        public int Row;     // 1-based
        public int Column;  // 1-based
    }
}
