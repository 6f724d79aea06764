/*
 * IdRule stores the integer values of these enums, so when stored rules are read, each member's
 * assigned number matters, not its name.
 */
namespace BO.Template.DatatransferObject
{
    /// <summary>
    /// 自动编号中日期部分的样式（IdRule.DbymdStyle）
    /// </summary>
    public enum enumDateTimeStyle
    {
        None = 0,
        YYMM = 1,
        YYYYMM = 2,
        YYMMDD = 3,
        YYYYMMDD = 4,
        YY = 5,
        YYYY = 6
    }

    /// <summary>
    /// 自动编号作废后的重用方式（IdRule.DbreuseStyle）
    /// </summary>
    public enum enumReuseStyle
    {
        None = 0,
        AvailableAll = 1,
        AvailableToday = 2,
        AvailableThisMonth = 3
    }
}
