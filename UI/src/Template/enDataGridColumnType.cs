/*
 * Column positions in the fill-expression grid, usable as integer column indices.
 */
namespace UI.Template
{
    /// <summary>
    /// frmCalculatorDefineRetriveFillType中dgrdFillExpression各列的序号
    /// </summary>
    public enum enDataGridColumnType
    {
        表达式 = 0,
        操作类型 = 1,
        目的字段 = 2,
        排序 = 3
    }
}
