/*
 * A serializable reference from a definition item to its fill constraint. It holds only the
 * constraint's name and a flag that tells data standards from ID rules. The constructor is
 * private, so instances come from LoadFromFillStd, which takes the name from the entity, or
 * LoadFromIDRule, which is given the name directly.
 */
using System;
using DAL.Entity;

namespace BO.Template
{
    /// <summary>
    /// 定义项的填写约束：数据规范（FillStd）或自动编号（IdRule），按名称引用
    /// </summary>
    [Serializable]
    public class ExcelDefItemConstraintInfo
    {
        private string m_strConstraintName;
        /// <summary>
        /// True only for instances made by LoadFromIDRule.
        /// </summary>
        private bool m_bIDRule;

        private ExcelDefItemConstraintInfo(string strConstraintName, bool bIDRule)
        {
            m_strConstraintName = strConstraintName;
            m_bIDRule = bIDRule;
        }

        /// <summary>
        /// 数据规范名（FillStd.DbStdName）或自动编号名（IdRule.DbidName）
        /// </summary>
        public string ConstraintName
        {
            get { return m_strConstraintName; }
        }

        /// <summary>
        /// 是否自动编号
        /// </summary>
        internal bool IsIDRule
        {
            get { return m_bIDRule; }
        }

        public static ExcelDefItemConstraintInfo LoadFromFillStd(FillStd oFillStd)
        {
            return new ExcelDefItemConstraintInfo(oFillStd.DbStdName, false);
        }

        public static ExcelDefItemConstraintInfo LoadFromIDRule(string strIDRuleName)
        {
            return new ExcelDefItemConstraintInfo(strIDRuleName, true);
        }
    }
}
