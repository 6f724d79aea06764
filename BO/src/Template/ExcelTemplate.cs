/*
 * Holds one version of a report template in memory and moves it to and from the database.
 * LoadTemplate reads a RepTmp with its Report, permissions, sheets, definition items and formulas
 * inside one session. SaveToDatabase writes them back in one transaction in a fixed order: Report,
 * RepTmp, data dictionary and item rows, then formulas. It collects table-creation and ALTER
 * statements, which run in a separate session only after the commit. m_iReportID and
 * m_strTemplateID are filled during the save and put back if it fails, and IsSaving stays true for
 * the whole save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DAL;
using DAL.Entity;
using Utilities;

namespace BO.Template
{
    /// <summary>
    /// Excel模板：报表（Report）的一个版本（RepTmp），包括工作簿、定义项、公式和权限
    /// </summary>
    public class ExcelTemplate
    {
        #region 变量
        /// <summary>
        /// 模板ID，即RepTmp.Id："报表ID.版本号"；未保存时为空串
        /// </summary>
        private string m_strTemplateID = "";
        /// <summary>
        /// 报表ID（Report.Id），未保存时为0
        /// </summary>
        private int m_iReportID;
        private string m_strTemplateName;
        private string m_strTemplateNo;
        /// <summary>
        /// Starts at 1 for a new template. Together with the report ID it forms the template ID in
        /// SaveRepTmp.
        /// </summary>
        private int m_iTemplateVersion = 1;
        private string m_strTemplateVersionName;
        private structTemplateType m_sTemplateType;
        private structExcelTemplatePrintSetting m_sPrintSetting;
        private structExcelSetting m_sExcelSetting;
        private bool m_bLockStatus;
        private bool m_bUsingStatus;
        /// <summary>
        /// Set when the object is built, and overwritten by LoadTemplate with the stored creation
        /// date.
        /// </summary>
        private DateTime m_dtCreateTime = DateTime.Now;
        /// <summary>
        /// The fill period; null means no limit on that side. Only LoadTemplate sets these, and
        /// SaveRepTmp writes them back unchanged.
        /// </summary>
        private DateTime? m_dtStartDate;
        private DateTime? m_dtEndDate;
        private string m_strRefFileName;
        private int m_iFillerCanModify;
        private int m_iFillerCanDelete;
        private IList<RepACL> m_ilRepACLList = new List<RepACL>();
        /// <summary>
        /// Untyped list. ConvertArrayListToIList casts every element to ExcelTempDefItem, so any
        /// other object added here makes the list helpers throw InvalidCastException.
        /// </summary>
        private ArrayList m_alDefItemList = new ArrayList();
        private IList<ExcelDataCalculator> m_ilTemplateCalculatorList = new List<ExcelDataCalculator>();
        private byte[] m_baExcelFile;
        /// <summary>
        /// 打开本模板的窗口，保存时从中取回工作簿
        /// </summary>
        internal TemplateStrategy_Excel Strategy;
        /// <summary>
        /// True from the start of SaveToDatabase until it returns or throws.
        /// </summary>
        private bool m_bSaving;
        #endregion

        /// <summary>
        /// 新建模板，excelFile为工作簿内容（可为null，即空白工作簿）
        /// </summary>
        public ExcelTemplate(string strName, byte[] excelFile)
        {
            m_strTemplateName = strName;
            m_baExcelFile = excelFile;
        }

        #region 属性
        public string TemplateID
        {
            get { return m_strTemplateID; }
        }

        public string TemplateName
        {
            get { return m_strTemplateName; }
            set { m_strTemplateName = value; }
        }

        public string TemplateNo
        {
            get { return m_strTemplateNo; }
            set { m_strTemplateNo = value; }
        }

        public int TemplateVersion
        {
            get { return m_iTemplateVersion; }
            set { m_iTemplateVersion = value; }
        }

        public string TemplateVersionName
        {
            get { return m_strTemplateVersionName; }
            set { m_strTemplateVersionName = value; }
        }

        public structTemplateType TemplateType
        {
            get { return m_sTemplateType; }
            set { m_sTemplateType = value; }
        }

        public structExcelTemplatePrintSetting PrintSetting
        {
            get { return m_sPrintSetting; }
            set { m_sPrintSetting = value; }
        }

        public structExcelSetting ExcelSetting
        {
            get { return m_sExcelSetting; }
            set { m_sExcelSetting = value; }
        }

        /// <summary>
        /// 是否按表达式锁定（RepTmp.DbifLockByExp）
        /// </summary>
        public bool LockStatus
        {
            get { return m_bLockStatus; }
            set { m_bLockStatus = value; }
        }

        /// <summary>
        /// 本版本是否启用，即是否为报表的当前版本（Report.DbCurVer）
        /// </summary>
        public bool UsingStatus
        {
            get { return m_bUsingStatus; }
            set { m_bUsingStatus = value; }
        }

        public DateTime CreateTime
        {
            get { return m_dtCreateTime; }
            set { m_dtCreateTime = value; }
        }

        /// <summary>
        /// 工作簿来源文件名
        /// </summary>
        public string RefFileName
        {
            get { return m_strRefFileName; }
            set { m_strRefFileName = value; }
        }

        /// <summary>
        /// 填报人能否修改已填数据，1为能
        /// </summary>
        public int FillerCanModify
        {
            get { return m_iFillerCanModify; }
            set { m_iFillerCanModify = value; }
        }

        /// <summary>
        /// 填报人能否删除已填数据，1为能
        /// </summary>
        public int FillerCanDelete
        {
            get { return m_iFillerCanDelete; }
            set { m_iFillerCanDelete = value; }
        }

        /// <summary>
        /// 填报（DbauthType 1）和查阅（DbauthType 2）权限
        /// </summary>
        public IList<RepACL> RepACLList
        {
            get { return m_ilRepACLList; }
        }

        /// <summary>
        /// 定义项（ExcelTempDefItem）
        /// </summary>
        public ArrayList DefItemList
        {
            get { return m_alDefItemList; }
        }

        public IList<ExcelDataCalculator> TemplateCalculatorList
        {
            get { return m_ilTemplateCalculatorList; }
        }

        /// <summary>
        /// 工作簿内容
        /// </summary>
        internal byte[] ExcelFile
        {
            get { return m_baExcelFile; }
            set { m_baExcelFile = value; }
        }

        /// <summary>
        /// 正在保存
        /// </summary>
        internal bool IsSaving
        {
            get { return m_bSaving; }
        }

        /// <summary>
        /// 存放模板数据的数据库
        /// </summary>
        public static string DataDataBaseName
        {
            // Read from the global variables on every access. The cast throws if the stored value
            // is not a string.
            get { return (string)GlobalVariable.getVariable(GlobalVariable.UserDataBaseName); }
        }
        #endregion

        #region 定义项与数据表
        public IList<ExcelTempDefItem> ConvertArrayListToIList()
        {
            IList<ExcelTempDefItem> ilDefItemList = new List<ExcelTempDefItem>();
            // Copies into a new list on each call, so changes to the result do not affect
            // DefItemList.
            foreach (ExcelTempDefItem item in m_alDefItemList)
                ilDefItemList.Add(item);
            return ilDefItemList;
        }

        /// <summary>
        /// 数据表中已定义的定义项个数
        /// </summary>
        public int getDefItemCountinDataTable(string strTableName)
        {
            return getDefItemListDataTable(strTableName).Count;
        }

        /// <summary>
        /// 数据表中已定义的定义项
        /// </summary>
        public IList<ExcelTempDefItem> getDefItemListDataTable(string strTableName)
        {
            return ExcelTempDefItem.getDefItemInTableByTableName(strTableName, ConvertArrayListToIList());
        }

        /// <summary>
        /// 区域左上角单元格所在的定义项，没有时为null
        /// </summary>
        public ExcelTempDefItem getDefItemByPosition(ExcelPositionInfo oPosition)
        {
            // Only the top-left cell of oPosition is tested. The first item in list order wins if
            // its sheet name matches exactly and its range contains that cell.
            int iRow = oPosition.getStartRowPostion(), iColumn = oPosition.getStartColumnPostion();
            foreach (ExcelTempDefItem item in m_alDefItemList)
            {
                Rectangle rect = item.ExcelPositionInfo.Position;
                if (item.ExcelPositionInfo.SheetName.Equals(oPosition.SheetName) && rect.Left <= iColumn && iColumn <= rect.Right && rect.Top <= iRow && iRow <= rect.Bottom)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// 模板的数据表，字段为各定义项的字段（同名字段只取一次）；已在数据字典中的为已建立
        /// </summary>
        public IList<TemplateDataTable> GetTemplateTables()
        {
            IList<TemplateDataTable> ilTables = new List<TemplateDataTable>();
            foreach (IList<ExcelTempDefItem> ilItems in ExcelTempDefItem.getDefItemListInSameTable(ConvertArrayListToIList()))
            {
                string strTableName = ilItems[0].DBinfo.DataTableName;
                // The table counts as created when the data dictionary returns at least one entry
                // under this name.
                IList ilExist = EntityUtilites.getInstance().getDataTableByTableName(strTableName);
                TemplateDataTable table = new TemplateDataTable(strTableName, ilExist != null && ilExist.Count != 0);
                List<string> fieldNames = new List<string>();
                foreach (ExcelTempDefItem item in ilItems)
                {
                    // When several items map to one field name in the same table, only the first
                    // item's DBinfo goes into the field list.
                    if (fieldNames.Contains(item.DBinfo.DataFieldName))
                        continue;
                    fieldNames.Add(item.DBinfo.DataFieldName);
                    table.DataFieldList.Add(item.DBinfo);
                }
                ilTables.Add(table);
            }
            return ilTables;
        }
        #endregion

        #region 版本
        /// <summary>
        /// 报表已有版本中最大的版本号，未保存时为本版本号
        /// </summary>
        public int getMaxVersion()
        {
            int iMax = m_iTemplateVersion;
            // An unsaved template (report ID 0) skips the query. Example: version 1 with stored
            // versions 1, 2 and 4 gives 4.
            if (m_iReportID != 0)
            {
                foreach (RepTmp tmp in EntityUtilites.getInstance().getRepTempByReportID(m_iReportID))
                    iMax = Math.Max(iMax, tmp.DbVerNo);
            }
            return iMax;
        }

        /// <summary>
        /// 复制为同一报表的新版本（未保存、未启用）：从数据库重新读取本版本
        /// </summary>
        public ExcelTemplate CloneTemplate()
        {
            // Reloads from the database instead of copying fields, so unsaved changes to this
            // object are not carried over. The copy keeps the report ID and version number, and
            // SaveRepTmp builds the template ID from those two. The version number therefore has
            // to change before saving if the copy is to become a separate version.
            ExcelTemplate oTemplate = LoadTemplate(m_strTemplateID);
            oTemplate.m_strTemplateID = "";
            oTemplate.m_bUsingStatus = false;
            oTemplate.m_dtCreateTime = DateTime.Now;
            return oTemplate;
        }

        /// <summary>
        /// 今天不在本版本的填报起止日期之内时抛出异常
        /// </summary>
        public bool IsSuitableDayToCreateData()
        {
            // Compares date parts only, so the start day and the end day themselves are allowed.
            // The method either returns true or throws.
            if (m_dtStartDate.HasValue && DateTime.Today < m_dtStartDate.Value.Date)
                throw new ApplicationException("模板'" + m_strTemplateName + "'的版本'" + m_strTemplateVersionName + "'从" + m_dtStartDate.Value.ToShortDateString() + "开始填报，今天不能填报！");
            if (m_dtEndDate.HasValue && DateTime.Today > m_dtEndDate.Value.Date)
                throw new ApplicationException("模板'" + m_strTemplateName + "'的版本'" + m_strTemplateVersionName + "'已于" + m_dtEndDate.Value.ToShortDateString() + "停止填报，今天不能填报！");
            return true;
        }

        /// <summary>
        /// 名称是否已被其他报表使用
        /// </summary>
        public bool isNameExistInRept(string strName)
        {
            foreach (Report report in EntityUtilites.getInstance().getReportsByName(strName))
            {
                // A report with this template's own ID is ignored, so keeping the same name within
                // the same report is not a clash.
                if (report.Id != m_iReportID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 编号是否已被其他报表使用
        /// </summary>
        public bool isNoExistInRept(string strNo)
        {
            // A saved template (report ID not 0) gets false without a query. Only an unsaved one
            // asks whether the number is taken.
            return m_iReportID == 0 && EntityUtilites.getInstance().getRptNoInRpt(strNo);
        }
        #endregion

        #region 读取
        /// <summary>
        /// 按模板ID读取，不存在时返回null
        /// </summary>
        public static ExcelTemplate LoadTemplate(string strTemplateID)
        {
            // The session is closed in the finally block on every path, including the null return.
            DALDBSession session = DALFactory.getInstance().getNewSession();
            try
            {
                RepTmp tmp = (RepTmp)session.Find(typeof(RepTmp), strTemplateID);
                if (tmp == null)
                    return null;
                Report report = tmp.report;
                ExcelTemplate oTemplate = new ExcelTemplate(report.DbRepName, tmp.DbTempFile);
                oTemplate.m_strTemplateID = tmp.Id;
                oTemplate.m_iReportID = report.Id;
                oTemplate.m_strTemplateNo = report.DbRepNo;
                oTemplate.m_iTemplateVersion = tmp.DbVerNo;
                oTemplate.m_strTemplateVersionName = tmp.DbVerName;
                // A version is in use when the report's current-version number equals its own
                // version number.
                oTemplate.m_bUsingStatus = report.DbCurVer == tmp.DbVerNo;
                oTemplate.m_bLockStatus = tmp.DbifLockByExp == 1;
                oTemplate.m_dtCreateTime = tmp.DbCreDate;
                oTemplate.m_dtStartDate = tmp.DbStartDate;
                oTemplate.m_dtEndDate = tmp.DbEndDate;
                oTemplate.m_strRefFileName = tmp.DbTempFileName;
                oTemplate.m_iFillerCanModify = report.DbFillerCanModify;
                oTemplate.m_iFillerCanDelete = report.DbFillerCanDelete;

                // Stored short codes are cast straight to the enums, so the enum values must match
                // the stored numbers.
                oTemplate.m_sTemplateType.TemplateType = (enumTemplateType)report.DbRepType;
                oTemplate.m_sTemplateType.StatPeriod = (enumStatPeriod)report.DbRepCycle;
                oTemplate.m_sTemplateType.StatMethod = (enumStatMethod)report.DbCycleType;
                oTemplate.m_sTemplateType.QueryTypeOnly = report.DbQryOnly == 1;
                // A report with no directory gets "", and SaveReport later passes that value back
                // to getRptDirectoryByFullName.
                oTemplate.m_sTemplateType.TemplateDirectory = report.DbDirectory == null ? "" : report.DbDirectory.DbfullName;

                oTemplate.m_sPrintSetting.UserDefinedForIEPrinting = report.Dbprintset == 1;
                oTemplate.m_sPrintSetting.Header = report.Dbheader;
                oTemplate.m_sPrintSetting.Footer = report.Dbfooter;
                oTemplate.m_sPrintSetting.PrintDerector = report.DbprintWay == 1;
                oTemplate.m_sPrintSetting.lSpace = report.DblSpace;
                oTemplate.m_sPrintSetting.rSpace = report.DbrSpace;
                oTemplate.m_sPrintSetting.tSpace = report.DbtSpace;
                oTemplate.m_sPrintSetting.bSpace = report.DbbSpace;

                oTemplate.m_sExcelSetting.ExcelFormulasProtected = tmp.Dbu1 == 1;
                oTemplate.m_sExcelSetting.RangeTitleProtected = tmp.Dbu2 == 1;
                oTemplate.m_sExcelSetting.ExcelCalculatorResultProtected = tmp.Dbu3 == 1;
                oTemplate.m_sExcelSetting.RangeSelectedAble = tmp.DbenableSel == 1;
                oTemplate.m_sExcelSetting.ShowConfirmDialog = tmp.DbifPopup == 1;
                oTemplate.m_sExcelSetting.ExcelPassword = tmp.DbrtPwd;
                oTemplate.m_sExcelSetting.IsProtected = report.DbifProtect == 1;
                oTemplate.m_sExcelSetting.SaveData = report.DbsvD == 1;
                oTemplate.m_sExcelSetting.SaveXLSFile = report.DbsvF == 1;

                foreach (RepACL acl in report.RepAcls)
                    oTemplate.m_ilRepACLList.Add(acl);

                //定义项：工作表 - 数据表 - 字段
                foreach (RTSheet sheet in tmp.RTSheets)
                {
                    foreach (RTTS rtts in sheet.RTTSS)
                    {
                        // Items are added in the order the collections yield sheets, table groups
                        // and fields. ItemOrder keeps the stored RTFS number, not this position.
                        foreach (RTFS rtfs in rtts.RTFSS)
                            oTemplate.m_alDefItemList.Add(LoadDefItem(session, sheet.DbSheetName, rtfs));
                    }
                }

                //公式，按执行顺序
                List<Rule> rules = new List<Rule>();
                foreach (Rule rule in tmp.Rules)
                    rules.Add(rule);
                // Formulas run in ascending DbAppOrder. List.Sort is not stable, so rules with
                // equal DbAppOrder may come out in any order. They are built after the definition
                // items, and each receives the template.
                rules.Sort(delegate(Rule a, Rule b) { return a.DbAppOrder.CompareTo(b.DbAppOrder); });
                foreach (Rule rule in rules)
                    oTemplate.m_ilTemplateCalculatorList.Add(ExcelDataCalculator.FromRule(rule, oTemplate));
                return oTemplate;
            }
            finally
            {
                session.CloseSesssion();
            }
        }

        private static ExcelTempDefItem LoadDefItem(DALDBSession session, string strSheetName, RTFS rtfs)
        {
            // The field is fetched by RTFS.DbFldId within the caller's open session.
            // LoadFromDataField then supplies the table, field, type and primary-key flag.
            ExcelDefItemDBinfo dbinfo = ExcelDefItemDBinfo.LoadFromDataField((DataField)session.Find(typeof(DataField), rtfs.DbFldId));
            ExcelPositionInfo position = new ExcelPositionInfo(strSheetName, rtfs.DbDataRng);
            // A new range name is generated on every load, so range names do not persist between
            // loads.
            position.RangeName = ExcelPositionInfo.genUniqueRangeName();
            position.ExcelPositionInfoStyle = (enumExcelPositionInfoStyle)rtfs.DbOccurNo;
            ExcelTempDefItem item = new ExcelTempDefItem(rtfs.DbFullName, dbinfo, position, rtfs.DbRtfNo);
            item.ExtendStyle = (enumExtendStyle)rtfs.DbheadMark;
            item.Sorted = (enumSortedOrder)rtfs.DbOrdType;
            item.NotNull = rtfs.DbnotNull == 1;
            item.Hiden = rtfs.DbifHidden == 1;
            item.NoClear = rtfs.DbnoClear == 1;
            // When both a fill standard and an ID rule are stored, the fill standard wins.
            if (rtfs.DbFillStd != null)
                item.ConstraintInfo = ExcelDefItemConstraintInfo.LoadFromFillStd(rtfs.DbFillStd);
            else if (rtfs.DbIDRule != null)
                item.ConstraintInfo = ExcelDefItemConstraintInfo.LoadFromIDRule(rtfs.DbIDRule.DbidName);
            return item;
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存到数据库：报表、版本、定义项、公式和权限，并在数据字典中登记、在数据库中建立新的数据表和字段
        /// </summary>
        public void SaveToDatabase()
        {
            m_bSaving = true;
            try
            {
                // BeginSave runs before the transaction opens, with IsSaving already true.
                if (Strategy != null)
                    Strategy.BeginSave();
                List<string> ilDDL = new List<string>();
                // Kept so the IDs can be restored if the transaction fails, because SaveReport and
                // SaveRepTmp overwrite them before the commit.
                int iOldReportID = m_iReportID;
                string strOldTemplateID = m_strTemplateID;
                DALDBSession session = DALFactory.getInstance().getNewSession();
                try
                {
                    session.BeginTransaction();
                    // The order matters. SaveReport sets m_iReportID, SaveRepTmp needs that ID to
                    // build m_strTemplateID, and the sheet, item and formula rows are written with
                    // that template ID.
                    Report report = SaveReport(session);
                    RepTmp tmp = SaveRepTmp(session, report);
                    SaveDefItems(session, tmp, ilDDL);
                    foreach (ExcelDataCalculator calculator in m_ilTemplateCalculatorList)
                        tmp.Rules.Add(calculator.ToRule(m_strTemplateID));
                    session.Flush();
                    session.Commit();
                }
                catch (Exception)
                {
                    // After the rollback nothing from this save is stored. A new report gets ID 0
                    // back, so the next attempt inserts it again.
                    session.Rollback();
                    m_iReportID = iOldReportID;
                    m_strTemplateID = strOldTemplateID;
                    throw;
                }
                finally
                {
                    session.CloseSesssion();
                }
                // Runs only after a successful commit and outside the transaction, so a failing
                // statement cannot undo the saved template.
                CreateDataTables(ilDDL);
            }
            finally
            {
                m_bSaving = false;
            }
        }

        private Report SaveReport(DALDBSession session)
        {
            Report report;
            if (m_iReportID == 0)
            {
                report = new Report();
                // The creator is the current user taken from the global variables. The cast throws
                // if that value is not an int.
                report.DbCreater = (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID);
            }
            else
            {
                report = (Report)session.Find(typeof(Report), m_iReportID);
                // Existing permissions are deleted and rebuilt below from RepACLList, so a
                // permission not in that list is removed.
                foreach (RepACL acl in report.RepAcls)
                    session.Delete(acl);
                report.RepAcls.Clear();
            }
            report.DbRepName = m_strTemplateName;
            report.DbRepNo = m_strTemplateNo;
            report.DbRepType = (short)m_sTemplateType.TemplateType;
            report.DbRepCycle = (short)m_sTemplateType.StatPeriod;
            report.DbCycleType = (short)m_sTemplateType.StatMethod;
            report.DbQryOnly = (short)(m_sTemplateType.QueryTypeOnly ? 1 : 0);
            report.DbDirectory = EntityUtilites.getInstance().getRptDirectoryByFullName(m_sTemplateType.TemplateDirectory);
            report.Dbprintset = (short)(m_sPrintSetting.UserDefinedForIEPrinting ? 1 : 0);
            report.Dbheader = m_sPrintSetting.Header;
            report.Dbfooter = m_sPrintSetting.Footer;
            report.DbprintWay = (short)(m_sPrintSetting.PrintDerector ? 1 : 0);
            report.DblSpace = m_sPrintSetting.lSpace;
            report.DbrSpace = m_sPrintSetting.rSpace;
            report.DbtSpace = m_sPrintSetting.tSpace;
            report.DbbSpace = m_sPrintSetting.bSpace;
            report.DbifProtect = (short)(m_sExcelSetting.IsProtected ? 1 : 0);
            report.DbsvD = (short)(m_sExcelSetting.SaveData ? 1 : 0);
            report.DbsvF = (short)(m_sExcelSetting.SaveXLSFile ? 1 : 0);
            report.DbFillerCanModify = m_iFillerCanModify;
            report.DbFillerCanDelete = m_iFillerCanDelete;
            // Example: DbCurVer is 2. Saving version 2 with UsingStatus false sets it to 0. Saving
            // version 3 with UsingStatus false leaves it at 2. Saving version 3 with UsingStatus
            // true sets it to 3.
            if (m_bUsingStatus)
                report.DbCurVer = m_iTemplateVersion;
            else if (report.DbCurVer == m_iTemplateVersion)
                report.DbCurVer = 0;
            if (m_iReportID == 0)
            {
                // The report ID is read only after Insert. The permissions that follow are added
                // as new RepACL objects built from each entry's values, so entries loaded from the
                // rows deleted above are re-created rather than reused.
                session.Insert(report);
                m_iReportID = report.Id;
            }
            //权限按当前列表重新建立
            foreach (RepACL acl in m_ilRepACLList)
                report.RepAcls.Add(new RepACL(report, acl.job, acl.DbauthType, acl.DbUserId, acl.Dbr1, acl.Dbc, acl.Dbu, acl.Dbd));
            return report;
        }

        private RepTmp SaveRepTmp(DALDBSession session, Report report)
        {
            // Example: report 12 with version 3 gives "12.3". An existing RepTmp with that ID is
            // updated in place.
            m_strTemplateID = m_iReportID + "." + m_iTemplateVersion;
            RepTmp tmp = (RepTmp)session.Find(typeof(RepTmp), m_strTemplateID);
            bool bNew = tmp == null;
            if (bNew)
            {
                tmp = new RepTmp();
                tmp.Id = m_strTemplateID;
                tmp.report = report;
                report.RepTmps.Add(tmp);
            }
            else
            {
                //定义项和公式按当前内容重新建立
                foreach (RTSheet sheet in tmp.RTSheets)
                    session.Delete(sheet);
                foreach (Rule rule in tmp.Rules)
                    session.Delete(rule);
                tmp.RTSheets.Clear();
                tmp.Rules.Clear();
                // Sheets and rules are deleted and flushed first, so the deletions reach the
                // database before SaveDefItems and the formulas add new rows under the same
                // template ID.
                session.Flush();
            }
            tmp.DbVerNo = m_iTemplateVersion;
            tmp.DbVerName = m_strTemplateVersionName;
            tmp.DbState = (short)(m_bUsingStatus ? 1 : 0);
            // Example: name "Sales" with version name "V2" gives "Sales.V2".
            tmp.DbFullName = m_strTemplateName + "." + m_strTemplateVersionName;
            // The workbook bytes are saved as they stand at this point, after BeginSave has run.
            tmp.DbTempFile = m_baExcelFile;
            tmp.DbTempFileName = m_strRefFileName;
            tmp.DbCreDate = m_dtCreateTime;
            tmp.DbStartDate = m_dtStartDate;
            tmp.DbEndDate = m_dtEndDate;
            tmp.DbifLockByExp = (short)(m_bLockStatus ? 1 : 0);
            tmp.Dbu1 = (short)(m_sExcelSetting.ExcelFormulasProtected ? 1 : 0);
            tmp.Dbu2 = (short)(m_sExcelSetting.RangeTitleProtected ? 1 : 0);
            tmp.Dbu3 = (short)(m_sExcelSetting.ExcelCalculatorResultProtected ? 1 : 0);
            tmp.DbenableSel = (short)(m_sExcelSetting.RangeSelectedAble ? 1 : 0);
            tmp.DbifPopup = (short)(m_sExcelSetting.ShowConfirmDialog ? 1 : 0);
            tmp.DbrtPwd = m_sExcelSetting.ExcelPassword;
            if (bNew)
                session.Insert(tmp);
            return tmp;
        }

        /// <summary>
        /// 定义项按工作表、数据表存为RTSheet - RTTS - RTFS；新数据表和新字段在数据字典中登记，
        /// 建立它们的语句加入ilDDL
        /// </summary>
        private void SaveDefItems(DALDBSession session, RepTmp tmp, List<string> ilDDL)
        {
            IList<ExcelTempDefItem> ilDefItemList = ConvertArrayListToIList();
            Dictionary<string, DataTables> htTables = new Dictionary<string, DataTables>();
            // Tables are registered first for two reasons. RegisterDataTable writes the final
            // field IDs into each item's DBinfo, which CreateRTFS stores as DbFldId. The
            // dictionary then gives each RTTS its table ID.
            foreach (IList<ExcelTempDefItem> ilTableItems in ExcelTempDefItem.getDefItemListInSameTable(ilDefItemList))
                htTables.Add(ilTableItems[0].DBinfo.DataTableName, RegisterDataTable(session, ilTableItems, ilDDL));

            // Sheets are numbered "1", "2" and so on, in order of first appearance in DefItemList.
            List<string> sheetNames = new List<string>();
            foreach (ExcelTempDefItem item in ilDefItemList)
            {
                if (!sheetNames.Contains(item.ExcelPositionInfo.SheetName))
                    sheetNames.Add(item.ExcelPositionInfo.SheetName);
            }
            for (int i = 0; i < sheetNames.Count; i++)
            {
                RTSheet sheet = new RTSheet();
                sheet.DbRtId = m_strTemplateID;
                sheet.DbSheetNo = Convert.ToString(i + 1);
                sheet.DbSheetName = sheetNames[i];
                sheet.DbverNo = m_iTemplateVersion;
                IList<ExcelTempDefItem> ilSheetItems = new List<ExcelTempDefItem>();
                foreach (ExcelTempDefItem item in ilDefItemList)
                {
                    if (item.ExcelPositionInfo.SheetName.Equals(sheetNames[i]))
                        ilSheetItems.Add(item);
                }
                // There is one RTTS per table on this sheet. Its style and extend mode come from
                // the group's first item, and Dbnum is the number of items in the group.
                foreach (IList<ExcelTempDefItem> ilItems in ExcelTempDefItem.getDefItemListInSameTable(ilSheetItems))
                {
                    RTTS rtts = new RTTS();
                    rtts.DbDTId = htTables[ilItems[0].DBinfo.DataTableName].Id;
                    rtts.DbSheetNo = sheet.DbSheetNo;
                    rtts.DbRtId = m_strTemplateID;
                    rtts.DbStyle = (short)ilItems[0].ExcelPositionInfo.ExcelPositionInfoStyle;
                    rtts.Dbextendable = (short)ilItems[0].ExtendStyle;
                    rtts.Dbnum = (short)ilItems.Count;
                    foreach (ExcelTempDefItem item in ilItems)
                        rtts.RTFSS.Add(CreateRTFS(session, item, sheet.DbSheetNo));
                    sheet.RTTSS.Add(rtts);
                }
                tmp.RTSheets.Add(sheet);
            }
        }

        private RTFS CreateRTFS(DALDBSession session, ExcelTempDefItem item, string strSheetNo)
        {
            ExcelPositionInfo position = item.ExcelPositionInfo;
            RTFS rtfs = new RTFS();
            rtfs.DbRtfNo = (short)item.ItemOrder;
            rtfs.DbFldId = item.DBinfo.DataFieldType.ID;
            rtfs.DbRtId = m_strTemplateID;
            rtfs.DbSheetNo = strSheetNo;
            rtfs.DbOccurNo = (short)position.ExcelPositionInfoStyle;
            rtfs.DbDataRng = position.RangeAddress;
            // The bounds are stored inclusive. Example "B2:D5": DbRF 2, DbRT 5, DbCF 2, DbCT 4.
            rtfs.DbRF = position.getStartRowPostion();
            rtfs.DbRT = position.getStartRowPostion() + position.getRowCount() - 1;
            rtfs.DbCF = position.getStartColumnPostion();
            rtfs.DbCT = position.getStartColumnPostion() + position.getColumnCount() - 1;
            rtfs.DbFullName = item.DefItemName;
            rtfs.DbheadMark = (short)item.ExtendStyle;
            rtfs.DbnotNull = (short)(item.NotNull ? 1 : 0);
            rtfs.DbifHidden = (short)(item.Hiden ? 1 : 0);
            rtfs.DbnoClear = (short)(item.NoClear ? 1 : 0);
            rtfs.DbOrdType = (int)item.Sorted;
            if (item.ConstraintInfo != null)
            {
                // IsIDRule decides which of the two references is set. The other one is left
                // unset.
                if (item.ConstraintInfo.IsIDRule)
                    rtfs.DbIDRule = EntityUtilites.GetIDRule(session, item.ConstraintInfo.ConstraintName);
                else
                    rtfs.DbFillStd = EntityUtilites.GetFillStd(session, item.ConstraintInfo.ConstraintName);
            }
            return rtfs;
        }

        /// <summary>
        /// 取得数据字典中的数据表，没有的表和字段加以登记，并记下建立它们的语句；定义项的字段ID随之更新
        /// </summary>
        private static DataTables RegisterDataTable(DALDBSession session, IList<ExcelTempDefItem> ilItems, List<string> ilDDL)
        {
            string strTableName = ilItems[0].DBinfo.DataTableName;
            IList ilExist = EntityUtilites.getInstance().getDataTableByTableName(strTableName);
            DataTables table;
            // A null or empty result from the dictionary means the table is new.
            bool bNewTable = ilExist == null || ilExist.Count == 0;
            if (bNewTable)
            {
                table = new DataTables();
                table.DbDTName = strTableName;
                table.DbrealName = strTableName;
                table.DbCreDate = DateTime.Now;
                // The new table's creator is the current user, loaded in this session.
                table.Creuser = (User)session.Find(typeof(User), (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID));
                session.Insert(table);
                // The creation statement is built from every item of the group, so no ALTER is
                // added below for this table's new fields.
                ilDDL.Add(TemplateDataTable.CreateSigleDataTableSchema(ilItems, strTableName));
            }
            else
                table = (DataTables)session.Find(typeof(DataTables), ((DataTables)ilExist[0]).Id);

            // For an existing table, the object found in this session by its ID supplies the field
            // list read below.
            foreach (ExcelTempDefItem item in ilItems)
            {
                DataField field = null;
                // The loop does not stop at a match, so if names repeat, the last matching field
                // is used. Names compare case-sensitively.
                foreach (DataField oField in table.DateFields)
                {
                    if (oField.DbFldName.Equals(item.DBinfo.DataFieldName))
                        field = oField;
                }
                // A missing field is inserted into the dictionary. An existing field only gets its
                // primary-key flag updated, and its type and required flag stay as stored.
                if (field == null)
                {
                    structDataFieldType type = item.DBinfo.DataFieldType;
                    // The domain is found by the type's Name. With no name or no match, the field
                    // gets no domain, and when several domains share the name the first is used.
                    IList ilDomain = string.IsNullOrEmpty(type.Name) ? null : EntityUtilites.getInstance().getDataDomains(type.Name);
                    // The new field's number is one more than the current field count, so a
                    // table's fields are numbered 1, 2, 3 in the order they are added.
                    field = new DataField(table, ilDomain != null && ilDomain.Count != 0 ? (DataDomain)ilDomain[0] : null,
                        item.DBinfo.DataFieldName, (short)(table.DateFields.Count + 1), type.BaseType, item.DefItemName,
                        type.InnerType, (short)(item.NotNull ? 1 : 0), item.DBinfo.DataFieldName, 0, (short)(item.DBinfo.IsPrimaryKey ? 1 : 0));
                    session.Insert(field);
                    table.DateFields.Add(field);
                    // For a new table the creation statement already covers this column.
                    if (!bNewTable)
                        ilDDL.Add("alter table " + table.DbrealName + " add " + TemplateDataTable.ColumnDefinition(item.DBinfo));
                }
                else
                    field.DbifPk = (short)(item.DBinfo.IsPrimaryKey ? 1 : 0);
                // The type is read, given the field's ID and assigned back through the property,
                // so the ID reaches DBinfo even if the property returns a copy. CreateRTFS later
                // stores that ID.
                structDataFieldType fieldType = item.DBinfo.DataFieldType;
                fieldType.ID = field.Id;
                item.DBinfo.DataFieldType = fieldType;
            }
            return table;
        }

        /// <summary>
        /// 在数据库中建立新数据表和字段；已经建立的（语句出错）记入日志后略过
        /// </summary>
        private static void CreateDataTables(List<string> ilDDL)
        {
            // With nothing to run, no session is opened.
            if (ilDDL.Count == 0)
                return;
            DALDBSession session = DALFactory.getInstance().getNewSession();
            try
            {
                // Each statement runs against the database named by DataDataBaseName, inside its
                // own try, so later statements still run after one fails.
                foreach (string strSQL in ilDDL)
                {
                    try
                    {
                        session.ExecuteQuerySQL(strSQL, DataDataBaseName);
                    }
                    catch (Exception e)
                    {
                        Utilities.Log.SingletonLogger.Instance.Info(e.Message);
                    }
                }
            }
            finally
            {
                session.CloseSesssion();
            }
        }
        #endregion
    }
}
