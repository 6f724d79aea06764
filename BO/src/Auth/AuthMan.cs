/*
 * Lazily created singleton that answers whether the current user, read from GlobalVariable, may
 * view the data filled in with a given template.
 */
using System;
using DAL;
using DAL.Entity;
using Utilities;

namespace BO.Auth
{
    /// <summary>
    /// 当前用户的权限（单件）
    /// </summary>
    public class AuthMan
    {
        private static AuthMan m_oInstance;

        private AuthMan()
        {
        }

        public static AuthMan getInstance()
        {
            if (m_oInstance == null)
                m_oInstance = new AuthMan();
            return m_oInstance;
        }

        /// <summary>
        /// 当前用户能否查阅模板（模板ID"报表ID.版本号"）填报的数据：报表的建立者，或有该报表查阅权限（DbauthType 2）的岗位上的用户
        /// </summary>
        public bool CanViewTemplateDataById(string strTemplateID)
        {
            int iReportID;
            // "12.3" gives report 12; an ID whose first part is not an integer is refused before
            // any lookup.
            if (!int.TryParse(strTemplateID.Split('.')[0], out iReportID))
                return false;
            int iUserID = (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID);
            EntityUtilites oEntityUtilites = EntityUtilites.getInstance();
            foreach (RepTmp tmp in oEntityUtilites.getRepTempById(strTemplateID))
            {
                // Being the creator of any template returned for the ID grants access without
                // checking the ACL.
                if (tmp.report.DbCreater == iUserID)
                    return true;
            }
            System.Collections.IList ilAcl = oEntityUtilites.getRepAclbyUser(iUserID);
            // A null ACL list counts as having no grants.
            if (ilAcl != null)
            {
                foreach (RepACL acl in ilAcl)
                {
                    if (acl.DbauthType == 2 && acl.report.Id == iReportID)
                        return true;
                }
            }
            return false;
        }
    }
}
