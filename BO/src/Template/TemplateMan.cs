/*
 * A lazily created single instance routes the interface's template events. These are: create or
 * open a template in design mode, open one for data entry (optionally with a workbook read from a
 * file), and delete a template version. Each open builds a new TemplateStrategy_Excel and hands it
 * the IUserInput set through UserInput, so UserInput must be assigned before any open event
 * arrives. Deletion runs in its own database session and transaction.
 */
using System;
using System.Collections;
using CommonInterface;
using DAL;
using DAL.Entity;
using Utilities;

namespace BO.Template
{
    /// <summary>
    /// 模板管理（单件）：建立、打开、删除模板，用模板填报数据
    /// </summary>
    public class TemplateMan : ICommonEventHandler
    {
        private static TemplateMan m_oInstance;
        private IUserInput m_oUserInput;

        private TemplateMan()
        {
        }

        public static TemplateMan getInstance()
        {
            // Created on the first call and returned unchanged by every later call.
            if (m_oInstance == null)
                m_oInstance = new TemplateMan();
            return m_oInstance;
        }

        /// <summary>
        /// 打开对话框所用的界面服务（主窗口设置）
        /// </summary>
        public IUserInput UserInput
        {
            get { return m_oUserInput; }
            set { m_oUserInput = value; }
        }

        /// <summary>
        /// 按模板ID读取模板，不存在时返回null
        /// </summary>
        public ExcelTemplate getTemplate(string strTemplateID)
        {
            return ExcelTemplate.LoadTemplate(strTemplateID);
        }

        /// <summary>
        /// 按名称从数据字典读取数据表，不存在时返回null
        /// </summary>
        public TemplateDataTable LoadTemplateDataTable(string strTableName)
        {
            IList ilTables = EntityUtilites.getInstance().getDataTableByTableName(strTableName);
            if (ilTables == null || ilTables.Count == 0)
                return null;
            return TemplateDataTable.LoadFromEntity((DataTables)ilTables[0]);
        }

        /// <summary>
        /// Event_Template_Create：参数为null时新建模板，为模板ID时打开该模板，均以设计模式打开；
        /// Event_DeleteTemplate：删除模板ID所指的版本；
        /// Event_Data_CreateByTemplateID：以填报模式打开模板；
        /// Event_Data_CreateByTemplateIDAndFile：参数为[模板ID, 文件名]，以填报模式打开模板并载入该文件
        /// </summary>
        public bool HandleEvent(string strEventName, object oEvent)
        {
            if (strEventName.Equals(ConstantString.Event_Template_Create))
            {
                // A null event asks the user through a dialog. A template ID loads that template.
                // If either gives null, nothing opens, but the method still returns true.
                ExcelTemplate oTemplate = oEvent == null
                    ? (ExcelTemplate)m_oUserInput.GetInput(ConstantString.Input_NewExcelTemplate, this, null)
                    : ExcelTemplate.LoadTemplate((string)oEvent);
                if (oTemplate != null)
                    new TemplateStrategy_Excel(oTemplate, false, m_oUserInput).Open(oTemplate.ExcelFile);
            }
            else if (strEventName.Equals(ConstantString.Event_DeleteTemplate))
            {
                // Deletion is the only event whose outcome, true or false or an exception, comes
                // from the action itself.
                return DeleteTemplate((string)oEvent);
            }
            else if (strEventName.Equals(ConstantString.Event_Data_CreateByTemplateID))
            {
                ExcelTemplate oTemplate = ExcelTemplate.LoadTemplate((string)oEvent);
                // An unknown template ID returns false. Whether the window opened is not reflected
                // in the result.
                if (oTemplate == null)
                    return false;
                new TemplateStrategy_Excel(oTemplate, true, m_oUserInput).Open(oTemplate.ExcelFile);
            }
            else if (strEventName.Equals(ConstantString.Event_Data_CreateByTemplateIDAndFile))
            {
                // The event must be an ArrayList with the template ID at index 0 and the file path
                // at index 1.
                ArrayList alPara = (ArrayList)oEvent;
                ExcelTemplate oTemplate = ExcelTemplate.LoadTemplate((string)alPara[0]);
                if (oTemplate == null)
                    return false;
                // The file's bytes are opened instead of the template's own workbook, which the
                // other branches use.
                new TemplateStrategy_Excel(oTemplate, true, m_oUserInput).Open(FileUtil.ReadBinaryData((string)alPara[1]));
            }
            // Event names not matched above also end here and report true.
            return true;
        }

        /// <summary>
        /// 删除模板的一个版本，报表没有其他版本时一并删除报表；版本已有填报数据时不能删除
        /// </summary>
        private bool DeleteTemplate(string strTemplateID)
        {
            // Checked before any session opens. Existing data for this version throws an
            // ApplicationException, so the caller gets an exception rather than false.
            IList ilData = EntityUtilites.getInstance().getExistTemplateData(strTemplateID);
            if (ilData != null && ilData.Count != 0)
                throw new ApplicationException("模板已有填报数据，不能删除！");
            DALDBSession session = DALFactory.getInstance().getNewSession();
            try
            {
                session.BeginTransaction();
                RepTmp tmp = (RepTmp)session.Find(typeof(RepTmp), strTemplateID);
                // A missing version returns false. The finally block still closes the session.
                if (tmp == null)
                    return false;
                Report report = tmp.report;
                // The version is removed from the report's collection before the count, so the
                // count covers only the remaining versions. For a report with versions 1 and 2,
                // deleting 2 leaves a count of 1 and the report stays.
                report.RepTmps.Remove(tmp);
                session.Delete(tmp);
                if (report.RepTmps.Count == 0)
                    session.Delete(report);
                else if (report.DbCurVer == tmp.DbVerNo)
                    report.DbCurVer = 0;
                session.Flush();
                session.Commit();
                return true;
            }
            catch (Exception)
            {
                // Any failure rolls back the deletions and rethrows the original exception to the
                // caller.
                session.Rollback();
                throw;
            }
            finally
            {
                session.CloseSesssion();
            }
        }
    }
}
