/*
 * Opens template browser forms: one returns the selected template's ID string, the other passes a
 * query flag and returns nothing.
 */
using System;


using BO;




using CommonInterface;

namespace UI.Template
{
    /// <summary>
    /// 应用模板的编辑对话框
    /// </summary>
    public class TemplateApplicationDialog
    {
        public String  ShowSelectTemplateDialog()
        {
            frmExcelTemplateBrowserDialog setd = new frmExcelTemplateBrowserDialog();

            return setd.getSelectTemplateID();

        }


        //0表示否，1表示是
        internal void  ShowSelectTemplateForDataDialog(int i)
        {
            frmTemplateBrowserForData setd = new frmTemplateBrowserForData();

            // UIManager.GetInput supplies its onlyQuery value here, so 0 or 1 arrives.
            setd.getSelectTemplateID(i);
        }
    }
}
