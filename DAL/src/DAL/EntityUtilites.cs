/*
 * Builds query strings, mostly HQL and in two places raw SQL, for report templates, filled data
 * records, users, jobs, permissions, data tables, workflow tasks and attachments. It runs them
 * through a DALDBSession and returns entity lists, single entities, counts or flags. One lazily
 * created instance is reached through getInstance, and most methods share its m_dbSession, so
 * whatever one call leaves in that session is what the next call sees. A few readers open a fresh
 * session from DALFactory instead, and the static GetFillStd and GetIDRule take the session as an
 * argument. Most readers catch failures, log them, call clear on the session and return null,
 * false or 0. Most writers wrap each change in BeginTransaction and Commit, then roll back and
 * rethrow on failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;

using DAL.Entity;

namespace DAL
{
    /// <summary>
    /// 实体操作类
    /// </summary>
    public class EntityUtilites
    {
        /// <summary>
        /// Holds the single instance handed out by getInstance. It stays null until the first call,
        /// and the only assignment happens when it is still null, so once set it is reused for the
        /// life of the process.
        /// </summary>
        private static EntityUtilites m_oOnlyOne = null;
        /// <summary>
        /// Created once in the private constructor and used by most methods below. Because the
        /// field is public, outside code that reads it works on the very same session object, so
        /// commits, rollbacks and clears issued here and there act on one shared session.
        /// </summary>
        public DALDBSession m_dbSession;
        /// <summary>
        /// 实体操作类的单件实现
        /// </summary>
        /// <returns>返回单件实体</returns>
        private EntityUtilites()
        {
            // Opens the shared session during construction. The first getInstance call is
            // therefore the moment a session is requested from DALFactory, and every later call
            // reuses that session instead of requesting a new one.
            m_dbSession = DALFactory.getInstance().getNewSession();
        }

        /// <summary>
        /// Creates the instance lazily. The first call runs the private constructor, which also
        /// opens m_dbSession, and every later call returns the stored object unchanged.
        /// </summary>
        public static EntityUtilites getInstance()
        {
            if (m_oOnlyOne == null)
                m_oOnlyOne = new EntityUtilites();
            return m_oOnlyOne;
        }

        /// <summary>
        /// 转义查询字符串中的单引号
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static string EscapeHqlString(string strValue)
        {
            // A null value passes through as null. When that result is concatenated into a query,
            // C# treats null as an empty string, so a null argument ends up as the empty quoted
            // literal ''.
            if (strValue == null)
                return null;
            // Doubles every single quote so the value stays inside its quoted literal: a'b becomes
            // a''b, which the query parser reads back as one quote character. Values containing no
            // quote come back unchanged.
            return strValue.Replace("'", "''");
        }

        /// <summary>
        /// 获取模板数据记录通过模板文件ID和数据ID
        /// </summary>
        /// <param name="sTemplateId"></param>
        /// <param name="sDataId"></param>
        /// <returns></returns>
        public RepCas getRecdByTemplateIdDataId(string sTemplateId, string sDataId)
        {
            // Opens its own session from DALFactory instead of using m_dbSession, so the clear in
            // the catch block below acts on this private session and leaves the shared one as it
            // was.
            DALDBSession dbSession = DALFactory.getInstance().getNewSession();
            string strQuerySQL = "from RepCas as rs";
            // Both filters are optional. The template id opens the where clause, and the data id
            // is appended to it with and.
            if (sTemplateId != null && sTemplateId != "")
                strQuerySQL += " where rs.DbrepId ='" + EscapeHqlString(sTemplateId) + "'";
            if (sDataId != null && sDataId != "")
                strQuerySQL += " and rs.Id ='" + EscapeHqlString(sDataId) + "'";
            try
            {
                // Only the first row is returned, and there is no count check first. An empty
                // result makes the index throw, and the catch then returns null, which is how a
                // missing record reaches the caller.
                IList oRecordSet = dbSession.Query(strQuerySQL, true);
                return oRecordSet[0] as RepCas;
            }
            catch (Exception ex)
            {
                // Reader failure pattern used throughout: the message is logged at Info, the
                // message plus stack trace at Debug, the session is cleared, and the caller gets a
                // null result instead of an exception.
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 觉得模板中的对象是否是最新的，即是否和最大版本一致
        /// </summary>
        /// <param name="iTemplateId"></param>
        /// <returns></returns>
        public bool getCurVerByTemplateId(string iTemplateId)
        {

            // Uses a fresh session again, so this version check neither reads nor disturbs the
            // state held in m_dbSession.
            DALDBSession dbSession = DALFactory.getInstance().getNewSession();
            string strTId = iTemplateId;
            string[] oaTempalteIds;
            string sReportId = "";
            string sVerNo = "";
            bool isNewest = true;

            string strSelectSQL = "";
            IList oRecordSet;
            // Template ids have the form reportId.version, so "15.3" splits into report "15" and
            // version "3". An id without a dot yields a single part, the lookup block is skipped
            // and the method reports true without querying. A null id throws here, outside the
            // try.
            oaTempalteIds = strTId.Split(new char[] { '.' });
            if (oaTempalteIds.Length > 1)
            {
                sReportId = oaTempalteIds[0].ToString();
                sVerNo = oaTempalteIds[1].ToString();
                // Looks up the Report rather than the template, because the current version number
                // is read from Report.DbCurVer.
                strSelectSQL = "from Report as rt where rt.Id ='" + EscapeHqlString(sReportId) + "'";

                try
                {
                    //选择最新版本的数据
                    oRecordSet = dbSession.Query(strSelectSQL);
                    // A report that is not found leaves isNewest true, and so does a query failure
                    // caught below. Only a report that is found can turn the answer to false.
                    if (oRecordSet.Count != 0)
                    {
                        // The comparison is on strings. For "15.3" against a report whose DbCurVer
                        // is 4, "3" differs from "4" and the result is false. A padded version
                        // such as "15.03" would also count as different from 3.
                        if (!sVerNo.Equals(((Report)oRecordSet[0]).DbCurVer.ToString()))
                            isNewest = false;
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                    Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                    dbSession.clear();
                }
            }
            // Defaults to true, so only a successful lookup that finds a different current version
            // produces false.
            return isNewest;
        }
        /// <summary>
        /// 获取已经存在的模板的列表
        /// </summary>
        /// <param name="strDirectory"></param>
        /// <returns></returns>
        public IList getExistTemplate(string strDirectory)
        {
            // Opens a fresh session, like the two methods above, instead of using the shared one.
            DALDBSession dbSession = DALFactory.getInstance().getNewSession();
            // Selects pairs of report and template creation date, so each row arrives as a
            // two-element list. Including the date is what allows the ordering by DbCreDate below.
            string strQuerySQL = "select distinct rt.report,rt.DbCreDate from RepTmp as rt";
            if (strDirectory != null && strDirectory != "")
                strQuerySQL += " where rt.report.DbDirectory.DbfullName ='" + EscapeHqlString(strDirectory) + "'";
            // Orders newest first; the de-duplication loop depends on this order to decide which
            // row of a report survives.
            strQuerySQL += " order by rt.DbCreDate desc";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, true);
                //这里我们需要根据reportid排序，避免相同的记录表出现多次
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    // rtSet collects the distinct reports to return, and arrReportTag records the
                    // report ids already taken.
                    IList rtSet = new ArrayList();

                    IList arrReportTag = new ArrayList();
                    for (int i = 0; i < oRecordSet.Count; i++)
                    {
                        IList temprecord = (IList)oRecordSet[i];
                        // Rows whose first element is not a Report are dropped silently.
                        if (temprecord[0] is DAL.Entity.Report)
                        {
                            DAL.Entity.Report repTemp = (DAL.Entity.Report)temprecord[0];
                            // Keeps only the first row per report id. Because rows are sorted
                            // newest first, each report sits at the position of its newest
                            // template: rows (R1,d3),(R2,d2),(R1,d1) yield [R1, R2].
                            // ArrayList.Contains scans linearly, so the work grows with the square
                            // of the row count.
                            if (!arrReportTag.Contains(repTemp.Id))
                            {
                                arrReportTag.Add(repTemp.Id);
                                rtSet.Add(temprecord[0]);
                            }
                        }
                    }
                    // An empty or null query result skips this branch and is returned exactly as
                    // received.
                    return rtSet;
                }
                else
                    return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// 获取已经存在的非查询类模板的列表
        /// </summary>
        /// <param name="strDirectory"></param>
        /// <returns></returns>
        public IList getExistNonQueryTemplate(string strDirectory)
        {
            // Follows the same algorithm as getExistTemplate, including keeping only the newest
            // row per report, with one extra condition on the report.
            DALDBSession dbSession = DALFactory.getInstance().getNewSession();
            string strQuerySQL = "select distinct rt.report,rt.DbCreDate from RepTmp as rt";
            if (strDirectory != null && strDirectory != "")
                strQuerySQL += " where rt.report.DbQryOnly = 0 and rt.report.DbDirectory.DbfullName ='" + EscapeHqlString(strDirectory) + "'";
            strQuerySQL += " order by rt.DbCreDate desc";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, true);
                //这里我们需要根据reportid排序，避免相同的记录表出现多次
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    IList rtSet = new ArrayList();

                    IList arrReportTag = new ArrayList();
                    for (int i = 0; i < oRecordSet.Count; i++)
                    {
                        IList temprecord = (IList)oRecordSet[i];
                        if (temprecord[0] is DAL.Entity.Report)
                        {
                            DAL.Entity.Report repTemp = (DAL.Entity.Report)temprecord[0];
                            // The first occurrence of each report id wins, so the newest template
                            // of a report decides its position in the list.
                            if (!arrReportTag.Contains(repTemp.Id))
                            {
                                arrReportTag.Add(repTemp.Id);
                                rtSet.Add(temprecord[0]);
                            }
                        }
                    }
                    return rtSet;
                }
                else
                    return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// Returns distinct reports with DbQryOnly 0 that the user either filled a record for,
        /// created, or reaches through a job ACL whose DbauthType is 2. It reads through the shared
        /// session.
        /// </summary>
        public IList getCanBrowserDataTemplateByUser(int uid)
        {
            DALDBSession dbSession = m_dbSession;

            // Every join here is an inner join starting from RepCas. A report therefore appears
            // only when it has at least one filled record, its template, an ACL and a job with
            // users, and the three OR branches then filter within those joined rows. The uid is an
            // int and is written without quotes.
            string strQuerySQL ="select distinct re from RepCas rc join rc.repTmp rt join rt.report re join re.RepAcls acl join acl.job aj join aj.Users u where "
                +" ((rc.DbFillUser=" + uid + ") or("
                + "u.Id=" + uid + "  and acl.DbauthType=2) or (re.DbCreater=" + uid +")) and re.DbQryOnly=0";    

            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, true);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取已经存在的模板的列表
        /// </summary>
        /// <param name="strDirectory"></param>
        /// <returns></returns>
        public IList getExistTemplateByUserID(string strDirectory, int uid)
        {
            // Opens a fresh session for this directory-filtered lookup.
            DALDBSession dbSession = DALFactory.getInstance().getNewSession();
            // Selects Report directly, so each report appears once without the manual
            // de-duplication used by getExistTemplate. The user id is written as a quoted literal.
            string strQuerySQL = "select distinct rt from Report rt where rt.DbCreater='" + uid + "'";
       
            if (strDirectory != null && strDirectory != "")
                strQuerySQL += " and rt.DbDirectory.DbfullName ='" + EscapeHqlString(strDirectory) + "'";
            // Orders by report id, highest first, rather than by creation date.
            strQuerySQL += " order by rt.Id desc";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, true);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }  /// <summary>
        /// 获取已经存在的模板的列表
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public IList getExistTemplateByUserID(int iUserID)
        {
            // This overload uses the shared session, unlike the directory overload above.
            DALDBSession dbSession = m_dbSession;
            // Only templates whose DbVerNo equals their report's DbCurVer qualify, so each report
            // is represented through its current version. The distinct applies to the (report,
            // date) pair, not to the report alone.
            string strQuerySQL = "select distinct rt.report,rt.DbCreDate from RepTmp as rt where rt.DbVerNo=rt.report.DbCurVer and rt.report.DbCreater="
            + "'" + iUserID + "' order by rt.DbCreDate desc";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, true);
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    IList rtSet = new ArrayList();
                    // Keeps column 0 of each row, the Report, and drops the date. Unlike the
                    // directory overload, no de-duplication by report id is done here.
                    for (int i = 0; i < oRecordSet.Count; i++)
                    {
                        IList temprecord = (IList)oRecordSet[i];
                        rtSet.Add(temprecord[0]);
                    }
                    return rtSet;
                }
                else
                    return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// 用户是否可以创建表格
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public static bool IsReportOwner(User u)
        {
            // User.Jobs may be a lazy collection. NHibernateUtil.Initialize loads it so the loop
            // below can read it even when the user was loaded earlier. A null user throws here.
            if (!NHibernate.NHibernateUtil.IsInitialized(u.Jobs))
            {
                NHibernate.NHibernateUtil.Initialize(u.Jobs);
            }
            // Returns true at the first job whose DbroleId is 4. A user with an empty Jobs
            // collection gets false.
            foreach (Job j in u.Jobs)
            {
                //创建表格角色
                if (j.DbroleId == 4)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 判断模板是否属于用户
        /// </summary>
        /// <param name="strTempalteID"></param>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public bool isTemplateBelongToUserID(string strTempalteID, int iUserID)
        {
            // Answers from the shared session and never throws to the caller.
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Matches only when the template exists and its report's DbCreater equals the user
                // id. The user id is quoted and the template id escaped.
                string strQuerySQL = "select distinct rt.report,rt.DbCreDate from RepTmp as rt where rt.report.DbCreater ='" + iUserID + "' and rt.Id ='" + EscapeHqlString(strTempalteID) + "'";
                IList oRecordSet = dbSession.Query(strQuerySQL);
                // Any row at all means ownership; the selected values themselves are not
                // inspected.
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                // A query failure is treated as not owned, so the caller sees false.
                return false;
            }
        }
        /// <summary>
        /// 获取已经存在的模板的列表
        /// </summary>
        /// <param name="iCount"></param>
        /// <returns></returns>
        public IList getNewestTemplate(int iCount)
        {
            // Reads current-version templates through the shared session.
            DALDBSession dbSession = m_dbSession;
            // Restricts to templates at their report's current version, newest first.
            string strQuerySQL = "select distinct rt.report,rt.DbCreDate from RepTmp as rt where rt.DbVerNo=rt.report.DbCurVer order by rt.DbCreDate desc";
            try
            {
                // The 0 and iCount arguments sit where getTemplateDataByID passes iFirstResult and
                // iMaxCount, so the read starts at the first row and is capped at iCount rows. An
                // iCount of 5 yields at most five reports.
                IList oRecordSet = dbSession.Query(strQuerySQL, 0,iCount);
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    IList rtSet = new ArrayList();
                    for (int i = 0; i < oRecordSet.Count; i++)
                    {
                        // Each row is a (report, date) list, and only the report is kept.
                        IList temprecord = (IList)oRecordSet[i];
                        rtSet.Add(temprecord[0]);
                    }
                    return rtSet;
                }
                else
                    return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取编辑中的模板的列表
        /// </summary>
        /// <returns></returns>
        public IList getEditingTemplate()
        {
            // Lists templates marked as checked out through the shared session.
            DALDBSession dbSession = m_dbSession;
            // Selects rows whose DbifCheckOut is 1, newest creation date first.
            string strQuerySQL = "select distinct rt.report,rt.DbCreDate from RepTmp rt where rt.DbifCheckOut=1 order by rt.DbCreDate desc";
            try
            {
                // The read is fixed at the first 20 rows, so at most 20 reports are returned.
                IList oRecordSet = dbSession.Query(strQuerySQL, 0, 20);
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    IList rtSet = new ArrayList();
                    for (int i = 0; i < oRecordSet.Count; i++)
                    {
                        IList temprecord = (IList)oRecordSet[i];
                        rtSet.Add(temprecord[0]);
                    }
                    return rtSet;
                }
                else
                    return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取未启用的模板的列表
        /// </summary>
        /// <returns></returns>
        public IList getNotInUsingTemplate()
        {
            // Lists reports that have no current version yet.
            DALDBSession dbSession = m_dbSession;
            // Selects rows whose report has DbCurVer 0. This list is not paged, so every matching
            // row is read.
            string strQuerySQL = "select distinct rt.report,rt.DbCreDate from RepTmp rt where rt.report.DbCurVer=0 order by rt.DbCreDate desc";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, true);
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    IList rtSet = new ArrayList();
                    for (int i = 0; i < oRecordSet.Count; i++)
                    {
                        IList temprecord = (IList)oRecordSet[i];
                        // Keeps only the report column, as in the other template lists.
                        rtSet.Add(temprecord[0]);
                    }
                    return rtSet;
                }
                else
                    return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// Lists RptDirectory rows. When a value is given it is compared with Dbclass, not with the
        /// full name that getRptDirectoryByFullName uses.
        /// </summary>
        public IList getExistTemplateDirectory(string strDirectory)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RptDirectory rd";
            // An empty or null value leaves the query unfiltered, returning every directory.
            if (strDirectory != null && strDirectory != "")
                strQuerySQL += " where rd.Dbclass ='" + EscapeHqlString(strDirectory) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Returns every DataTables entity, not only their names. The query is the same as the one
        /// in getAllDataTables.
        /// </summary>
        public IList getDtName()
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from DataTables";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// The int id is written without quotes. The result is a list, empty when no table has that
        /// id.
        /// </summary>
        public IList getDataTableById(int dtId)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from DataTables dt where dt.Id=" + dtId;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Returns every DataField row with no filter.
        /// </summary>
        public IList getDataFilds()
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from DataField ";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Joins DataField to its owning DataTables and matches the table's DbDTName. The name is
        /// escaped before it is spliced in.
        /// </summary>
        public IList getDataFildsByDtName(string DtName)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "select df from DataField df join df.DataTables dt where dt.DbDTName='" + EscapeHqlString(DtName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// A name replaces the whole query rather than appending to it, so the unfiltered and
        /// filtered forms are built independently.
        /// </summary>
        public IList getDataDomains(string strDomainName)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from DataDomain";
            if (strDomainName != null && strDomainName != "")
            {
                strQuerySQL = "from DataDomain dd where dd.DbDomainName='" + EscapeHqlString(strDomainName) + "'";
            }
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// The parameter, although named as a directory, is compared with FillStd.DbStdName.
        /// </summary>
        public IList getFillStd(string strDirectory)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from FillStd fs";
            if (strDirectory != null && strDirectory != "")
                strQuerySQL += " where fs.DbStdName ='" + EscapeHqlString(strDirectory) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Navigates from StdFld to its fillStd and matches that standard's DbStdName.
        /// </summary>
        public IList getStdFldByStdName(string StdName)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from StdFld sf where sf.fillStd.DbStdName='" + EscapeHqlString(StdName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Returns the matching DataTables entities themselves, not bare ids.
        /// </summary>
        public IList getDataTableId(string DataTableName)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from DataTables dt where dt.DbDTName='" + EscapeHqlString(DataTableName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Returns RTFS rows whose DbFldId equals the given field id, written without quotes.
        /// </summary>
        public IList getRtfs(int FldId)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RTFS rtfs where rtfs.DbFldId= " + FldId;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// Navigates from RTFS through DbFillStd and matches the standard name, escaped.
        /// </summary>
        public IList getRtfsByStdName(string StdName)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RTFS rtfs where rtfs.DbFillStd.DbStdName= '" + EscapeHqlString(StdName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Uses the same replace-the-query pattern as getDataDomains, here for IdRule by DbidName.
        /// </summary>
        public IList getIdRule(string strRuleName)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from IdRule";
            if (strRuleName != null && strRuleName != "")
            {
                strQuerySQL = "from IdRule ir where ir.DbidName ='" + EscapeHqlString(strRuleName) + "'";
            }
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Returns every StdFld row with no filter.
        /// </summary>
        public IList getStdFld()
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from StdFld ";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取所有数据表的数据信息，包括引用数据表的
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable getAllDataTable()
        {
            // Raw SQL using isnull and the legacy *= outer-join operator, so it needs a server
            // dialect that accepts them. UNION joins three SELECTs of the same 21 columns and
            // drops duplicate rows. The parts list: tables used by templates, with report and
            // directory names; tables in dtDesignAcl for db_UserId 1 and db_AuthType 5, with their
            // data source; and tables used by no template and having no data source. A field
            // without a domain row gets a length of 0.
            string strQuerySQL = " SELECT dt.db_dtId, dt.db_dtName, dt.db_state, dt.db_realName, dt.db_refName, "
                                + "        dt.db_ifView, f.db_fldId, f.db_fldName, f.db_realName, f.db_DomainName, f.db_fldNo, "
                                + "        f.db_baseType, f.db_innertype, f.db_ifPk, f.db_notNull, isnull(d .db_l, 0) AS l, "
                                + "        dsName = '', rpt_tmp.db_repname, rpt_tmp.db_directory, rpt_tmp.db_fullDirectory, "
                                + "        rpt_tmp.db_RtId  FROM datatables dt, dataFields f, dataDomains d,   "       
                                + "             (SELECT DISTINCT  "               
                                + "                 t1.db_dtId, rpt.db_repname, isnull(rd.db_class, '') AS db_directory, "                 
                                + "                 isnull(rd.db_fullname, '') AS db_fullDirectory, tmp.db_RtId  "           
                                + "            FROM rtts t1, repTmps tmp, reports rpt, rptDirectory rd "           
                                + "        WHERE  "                    
                                + "            t1.db_rtId = tmp.db_RtId AND "                   
                                + "            tmp.db_repid = rpt.db_repid AND rpt.db_rdId *= rd.db_rdId)  "        
                                + "        AS rpt_tmp "         
                                + " WHERE dt.db_dtId = rpt_tmp.db_dtId AND f.db_dtId = dt.db_dtId AND "        
                                + "        f.db_DomainName *= d .db_domainName" 
                                + "\n UNION \n"       
                                + "SELECT dt.db_dtId, dt.db_dtName, dt.db_state, dt.db_realName, dt.db_refName, "        
                                + "        dt.db_ifView, f.db_fldId, f.db_fldName, f.db_realName, f.db_DomainName, f.db_fldNo, "        
                                + "        f.db_baseType, f.db_innertype, f.db_ifPk, f.db_notNull, isnull(d .db_l, 0) AS l, "        
                                + "        dt.db_dsName, db_repName = '', db_directory = '', db_fullDirectory = '', "        
                                + "        db_rtUid = ''  FROM datatables dt, dataFields f, dataDomains d  "       
                                + " WHERE dt.db_dtId IN   "         
                                + "           (SELECT a.db_dtId "        
                                + "          FROM dtDesignAcl a "        
                                + "          WHERE a.db_UserId = 1 AND a.db_AuthType = 5) AND f.db_dtId = dt.db_dtId AND "        
                                + "        f.db_DomainName *= d .db_domainName "
                                + "\n UNION \n"       
                                + "SELECT dt.db_dtId, dt.db_dtName, dt.db_state, dt.db_realName, dt.db_refName, "        
                                + "        dt.db_ifView, f.db_fldId, f.db_fldName, f.db_realName, f.db_DomainName, f.db_fldNo, "        
                                + "        f.db_baseType, f.db_innertype, f.db_ifPk, f.db_notNull, isnull(d .db_l, 0) AS db_l, "        
                                + "        db_dsName = '', db_repName = '', db_directory = '', db_fullDirectory = '', "        
                                + "        db_rtUid = ''  FROM datatables dt, dataFields f, dataDomains d  "       
                                + " WHERE dt.db_dtId NOT IN   "         
                                + "           (SELECT db_dtid "        
                                + "          FROM rtts) AND (dt.db_dsName IS NULL OR "        
                                + "        dt.db_dsName = '') AND f.db_dtId = dt.db_dtId AND "
                                + "        f.db_DomainName *= d .db_domainName "
                                + "ORDER BY dt.db_dtName, rpt_tmp.db_repname, f.db_fldNo ";
            // Unlike the HQL readers, this method has no try block, so a failing statement reaches
            // the caller as an exception.
            return m_dbSession.ExecuteQueryAndReturnDataTable(strQuerySQL, null);
        }      /// <summary>
        /// 获取模板对应的数据记录
        /// </summary>
        /// <param name="strTemplateID"></param>
        /// <returns></returns>
        public IList getExistTemplateData(string strTemplateID)
        {
            // Returns the RepCas records of one template. With an empty or null id, every RepCas
            // row is returned.
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RepCas rc";
            if (strTemplateID != null && strTemplateID != "")
                strQuerySQL += " where rc.repTmp.Id ='" + EscapeHqlString(strTemplateID) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取填报数据
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public IList getExistTemplateDataByUserID(int iUserID)
        {
            DALDBSession dbSession = m_dbSession;
            // Returns records the user filled, limited to reports where DbFillerCanModify or
            // DbFillerCanDelete equals 1. The user id is quoted.
            string strQuerySQL = "select rc from RepCas rc join rc.repTmp rt join rt.report re where rc.DbFillUser ='"
                + iUserID + "' and (re.DbFillerCanModify=1 or re.DbFillerCanDelete=1)";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取报表Template By Id
        /// </summary>
        /// <param name="RtId">Template Id</param>
        /// <returns>Template对像</returns>
        public IList getRepTempById(string RtId)
        {
            // With an empty or null id, every RepTmp is returned, so a caller expecting a single
            // template must pass an id.
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RepTmp rt";
            if (RtId != null && RtId != "")
                strQuerySQL += " where rt.Id ='" + EscapeHqlString(RtId) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取用户正在执行中的报表数据
        /// </summary>
        /// <param name="iUserID">用户ID</param>
        /// <returns></returns>
        public IList getUserNewDataTemplate(int iUserID)
        {
            // Starts from the ACL rows of the user's jobs. A null there, from an unknown user, a
            // user without jobs or a failed query, makes this method return null.
            IList oAclTemplates = getRepAclbyUser(iUserID);
            if (oAclTemplates != null)
            {
                ArrayList arrTempId = new ArrayList();
                foreach (RepACL ra in oAclTemplates)
                {
                    // Only the Dbc flag is tested here. The ID-list variants below also require
                    // DbauthType 1.
                    if (ra.Dbc == 1)
                    {
                        // Rebuilds the current template id as reportId.DbCurVer, so report 7 at
                        // version 2 gives "7.2", the same form getCurVerByTemplateId splits. When
                        // several jobs grant the same report, the duplicate ids collapse into one.
                        string strID = ra.report.Id + "." + ra.report.DbCurVer;
                        if (!arrTempId.Contains(strID))
                        {
                            arrTempId.Add(strID);
                        }
                    }
                }

                if (arrTempId.Count != 0)
                {
                    string strWhere = "";
                    foreach (string iID in arrTempId)
                    {
                        // Each id becomes one equality test. Ids 7.2 and 9.1 give " rt.Id='7.2' or
                        // rt.Id='9.1' or " before the trailing connector is cut.
                        strWhere += " rt.Id='" + iID + "' or ";
                    }
                    // Removes the last four characters, exactly the trailing " or " left by the
                    // loop, so the where clause ends with a closed quote.
                    strWhere = strWhere.Substring(0, strWhere.Length - " or ".Length);
                    DALDBSession dbSession = m_dbSession;
                    // Selects rt.report, so the result holds Report entities ordered by template
                    // creation date, newest first.
                    string strQuerySQL = "select rt.report from RepTmp rt where " + strWhere + " order by rt.DbCreDate desc";
                    try
                    {
                        IList oRecordSet = dbSession.Query(strQuerySQL);
                        return oRecordSet;
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                        Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                        dbSession.clear();
                        return null;
                    }
                }
            }
            // Also reached when ACLs exist but none passes the Dbc test, because the query is then
            // never built.
            return null;
        }
        /// <summary>
        /// Collects the same reportId.DbCurVer strings as getUserNewDataTemplate but returns the
        /// strings themselves. It requires both DbauthType 1 and Dbc 1.
        /// </summary>
        public IList getUserNewDataTemplateIDList(int iUserID)
        {
            IList oAclTemplates = getRepAclbyUser(iUserID);
            if (oAclTemplates != null)
            {
                ArrayList arrTempId = new ArrayList();
                foreach (RepACL ra in oAclTemplates)
                {
                    if (ra.DbauthType == 1)
                    {
                        if (ra.Dbc == 1)
                        {
                            string strID = ra.report.Id + "." + ra.report.DbCurVer;
                            if (!arrTempId.Contains(strID))
                            {
                                arrTempId.Add(strID);
                            }
                        }
                    }
                }
                // An empty list, not null, comes back when the user has ACLs but none of them
                // match.
                return arrTempId;
            }
            else return null;
        }
        /// <summary>
        /// Same as getUserNewDataTemplateIDList, with the Dbu flag in place of Dbc.
        /// </summary>
        public IList getUserUpdateDataTemplateIDList(int iUserID)
        {
            IList oAclTemplates = getRepAclbyUser(iUserID);
            if (oAclTemplates != null)
            {
                ArrayList arrTempId = new ArrayList();
                foreach (RepACL ra in oAclTemplates)
                {
                    if (ra.DbauthType == 1)
                    {
                        if (ra.Dbu == 1)
                        {
                            string strID = ra.report.Id + "." + ra.report.DbCurVer;
                            if (!arrTempId.Contains(strID))
                            {
                                arrTempId.Add(strID);
                            }
                        }
                    }
                }
                return arrTempId;
            }
            else return null;
        }
        /// <summary>
        /// Returns Dbr1 from the first ACL with DbauthType 2 whose reportId.DbCurVer equals
        /// strTemplateID, or -1 when none matches or there are no ACLs. An id naming an older
        /// version never matches, since only the current version is built.
        /// </summary>
        public int getUserViewDataTemplateIDList(int iUserID, string strTemplateID)
        {
            IList oAclTemplates = getRepAclbyUser(iUserID);
            if (oAclTemplates != null)
            {
                ArrayList arrTempId = new ArrayList();
                foreach (RepACL ra in oAclTemplates)
                {
                    if (ra.DbauthType == 2)
                    {
                        string strID = ra.report.Id + "." + ra.report.DbCurVer;
                        if (strID.Equals(strTemplateID))
                        {
                            return ra.Dbr1;
                        }
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Same as getUserNewDataTemplateIDList, with the Dbd flag in place of Dbc.
        /// </summary>
        public IList getUserDelDataTemplateIDList(int iUserID)
        {
            IList oAclTemplates = getRepAclbyUser(iUserID);
            if (oAclTemplates != null)
            {
                ArrayList arrTempId = new ArrayList();
                foreach (RepACL ra in oAclTemplates)
                {
                    if (ra.DbauthType == 1)
                    {
                        if (ra.Dbd == 1)
                        {
                            string strID = ra.report.Id + "." + ra.report.DbCurVer;
                            if (!arrTempId.Contains(strID))
                            {
                                arrTempId.Add(strID);
                            }
                        }
                    }
                }
                return arrTempId;
            }
            else return null;
        }
        /// <summary>
        /// Looks up one RepCas by its id and returns the id of its template. A missing record and a
        /// failed query both give null.
        /// </summary>
        public string getTemplateIDbyDataID(string strTempalteDataID)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RepCas rc where rc.Id='" + EscapeHqlString(strTempalteDataID) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    RepCas repC = (RepCas)oRecordSet[0];
                    return repC.repTmp.Id;
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Returns every ActivityJob row through the shared session.
        /// </summary>
        public IList getAllActivityJob()
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from ActivityJob aj";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Returns every ActivityUser row through the shared session.
        /// </summary>
        public IList getAllActivityUser()
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from ActivityUser au";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// Performs the same lookup as getTemplateIDbyDataID but returns the RepCas entity itself,
        /// or null.
        /// </summary>
        public DAL.Entity.RepCas getRepcasebyDataID(string strTempalteDataID)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RepCas rc where rc.Id='" + EscapeHqlString(strTempalteDataID) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    DAL.Entity.RepCas repC = (DAL.Entity.RepCas)oRecordSet[0];
                    return repC;
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取模板数据记录的最后填报日期
        /// </summary>
        /// <param name="strTemplateID"></param>
        /// <returns></returns>
        public DateTime? getLastRepcasesDate(string strTemplateID)
        {
            DALDBSession dbSession = m_dbSession;
            // Orders the template's records by DbfillDate, latest first.
            string strQuerySQL = " from RepCas rc where rc.repTmp.Id='" + EscapeHqlString(strTemplateID) + "' order by rc.DbfillDate desc";
            try
            {
                // Reads a single row, the one with the latest fill date. A template without
                // records yields null.
                IList oRecordSet = dbSession.Query(strQuerySQL, 0, 1);
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    RepCas repC = (RepCas)oRecordSet[0];
                    return repC.DbfillDate;
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取某报表的所有版本
        /// </summary>
        /// <param name="iReportID">报表ID</param>
        /// <returns></returns>
        public IList getRepTempByReportID(int iReportID)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RepTmp rt";
            // A report id of 0 means no filter, so every template of every report is returned.
            if (iReportID != 0)
                strQuerySQL += " where rt.report.Id ='" + iReportID + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// Returns true when a report already uses this name. A query failure also returns true, so
        /// on failure the name is reported as taken.
        /// </summary>
        public bool getRptNameInRpt(string iName)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from Report rt where rt.DbRepName='" + EscapeHqlString(iName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                if (oRecordSet.Count != 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return true;
            }
        }
        /// <summary>
        /// Same check as getRptNameInRpt, but on DbRepNo; a failure again reports the number as
        /// taken.
        /// </summary>
        public bool getRptNoInRpt(string iNo)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from Report rt where rt.DbRepNo='" + EscapeHqlString(iNo) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                if (oRecordSet.Count != 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return true;
            }
        }
        /// <summary>
        /// Finds the template by DbFullName and returns its id. With no match the [0] index throws,
        /// and the catch returns null.
        /// </summary>
        public string getRepTempIdByReportNameVer(string iNameVer)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RepTmp rt where rt.DbFullName='" + EscapeHqlString(iNameVer) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                string iTempId = ((RepTmp)oRecordSet[0]).Id;
                return iTempId;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public IList getRttsById(int rttId)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RTTS rtts";
            // An id of 0 means no filter, so every RTTS row is returned.
            if (rttId != 0)
                strQuerySQL += " where rtts.Id =" + rttId;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public IList getDataFieldsById(int dataFieldsId)
        {
            DALDBSession dbSession = m_dbSession;
            // The int id is written without quotes; the result is a list, empty when nothing
            // matches.
            string strQuerySQL = "from DataField df where df.Id = " + dataFieldsId;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public IList getDepartment(string DepartId)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from Department dt";
            // An empty or null id returns every Department.
            if (DepartId != null && DepartId != "")
                strQuerySQL += " where dt.Id ='" + EscapeHqlString(DepartId) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public IList getRoles()
        {
            DALDBSession dbSession = m_dbSession;
            // Returns every Role row.
            string strQuerySQL = "from Role";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取系统用户
        /// </summary>
        /// <returns></returns>
        public IList getUser()
        {
            DALDBSession dbSession = m_dbSession;
            // Returns every User row.
            string strQuerySQL = "from User";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }

        }
        /// <summary>
        /// 获取按ID查找系统用户
        /// </summary>
        /// <param name="iID">系统用户归ID</param>
        /// <returns></returns>
        public User getUserByID(int iID)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Loads by identifier through Find rather than through a query. A missing user and
                // a failure both end in the null return below.
                User oRecordSet = (User)dbSession.Find(typeof(User), iID);
                if (oRecordSet != null)
                    return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
            }
            return null;
        }

        /// <summary>
        /// 返回制定名字的用户记录
        /// </summary>
        /// <param name="strUserLoginName">用户登陆名</param>
        /// <returns></returns>
        public IList getUserByName(string strUserLoginName)
        {
            DALDBSession dbSession = m_dbSession;

            try
            {
                // Escaping keeps a login that contains a quote inside the literal. The result is a
                // list that may be empty.
                IList oRecordSet = dbSession.Query(" from User user where user.DbUserLogin ='" + EscapeHqlString(strUserLoginName) + "'");
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取模板数据列表
        /// </summary>
        /// <param name="strTemplateID">表格模板ID</param>
        /// <returns></returns>
        public IList getTemplateDataByID(string strTemplateID, int iFirstResult, int iMaxCount)
        {
            DALDBSession dbSession = m_dbSession;
            // Returns records of one template, most recently filled first, one page at a time
            // through the iFirstResult and iMaxCount arguments.
            string strQuerySQL = "from RepCas rc where rc.repTmp.Id='" + EscapeHqlString(strTemplateID) + "' order by rc.DblstFillDate desc";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, iFirstResult, iMaxCount);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// 根据表名查询RootId
        /// </summary>
        /// <param name="strTableName"></param>
        /// <returns></returns>
        public IList getTemplateIDListByTableName(string strTableName)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Names tables and columns such as db_rtid and db_dtName rather than entity
                // properties, and goes through ExecuteQueryAndReturnDataSQL instead of Query.
                string strQuerySQL = "select rt.db_rtid from RTTS as rt join DataTables as dt on rt.db_dtid=dt.db_dtid where dt.db_dtName='" + EscapeHqlString(strTableName) + "'";
                IList oRecordSet = dbSession.ExecuteQueryAndReturnDataSQL(strQuerySQL, false);
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    ArrayList ltTemplateIds = new ArrayList();
                    // Each row arrives as a Hashtable keyed by column name, and only db_rtid is
                    // kept. An empty result gives null, not an empty list.
                    foreach (Hashtable ht in oRecordSet)
                        ltTemplateIds.Add(ht["db_rtid"]);
                    return ltTemplateIds;
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 根据部门名查询具体的部门信息
        /// </summary>
        /// <param name="departmentName"></param>
        /// <returns></returns>
        public IList getDepartmentByDepartmentName(string departmentName)
        {
            DALDBSession dbSession = m_dbSession;
            // Matches departments on DbFullName, escaped.
            string strQuerySQL = " from Department as d where d.DbFullName ='" + EscapeHqlString(departmentName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public IList getuserMgr(int userId)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from UserMgr um";
            // A user id of 0 means no filter, so every UserMgr row is returned.
            if (userId != 0)
            {
                strQuerySQL += " where um.user.Id=" + userId;

            }
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 通过角色Id获取角色
        /// </summary>
        /// <param name="RoleId"></param>
        /// <returns></returns>
        public IList getRoleById(int RoleId)
        {
            DALDBSession dbSession = m_dbSession;
            // The int id is written without quotes; the result is a list rather than a single
            // Role.
            string strQuerySQL = "from Role role where role.Id=" + RoleId;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// Merges the enabled-field values of every job the user holds for one workflow template
        /// into a single list.
        /// </summary>
        public IList getEnableFieldsListByUidandTempId(int uid, string TempId)
        {
            // Gets the user's UserJob rows. If this returns null, the foreach below throws and the
            // catch returns null.
            IList jobs = getjobByUserId(uid);//获取用户具备的角色
            IList oRecordSet;//用户在一个报表中的一个角色所具备的报表字段
            IList allJobsFields = new ArrayList();
            try
            {
                foreach (UserJob j in jobs)
                {
                    // DbjobId from the UserJob is matched against ActivityJob.Id in the per-job
                    // query.
                    oRecordSet = getEnableFieldsByJobandTempId(j.DbjobId, TempId);
                    // Each entry is a whole EnabledFields value as stored, not split on commas the
                    // way getEnableFieldsList splits it. Values repeated across jobs are kept
                    // once, in first-seen order.
                    foreach (string f in oRecordSet)
                    {
                        if (!allJobsFields.Contains(f))//如果集合中不存在这个字段
                            allJobsFields.Add(f);
                    }
                }

                return allJobsFields;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                // This catch logs the failure but does not clear the session, unlike most readers.
                return null;
            }
        }

        public IList getEnableFieldsByJobandTempId(int jobId, string TempId)
        {
            DALDBSession dbSession = m_dbSession;
            // Walks from ActivityJob to its ActivityTask and on to that task's WorkflowTemplate.
            // The job id is written unquoted and the template id escaped.
            string strQuerySQL = "select aa.EnabledFields from ActivityJob ajb join ajb.ActivityTask aa join aa.WorkflowTemplate wt where ajb.Id="
                + jobId + " and wt.Id='" + EscapeHqlString(TempId) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// 取所有的岗位
        /// </summary>
        /// <returns></returns>
        public IList getJobs()
        {
            DALDBSession dbSession = m_dbSession;
            // Returns every Job row.
            string strQuerySQL = "from Job";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取岗位
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public IList getjobById(int jobId)
        {
            DALDBSession dbSession = m_dbSession;
            // The int id is written without quotes; the result is a list, empty when nothing
            // matches.
            string strQuerySQL = "from Job job  where job.Id= " + jobId;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取所有表格的访问权限
        /// </summary>
        /// <returns></returns>
        public IList getRepAcl()
        {
            DALDBSession dbSession = m_dbSession;
            // Returns every RepACL row, for all jobs.
            string strQuerySQL = "from RepACL";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取某用户的所有部门的权限
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public IList getRepAclbyUser(int iUserID)
        {
            DALDBSession dbSession = m_dbSession;
            // Loads the user through getUserByID, which uses Find. A missing user leads to the
            // null return at the end.
            User oCurUser = getUserByID(iUserID);
            if (oCurUser != null)
            {
                // Without jobs no ACL query is built, and null is returned.
                if (oCurUser.Jobs != null && oCurUser.Jobs.Count != 0)
                {
                    string strJobIDs = "";

                    foreach (Job oUJ in oCurUser.Jobs)
                    {

                        // Adds one test per job. Jobs 3 and 5 give " ra.job.Id='3'  or
                        // ra.job.Id='5'  or " before the final " or " is cut.
                        strJobIDs += " ra.job.Id='" + oUJ.Id + "'  or ";

                    }
                    // Cuts exactly the trailing " or ", leaving a valid chain of OR tests.
                    strJobIDs = strJobIDs.Substring(0, strJobIDs.Length - " or ".Length);

                    string strQuerySQL = "from RepACL ra where " + strJobIDs;

                    try
                    {
                        IList oRecordSet = dbSession.Query(strQuerySQL);
                        return oRecordSet;
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                        Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                        dbSession.clear();
                        return null;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 获取所有表格目录列表
        /// </summary>
        /// <returns></returns>
        public IList getAllRptDirectory()
        {
            DALDBSession dbSession = m_dbSession;
            // Returns every RptDirectory, with no filter.
            string strQuerySQL = "from RptDirectory rd";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 报表目录
        /// </summary>
        /// <param name="strFullName">报表目录名</param>
        /// <returns></returns>
        public RptDirectory getRptDirectoryByFullName(string strFullName)
        {
            // An empty or null name returns null without querying. A non-empty name that matches
            // nothing throws instead.
            if (strFullName == null || strFullName == "")
                return null;
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RptDirectory rd";
            if (strFullName != null && strFullName != "")
            {
                strQuerySQL += " where rd.DbfullName ='" + EscapeHqlString(strFullName) + "'";
            }
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                if (oRecordSet != null && oRecordSet.Count != 0)
                {
                    // Returns only the first match.
                    return ((RptDirectory)oRecordSet[0]);
                }
                else
                    throw new Exception("获取名为" + strFullName + "的模板分类数据出错！");
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                // Both the not-found exception and query failures reach the caller after being
                // logged and after clear.
                throw ex;
            }
        }
        /// <summary>
        /// 获取报表依据报表名字
        /// </summary>
        /// <param name="strTemplateName">报表名字</param>
        /// <returns></returns>
        public IList getReportsByName(string strTemplateName)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from Report report";
            // An empty or null name returns every Report.
            if (strTemplateName != null && strTemplateName != "")
                strQuerySQL += " where report.DbRepName ='" + EscapeHqlString(strTemplateName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取报表模板自定义的查询语句
        /// </summary>
        /// <param name="strQuery"></param>
        /// <returns></returns>
        public IList getTemplateDataByCustomQuery(string strQuery)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RepTmp rt";
            if (strQuery != null && strQuery != "")
                strQuerySQL += " where " + strQuery + " order by rt.Id desc";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }

        }

        /// <summary>
        /// Paged form of getTemplateDataByCustomQuery. The same rt alias rule and conditional
        /// ordering apply.
        /// </summary>
        public IList getTemplateByCustomQuery(string strQuery, int iFirstResult, int iMaxCount)
        {
            DALDBSession dbSession = m_dbSession;
            string strQuerySQL = "from RepTmp rt";
            if (strQuery != null && strQuery != "")
                strQuerySQL += " where " + strQuery + " order by rt.Id desc";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, iFirstResult, iMaxCount);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }

        }

        /// <summary>
        /// 获取模板数据
        /// </summary>
        /// <param name="strQuery"></param>
        /// <returns></returns>
        public IList igetTemplateDataByCustomQuery(string strQuery, int iFirstResult, int iMaxCount)
        {
            DALDBSession dbSession = m_dbSession;
            // Condition text must use the aliases rc and ra.
            string strQuerySQL = "from RepCas rc inner join RepAcl ra on rc.DbrepId=ra.report";
            if (strQuery != null && strQuery != "")
                strQuerySQL += " where " + strQuery;
            // Ordering by DblstFillDate descending is applied whether or not a condition is given.
            strQuerySQL += " order by rc.DblstFillDate desc";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, iFirstResult, iMaxCount);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取模板数据
        /// </summary>
        /// <param name="strQuery"></param>
        /// <returns></returns>
        public IList getTemplateDataByCustomQuery(string strQuery, int iFirstResult, int iMaxCount)
        {
            DALDBSession dbSession = m_dbSession;
            // Condition text must use the alias rc. Records are paged and ordered by last fill
            // date, newest first.
            string strQuerySQL = "from RepCas rc";
            if (strQuery != null && strQuery != "")
                strQuerySQL += " where " + strQuery;
            strQuerySQL += " order by rc.DblstFillDate desc";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, iFirstResult, iMaxCount);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 报表标准
        /// </summary>
        /// <param name="strStdName">报表标准Name</param>
        /// <returns></returns>
        public static FillStd GetFillStd(DALDBSession dbsession, string strStdName)
        {
            try
            {
                // Static, so it runs on whatever session the caller supplies. An empty or null
                // name returns null without querying.
                if (strStdName != null && strStdName != "")
                {
                    IList fillStdList = dbsession.Query("from FillStd fs where fs.DbStdName ='" + EscapeHqlString(strStdName) + "'");
                    if (fillStdList != null && fillStdList.Count != 0)
                    {
                        // When several standards share a name, the first row wins.
                        return (FillStd)fillStdList[0];
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                // On failure this clears the caller's session, not m_dbSession.
                dbsession.clear();
            }
            return null;
        }
        /// <summary>
        /// ID规则
        /// </summary>
        /// <param name="strStdName">ID规则Name</param>
        /// <returns></returns>
        public static IdRule GetIDRule(DALDBSession dbsession, string strStdName)
        {
            try
            {
                // Mirrors GetFillStd for IdRule by DbidName, on the caller's session.
                if (strStdName != null && strStdName != "")
                {
                    IList idRuleList = dbsession.Query("from IdRule ir where ir.DbidName ='" + EscapeHqlString(strStdName) + "'");
                    if (idRuleList != null && idRuleList.Count != 0)
                    {
                        return (IdRule)idRuleList[0];
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbsession.clear();
            }
            return null;
        }
        /// <summary>
        /// 数据填报时间跨度
        /// </summary>
        /// <returns></returns>
        public IList getDataTimeFrame()
        {
            DALDBSession dbSession = m_dbSession;
            // Aggregates over all RepCas rows. The result holds one row with the earliest and
            // latest fill dates, both null when there are no records.
            string strQuerySQL = "select min(rc.DbfillDate),max(rc.DbfillDate) from RepCas rc ";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL, false);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        public IList getDataSource()
        {
            DALDBSession dbSession = m_dbSession;
            // Returns every DataSource row.
            string strQuerySQL = "from DataSource";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public IList getjobByRoleId(int roleId)
        {
            DALDBSession dbSession = m_dbSession;
            // Unlike the other readers, this method clears the shared session before querying.
            dbSession.clear();
            string strQuerySQL = "from Job as j where j.DbroleId=" + roleId;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public IList getAllDataTables()
        {
            DALDBSession dbSession = m_dbSession;
            // Returns every DataTables row; same query as getDtName.
            string strQuerySQL = "from DataTables";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 根据数据表真实名称获取数据表对象
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public IList getDataTableByTableRealName(string tableName)
        {
            DALDBSession dbSession = m_dbSession;
            // Matches tables on DbrealName; getDataTableByTableName matches on DbDTName instead.
            string strQuerySQL = "from DataTables dt where dt.DbrealName='" + EscapeHqlString(tableName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 根据数据表名称查数据表对象
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public IList getDataTableByTableName(string tableName)
        {
            DALDBSession dbSession = m_dbSession;
            // Matches tables on DbDTName; the realName variant above matches on DbrealName.
            string strQuerySQL = "from DataTables dt where dt.DbDTName='" + EscapeHqlString(tableName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public IList getDataTableByTemplateName(string strTemplateName)
        {
            DALDBSession dbSession = m_dbSession;
            // Walks from RepTmp, by report name, through RTSheet, RTTS and RTFS to the DataField
            // ids and their tables, written as joins in the where clause. Distinct keeps a table
            // reached through several fields only once.
            string strQuerySQL = "select distinct dt from DataTables dt,DataField df,RepTmp rtm, RTTS rt,RTSheet rts,RTFS rf"
                                + " where df.Id = rf.DbFldId"
                                + " and df.DataTables.Id = dt.Id"
                                + " and  rf.DbRttId = rt.Id"
                                + " and rt.DbRtSId= rts.Id"
                                + " and rts.DbRtId = rtm.Id"
                                + " and rtm.report.DbRepName ='" + EscapeHqlString(strTemplateName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public IList getDataTableByOutSourceServerName(string strDataSourceName)
        {
            DALDBSession dbSession = m_dbSession;
            // Matches tables whose DbDSName equals the given data source name.
            string strQuerySQL = "from DataTables dt where dt.DbDSName='" + EscapeHqlString(strDataSourceName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 通过填报标准获取填报字段
        /// </summary>
        /// <param name="FillStdId"></param>
        /// <returns></returns>
        public IList getRtfsByFillStdId(int FillStdId)
        {
            DALDBSession dbSession = m_dbSession;
            // Returns RTFS rows whose fill standard id matches, written without quotes.
            string strQuerySQL = "from RTFS rtfs where rtfs.DbFillStd.Id=" + FillStdId;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 通过id规则获取填报字段
        /// </summary>
        /// <param name="idrule"></param>
        /// <returns></returns>
        public IList getRtfsByIdRuleId(int idrule)
        {
            DALDBSession dbSession = m_dbSession;
            // Returns RTFS rows whose DbIDRule equals the given id.
            string strQuerySQL = "from RTFS rtfs where rtfs.DbIDRule=" + idrule;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取模板数据总数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ilExpression"></param>
        /// <returns></returns>
        public int QueryRowCount(Type type, IList<structConditionExpression> ilExpression)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Delegates to the session's QueryRowCount. Failures are rethrown after logging
                // and clear, rather than returned as 0.
                return dbSession.QueryRowCount(type, ilExpression);
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                throw ex;
            }
        }
        public int getTemplateDataCountByID(string strTemplateID, IList<structConditionExpression> ilExpression)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Counts RepCas rows matching the supplied condition list. Failures are rethrown
                // like QueryRowCount above.
                return dbSession.QueryRowCount(typeof(RepCas), ilExpression);
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                throw ex;
            }
        }
        /// <summary>
        /// 获取用户的配置
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public IList getExeConfigListByUserID(int iUserID)
        {
            DALDBSession dbSession = m_dbSession;
            // Returns configs owned by the user, with the owner id written as a quoted literal.
            string strQuerySQL = "from ExeConfig ec where ec.DbConfOwner='" + iUserID + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取用户对本机或者所有机器可见的设置
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public IList getVisibleExeConfigListByUserID(int iUserID)
        {
            DALDBSession dbSession = m_dbSession;
            // Returns configs with DbConfVisiable '1' for any owner, the user's own with '2', and
            // the user's own with '3' only when DbMachineName equals this process's
            // Environment.MachineName.
            string strQuerySQL = "select distinct ec from ExeConfig ec where (ec.DbConfOwner='" + iUserID + "' and ec.DbConfVisiable='2' )"
                + " or (ec.DbConfOwner='" + iUserID + "' and ec.DbConfVisiable='3' and ec.DbMachineName='" + System.Environment.MachineName + "' )"
                + " or (  ec.DbConfVisiable='1')";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public IList getExeConfigListByConfigName(string strConfigName)
        {
            DALDBSession dbSession = m_dbSession;
            // Matches configs on DbConfName, escaped.
            string strQuerySQL = "from ExeConfig ec where ec.DbConfName='" + EscapeHqlString(strConfigName) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 删除填报标准
        /// </summary>
        /// <param name="fillstd"></param>
        public void removeFillStd(FillStd fillstd)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Write pattern: each change runs in its own transaction on the shared session. On
                // failure the transaction is rolled back and the exception rethrown after logging.
                dbSession.BeginTransaction();
                dbSession.Delete(fillstd);
                dbSession.Commit();
                // Clears the session after the commit. Only some writers do this: removeFillStd,
                // removeRole, saveRole, updateRole and saveFillStd.
                dbSession.clear();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 删除数据类型
        /// </summary>
        /// <param name="dataDomain"></param>
        public void removeDataDomian(DataDomain dataDomain)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Deletes a data type in its own transaction; no clear follows the commit.
                dbSession.Delete(dataDomain);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 删除ID规则
        /// </summary>
        /// <param name="idrule"></param>
        public void removeIdRule(IdRule idrule)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Deletes an ID rule in the same transaction pattern.
                dbSession.Delete(idrule);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void removeDepartment(Department department)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Deletes a department in its own transaction; failures are rolled back and
                // rethrown.
                dbSession.Delete(department);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void removeUser(User user)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Deletes a user in the same transaction pattern.
                dbSession.Delete(user);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void removeRole(Role role)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                dbSession.Delete(role);
                dbSession.Commit();
                // Clears the session after a role delete, as saveRole and updateRole do.
                dbSession.clear();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="rptDirectory"></param>
        public void removeRepDirectory(RptDirectory rptDirectory)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Deletes a report directory in its own transaction.
                dbSession.Delete(rptDirectory);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void removeDataSource(DataSource ds)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Deletes a data source in the same transaction pattern.
                dbSession.Delete(ds);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void removeDataTable(DataTables dataTables)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Deletes a data table entity in its own transaction.
                dbSession.Delete(dataTables);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void removeDtDesignAcl(DtDesignAcl dtDesignAcl)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Deletes a design ACL row in the same transaction pattern.
                dbSession.Delete(dtDesignAcl);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 保存部门
        /// </summary>
        /// <param name="m_oDepartment"></param>
        public void saveDepartment(Department m_oDepartment)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Inserts a new department. Failures roll back and reach the caller.
                dbSession.Insert(m_oDepartment);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 更新部门
        /// </summary>
        /// <param name="m_oDepartment"></param>
        public void updateDepartment(Department m_oDepartment)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                dbSession.Update(m_oDepartment);
                // Flushes pending changes before the commit; updateRole does the same.
                dbSession.Flush();
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void saveRole(Role role)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Inserts a role and then clears the session after the commit.
                dbSession.Insert(role);
                dbSession.Commit();
                dbSession.clear();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void updateRole(Role role)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                dbSession.Update(role);
                // Flushes before the commit and clears afterwards, the only writer that does both.
                dbSession.Flush();
                dbSession.Commit();
                dbSession.clear();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void saveUser(User user)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Inserts a new user in its own transaction.
                dbSession.Insert(user);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void updateUser(User user)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Goes through SaveOrUpdateCopy rather than Update; saveDataTables uses the same
                // call.
                dbSession.SaveOrUpdateCopy(user);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void updateRepTmp(RepTmp rt)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Updates a template in its own transaction.
                dbSession.Update(rt);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void saveIdrule(IdRule idrule)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Inserts an ID rule; updateIdrule below is its Update counterpart.
                dbSession.Insert(idrule);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }

        public void updateIdrule(IdRule idrule)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Updates an ID rule in the same transaction pattern.
                dbSession.Update(idrule);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 保存自定义数据类型
        /// </summary>
        /// <param name="dataDomain"></param>
        public void saveDataDomain(DataDomain dataDomain)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Inserts a data type; updateDateType below updates one.
                dbSession.Insert(dataDomain);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 更新自定义数据类型
        /// </summary>
        /// <param name="dataDomain"></param>
        public void updateDateType(DataDomain dataDomain)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Updates a data type in its own transaction.
                dbSession.Update(dataDomain);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 保存目录
        /// </summary>
        /// <param name="rptDirectory"></param>
        public void saveRepDirectory(RptDirectory rptDirectory)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Inserts a report directory in its own transaction.
                dbSession.Insert(rptDirectory);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void updateRepDirectory(RptDirectory rptDirectory)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Updates a report directory in the same transaction pattern.
                dbSession.Update(rptDirectory);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 保存填报标准
        /// </summary>
        /// <param name="fillStdFrm"></param>
        public void saveFillStd(FillStd fillStdFrm)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                dbSession.Insert(fillStdFrm);
                dbSession.Commit();
                // Clears the session after inserting a fill standard.
                dbSession.clear();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 更新填报标准
        /// </summary>
        /// <param name="fillStdFrm"></param>
        public void updateFillStd(FillStd fillStdFrm)
        {
            DALDBSession dbSession = m_dbSession;
            // Clears the shared session before the update begins; updateDataSource and
            // updataDataTable do the same.
            dbSession.clear();
            try
            {
                dbSession.BeginTransaction();
                dbSession.Update(fillStdFrm);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 保存表格数据来源
        /// </summary>
        /// <param name="ds"></param>

        public void saveDataSource(DataSource ds)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Inserts a data source in its own transaction.
                dbSession.Insert(ds);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void updateDataSource(DataSource ds)
        {
            DALDBSession dbSession = m_dbSession;
            // Clears before updating, like updateFillStd.
            dbSession.clear();
            try
            {
                dbSession.BeginTransaction();
                dbSession.Update(ds);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 保存数据表
        /// </summary>
        /// <param name="dt"></param>
        public void saveDataTables(DataTables dt)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Despite the save name, this goes through SaveOrUpdateCopy, like updateUser.
                dbSession.SaveOrUpdateCopy(dt);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void updataDataTable(DataTables dt)
        {
            DALDBSession dbSession = m_dbSession;
            // Clears before updating, like updateFillStd and updateDataSource.
            dbSession.clear();
            try
            {
                dbSession.BeginTransaction();
                dbSession.Update(dt);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }

        public void updateOrInsertIdRec(string strQuerySQL)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Runs the caller's statement text as given, outside any transaction opened here.
                // Failures are logged and swallowed without rollback or clear, so the caller gets
                // no signal that the statement failed.
                dbSession.ExecuteQuery(strQuerySQL, false);
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
            }
        }
        public void updateRepport(Report rt)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Updates a Report in its own transaction.
                dbSession.Update(rt);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void removeExeConfig(ExeConfig ec)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Deletes a config in the same transaction pattern.
                dbSession.Delete(ec);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void saveExeConfig(ExeConfig ec)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Inserts a config in its own transaction.
                dbSession.Insert(ec);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void updateExeConfig(ExeConfig ec)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Updates a config in its own transaction.
                dbSession.Update(ec);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public TaskInfo GetTaskInfoById(int id)
        {
            // Has no try block, so Find failures propagate. The as cast turns any non-TaskInfo
            // result into null.
            return m_dbSession.Find(typeof(TaskInfo), id) as TaskInfo;
        }

        public TaskInfo GetTaskInfoByGuid(Guid taskGuid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // A Guid's default text holds only hex digits and hyphens, so it is quoted without
                // escaping.
                IList temp = dbSession.Query("from TaskInfo ti where ti.TaskGuid='" + taskGuid + "'");
                if (temp != null && temp.Count > 0)
                {
                    return temp[0] as TaskInfo;
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public int GetReadyTaskCount(int uid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Pairs each Ready TaskInfo with the ActivityJob of its ActivityTask and with the
                // user's jobs, matching both department and role.
                IList varcount = dbSession.Query("SELECT COUNT(ti) FROM TaskInfo ti,ActivityJob aj,User u join u.Jobs uj"
                    + " WHERE ti.TaskStatus='Ready' AND ti.ActivityTask=aj.ActivityTask AND aj.Department.Id=uj.DbDeptId AND aj.Role.Id=uj.DbroleId AND u.Id=" + uid);
                // The count arrives as the first list element and goes through Convert.ToInt32. An
                // empty result, like a failure, gives 0.
                return varcount != null && varcount.Count>0 ? System.Convert.ToInt32(varcount[0]) : 0;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return 0;
            }
        }


        public IList GetTaskInofoByUidTempIdRepid(int uid,string tempid,string repid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Covers any status, limited to one workflow record and template, highest task id
                // first. Distinct drops the repeats that come from matching several jobs.
                IList temp = dbSession.Query("SELECT DISTINCT ti FROM TaskInfo ti,ActivityJob aj,User u join u.Jobs uj "
                    + "WHERE ti.ActivityTask=aj.ActivityTask AND (aj.Department.Id=uj.DbDeptId AND aj.Role.Id=uj.DbroleId) AND u.Id=" 
                    + uid + " AND ti.Workflow.RecordId='"+EscapeHqlString(repid)+"' AND ti.Workflow.WorkflowTemplate.Id='"+EscapeHqlString(tempid)+"' "
                    + "ORDER BY ti.Id DESC");
                return temp;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取目前根据用户uid，模板tempid，RecordId，已经就绪的任务
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="tempid"></param>
        /// <param name="repid"></param>
        /// <returns></returns>
        public IList GetReadyTasksByUidTempIdRepid(int uid, string tempid, string repid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Same as GetTaskInofoByUidTempIdRepid, restricted to tasks with status Ready.
                IList temp = dbSession.Query("SELECT DISTINCT ti FROM TaskInfo ti,ActivityJob aj,User u join u.Jobs uj "
                    + "WHERE ti.TaskStatus='Ready' AND ti.ActivityTask=aj.ActivityTask AND aj.Department.Id=uj.DbDeptId AND aj.Role.Id=uj.DbroleId AND u.Id="
                    + uid + " AND ti.Workflow.RecordId='" + EscapeHqlString(repid) + "' AND ti.Workflow.WorkflowTemplate.Id='" + EscapeHqlString(tempid) + "' "
                    + "ORDER BY ti.Id DESC");

                return temp;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public IList GetReadyTasks(int uid, int start, int count)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Returns a page of Ready tasks reachable through the user's department and role,
                // highest id first.
                IList temp = dbSession.Query("SELECT DISTINCT ti FROM TaskInfo ti,ActivityJob aj,User u join u.Jobs uj WHERE ti.TaskStatus='Ready' AND "
                    + "ti.ActivityTask=aj.ActivityTask AND aj.Department.Id=uj.DbDeptId AND aj.Role.Id=uj.DbroleId AND u.Id=" + uid + " ORDER BY ti.Id DESC", start, count);
                return temp;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// 获取用户的已预约的任务统计
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public int GetReservedTaskCount(int uid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Counts Reserved tasks by ReservedBy alone, so no job join is needed.
                IList varcount = dbSession.Query("SELECT COUNT(t) from TaskInfo t where t.TaskStatus='Reserved' and t.ReservedBy=" + uid);
                return varcount != null && varcount.Count > 0 ? System.Convert.ToInt32(varcount[0]) : 0;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return 0;
            }
        }
        /// <summary>
        /// 获取已预约的任务
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public IList GetReservedTasks(int uid, int start, int count)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Returns a page of the user's Reserved tasks, highest id first.
                IList temp = dbSession.Query("from TaskInfo t where t.TaskStatus='Reserved' and t.ReservedBy=" + uid + " ORDER BY t.Id DESC", start, count);
                return temp;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取已完成的任务信息
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public IList GetCompletedTasks(int uid, int start, int count)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Returns a page of the user's Completed tasks, matched on CompletedBy.
                IList temp = dbSession.Query("from TaskInfo t where t.TaskStatus='Completed' and t.CompletedBy=" + uid + " order by t.Id desc", start, count);
                return temp;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取已完成的任务统计
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public int GetCompletedTaskCount(int uid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Counts the user's Completed tasks, matched on CompletedBy, the same rows
                // GetCompletedTasks pages through.
                IList varcount = dbSession.Query("SELECT COUNT(t) from TaskInfo t where t.TaskStatus='Completed' and t.CompletedBy=" + uid);
                return varcount != null && varcount.Count > 0 ? System.Convert.ToInt32(varcount[0]) : 0;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return 0;
            }
        }
        /// <summary>
        /// 获取执行中的流程，并实例化的统计 ;即用户被授权给流程
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public int GetExecutingWorkflowItemsCount(int uid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // COUNT(distinct wi) is needed because RepTmp rt is cross-joined. When the
                // CreatedBy branch matches, the item pairs with every RepTmp row and would
                // otherwise be counted once per template.
                IList varcount = dbSession.Query(
                    "SELECT COUNT(distinct wi) FROM WorkflowItem wi,RepTmp rt WHERE wi.Status='Running' " + 
                    "AND (wi.CreatedBy=" + uid + " or (rt.Id=wi.WorkflowTemplate.Id and rt.report.DbCreater=" + uid + "))");
                return varcount != null && varcount.Count > 0 ? System.Convert.ToInt32(varcount[0]) : 0;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return 0;
            }
        }
        /// <summary>
        /// 获取执行中的流程
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public IList GetExecutingWorkflowItemsByUid(int uid, int start, int count)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Same selection as the count above, paged, newest CreatedOn first.
                IList temp = dbSession.Query(
                    "SELECT distinct wi FROM WorkflowItem wi,RepTmp rt WHERE wi.Status='Running' " +
                    "AND (wi.CreatedBy=" + uid + " or (rt.Id=wi.WorkflowTemplate.Id and rt.report.DbCreater=" + uid + ")) "+
                    "ORDER BY wi.CreatedOn DESC", start, count);
                return temp;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 获取已中止的流程统计
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public int GetStoppedWorkflowItemsCount(int uid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Counts stopped items, meaning status Completed or Terminated. Distinct again
                // absorbs the cross join with RepTmp.
                IList varcount = dbSession.Query(
                    "SELECT COUNT(distinct wi) FROM WorkflowItem wi,RepTmp rt WHERE (wi.Status='Completed' OR wi.Status='Terminated') "+
                    "AND (wi.CreatedBy=" + uid + " or (rt.Id=wi.WorkflowTemplate.Id and rt.report.DbCreater=" + uid + "))");


                return varcount != null && varcount.Count > 0 ? System.Convert.ToInt32(varcount[0]) : 0;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return 0;
            }
        }
        /// <summary>
        /// 获取已中止的流程
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public IList GetStoppedWorkflowItemsByUid(int uid, int start, int count)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Paged list matching GetStoppedWorkflowItemsCount, newest first.
                IList temp = dbSession.Query(
                    "SELECT distinct wi FROM WorkflowItem wi,RepTmp rt WHERE (wi.Status='Completed' OR wi.Status='Terminated') "+
                    "AND (wi.CreatedBy=" + uid + " or (rt.Id=wi.WorkflowTemplate.Id and rt.report.DbCreater=" + uid + ")) "+
                    "ORDER BY wi.CreatedOn DESC", start, count);
                return temp;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        public WorkflowTemplate GetWorkflowTemplate(string workflowTemplateId)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Returns the first WorkflowTemplate with this id, or null.
                IList temp = dbSession.Query("from WorkflowTemplate wt where wt.Id='" + EscapeHqlString(workflowTemplateId) + "'");
                if (temp != null && temp.Count > 0)
                {
                    return temp[0] as WorkflowTemplate;
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// 根据流程模板的id获取工作流模板中job
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public IList GetWorkflowJobByTemplateId(string templateId)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Written without an alias; it compares WorkflowJob.ExcelTemplateId with the
                // escaped id.
                IList temp = dbSession.Query("from WorkflowJob where ExcelTemplateId='" + EscapeHqlString(templateId) + "'");
                return temp;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public ActivityTask GetActivityTaskByGuid(Guid activityGuid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Compares ActivityGuid with the Guid's text form.
                IList temp = dbSession.Query("from ActivityTask at where at.ActivityGuid='" + activityGuid + "'");
                if (temp != null && temp.Count > 0)
                {
                    return temp[0] as ActivityTask;
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public ActivityTask GetActivityTaskByGuid(Guid activityGuid, int uid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Returns the task only when one of its ActivityJobs matches a user job in both
                // department and role; otherwise null.
                IList temp = dbSession.Query("select at from ActivityTask at,ActivityJob aj, User u join u.Jobs uj where at.ActivityGuid='" + 
                    activityGuid + "' and aj.ActivityTask=at and ((aj.Department.Id = uj.DbDeptId and aj.Role.Id = uj.DbroleId) and u.Id=" + uid + ")");
                if (temp != null && temp.Count > 0)
                {
                    return temp[0] as ActivityTask;
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public WorkflowItem GetWorkflowItemByGuid(Guid workflowInstanceId)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Looks the item up by InstanceId, the workflow runtime Guid, and returns the
                // first match or null.
                IList temp = dbSession.Query("from WorkflowItem wi where wi.InstanceId='" + workflowInstanceId + "'");
                if (temp != null && temp.Count > 0)
                {
                    return temp[0] as WorkflowItem;
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public void SaveEntity<T>(T t)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Generic insert for any mapped type, using the same transaction and rollback
                // pattern.
                dbSession.Insert(t);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }

        public void UpdateEntity<T>(T t)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                dbSession.Update(t);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                // On failure UpdateEntity and RemoveEntity also clear the session after rolling
                // back.
                dbSession.clear();
                throw ex;
            }
        }

        public void RemoveEntity<T>(T t)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                dbSession.Delete(t);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                dbSession.clear();
                throw ex;
            }
        }

        public void SaveOrUpdateEntity<T>(T t)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Single entry point for both new and existing entities, in the same transaction
                // pattern.
                dbSession.saveOrUpdate(t);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }

        public void RemoveWorkflowTemplate(WorkflowTemplate t)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Reloads the template by id inside the transaction and deletes that loaded
                // instance, so the caller's object only supplies the Id.
                WorkflowTemplate workTemplate = dbSession.Find(typeof(WorkflowTemplate), t.Id) as WorkflowTemplate;

                dbSession.Delete(workTemplate);

                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }

        }

        public void LazyRemoveWorkflowJob(WorkflowJob t)
        {
            DALDBSession dbSession = m_dbSession;

            // Begins, commits and catches nothing. The delete joins whatever transaction the
            // shared session has open, and any exception goes to the caller.
            WorkflowJob job = dbSession.Find(typeof(WorkflowJob), t.Id) as WorkflowJob;
            dbSession.Delete(job);
        }

        public void RemoveWorkflowJob(WorkflowJob t)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Reloads by id before deleting, like RemoveWorkflowTemplate.
                WorkflowJob job = dbSession.Find(typeof(WorkflowJob), t.Id) as WorkflowJob;
                dbSession.Delete(job);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }
        public void RemoveActivityJob(ActivityJob t)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Same reload-then-delete pattern, for ActivityJob.
                ActivityJob job = dbSession.Find(typeof(ActivityJob), t.Id) as ActivityJob;
                dbSession.Delete(job);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }

        public void LazyRemoveActivityTask(ActivityTask t)
        {
            DALDBSession dbSession = m_dbSession;
            // Transaction-free variant, like LazyRemoveWorkflowJob.
            ActivityTask task = dbSession.Find(typeof(ActivityTask), t.Id) as ActivityTask;
            dbSession.Delete(task);
        }

        public void RemoveActivityTask(ActivityTask t)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Reloads by id inside the transaction before deleting.
                ActivityTask task = dbSession.Find(typeof(ActivityTask), t.Id) as ActivityTask;
                dbSession.Delete(task);

                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }

        public IList<string> getEnableFieldsList(string strTemplateID, int taskId, int iUserID)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                string EnabledFields = "";
                string strQuerySQL = string.Empty;
                // A taskId of 0 means no task is known yet. The fields then come from the
                // lowest-id ActivityTask of the template whose ActivityJobs match a user job by
                // department and role.
                if (taskId == 0)
                {
                    strQuerySQL = "SELECT ak.EnabledFields FROM ActivityTask ak join ak.ActivityJobs aj,User u join u.Jobs uj WHERE "
                        + "ak.WorkflowTemplate.Id='" + EscapeHqlString(strTemplateID) + "' AND aj.Department.Id=uj.DbDeptId AND aj.Role.Id=uj.DbroleId AND u.Id="
                        + iUserID + " ORDER BY ak.Id";
                }

                else
                {
                    // With a task id, the fields come from that task's ActivityTask, but only when
                    // the task is Reserved by this user or is Ready with ReservedBy '0'.
                    strQuerySQL = "select ai.EnabledFields from TaskInfo as ti,ActivityTask as ai where ti.ActivityTask=ai and ti.Id="
                        + taskId + " and ((ti.ReservedBy ='" + iUserID + "' and ti.TaskStatus='Reserved') or (ti.ReservedBy ='0' and ti.TaskStatus='Ready' )) "
                        + "order by ti.CreatedOn";
                }

                IList oRecordSet = dbSession.Query(strQuerySQL);
                if (oRecordSet != null && oRecordSet.Count > 0)
                {
                    // Only the first row is used.
                    EnabledFields = (string)oRecordSet[0];
                }
                if (!string.IsNullOrEmpty(EnabledFields))
                {
                    // "Name,Age,Date" gives ["Name","Age","Date"], and entries keep any
                    // surrounding spaces. Split always returns at least one element, so a
                    // non-empty string never reaches the null return.
                    string[] fieldsArray = EnabledFields.Split(new char[] { ',' });
                    if (fieldsArray != null && fieldsArray.Length > 0)
                    {
                        IList<string> lthead = new List<string>();
                        foreach (string fieldName in fieldsArray)
                        {
                            lthead.Add(fieldName);
                        }
                        return lthead;//返回改模板的表头字段，即数据表列名
                    }
                }
                // Reached when no row matched or the stored value was empty.
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public WorkflowItem GetWorkflowItemByRecordId(string strRecordid)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Returns the first item for the record id, or null.
                IList temp = dbSession.Query("from WorkflowItem wi where wi.RecordId='" + EscapeHqlString(strRecordid) + "'");
                if (temp != null && temp.Count > 0)
                {
                    return temp[0] as WorkflowItem;
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public TaskInfo getWorkflowCurrentTaskInfoByUserID(Guid instanceId, int iUserID)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Picks the task of one workflow instance that the user may act on: either
                // Reserved by this user, or Ready and matched through department and role.
                string strQuerySQL = "select distinct ti from WorkflowItem wi join wi.WorkflowTaskInfos ti join ti.ActivityTask at join at.ActivityJobs aj,User u join u.Jobs uj "
                    + "where wi.InstanceId='" + instanceId + "' and ((ti.ReservedBy ='" + iUserID
                    + "' and ti.TaskStatus ='Reserved') or  "
                    + "(ti.TaskStatus ='Ready' and  (aj.Department.Id=uj.DbDeptId and aj.Role.Id=uj.DbroleId) and u.Id=" + iUserID +
                    ")) order by ti.CreatedOn";


                IList oRecordSet = dbSession.Query(strQuerySQL);
                if (oRecordSet != null && oRecordSet.Count > 0)
                {
                    // When several tasks qualify, the earliest created one is returned.
                    return (TaskInfo)oRecordSet[0];
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
            return null;
        }

        /// <summary>
        /// 根据流程模板活动id获取活动对象ActivityTask
        /// </summary>
        /// <param name="guidActivityID"></param>
        /// <returns></returns>
        public ActivityTask getWorkflowActivitybyGUID(Guid guidActivityID)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Same lookup as GetActivityTaskByGuid(Guid).
                string strQuerySQL = "from ActivityTask at where at.ActivityGuid='" + guidActivityID.ToString() + "'";
                IList oRecordSet = dbSession.Query(strQuerySQL);
                if (oRecordSet != null && oRecordSet.Count > 0)
                {
                    return (ActivityTask)oRecordSet[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public bool isHaveWorkFlow(string RepNo)
        {
            bool isHave = false;
            DALDBSession dbsession = m_dbSession;
            // True when a WorkflowTemplate's Id equals the given value. There is no try block, so
            // query errors reach the caller.
            string hql = "from WorkflowTemplate wt where wt.Id='" + EscapeHqlString(RepNo) + "'";
            IList al = dbsession.Query(hql);
            if (al.Count != 0)
            {
                isHave = true;
            }
            return isHave;
        }

        public IList getRttsByDataTableId(int DataTableId)
        {
            DALDBSession dbSession = m_dbSession;
            // Returns RTTS rows for a data table id, written without quotes.
            string strQuerySQL = "from RTTS  rtts where rtts.DbDTId= " + DataTableId;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
        /// <summary>
        /// 根据jobId获取用户岗位对象
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public IList getUserJobByJobId(int jobId)
        {
            DALDBSession dbSession = m_dbSession;
            // Returns UserJob rows of one job, matched on DbjobId.
            string strQuerySQL = "from UserJob as uj where uj.DbjobId=" + jobId;
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// 根据用户Id获取用户岗位对象
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public IList getjobByUserId(int UserId)
        {
            DALDBSession dbSession = m_dbSession;
            // Returns UserJob rows of one user; getEnableFieldsListByUidandTempId iterates these.
            string strQuerySQL = "from UserJob as uj where uj.DbUserId=" + UserId;

            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        /// <summary>
        /// 获取某个岗位中的表格权限使用
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public IList getRepAclByJobId(int jobId)
        {
            DALDBSession dbSession = m_dbSession;

            string strQuerySQL = "from RepACL ra where ra.job.Id=" + jobId;
            try
            {
                IList ilist = dbSession.Query(strQuerySQL);
                // A null list falls through to the null return, just as a failure does.
                if (ilist != null)
                    return ilist;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
            }
            return null;
        }

        /// <summary>
        /// 得到权限区域中有这个模板权限的记录
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public IList getAuthTempleate(string sqlStr)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // Runs the caller's complete HQL text unchanged.
                IList oRecordSet = dbSession.Query(sqlStr);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public void UpdateFileDetail(FileDetail file)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Updates a FileDetail in its own transaction.
                dbSession.Update(file);

                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }

        public void SaveAttachment(FileDetail file)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                // Inserting the file and raising its RepCas AttachCount happen in one transaction,
                // so the stored count and the attachment row commit or roll back together.
                dbSession.Insert(file);
                file.Repcase.AttachCount++;
                dbSession.Update(file.Repcase);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }

        public void RemoveMultiAttach(IList toRemoves, RepCas repcase)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                dbSession.BeginTransaction();
                foreach (object obj in toRemoves)
                {
                    // Each element is an object[] whose first item is the FileDetail id, the row
                    // shape returned by GetFileAttachmentsByRepCaseId.
                    object[] info = (object[])obj;
                    FileDetail file = (FileDetail)dbSession.Find(typeof(FileDetail), info[0]);
                    if (file != null)
                    {
                        // Detaches the file from its record before deleting it. Ids that are not
                        // found are skipped and leave the count unchanged.
                        file.Repcase = null;
                        dbSession.Delete(file);
                        repcase.AttachCount--;
                    }
                }
                // Writes the decremented count once, after the loop and inside the same
                // transaction.
                dbSession.Update(repcase);
                dbSession.Commit();
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.Rollback();
                throw ex;
            }
        }

        public void RemoveAllAttachsByDataID(string strTemplateDataID)
        {
            DALDBSession dbSession = m_dbSession;
            try
            {
                // The delete runs only when the record exists and its AttachCount is above 0.
                RepCas repc = (RepCas)dbSession.Find(typeof(RepCas), strTemplateDataID);
                if (repc != null && repc.AttachCount > 0)
                {
                    // Bulk delete by query, outside any transaction opened here. Errors are logged
                    // and swallowed.
                    dbSession.DeleteFromQuery("from FileDetail f where f.Repcase.Id='" + EscapeHqlString(strTemplateDataID) + "'");
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// 获取一个数据实体的附件列表
        /// </summary>
        /// <param name="repcaseId"></param>
        /// <returns></returns>
        public IList GetFileAttachmentsByRepCaseId(string repcaseId)
        {
            DALDBSession dbSession = m_dbSession;
            // Selects four columns, so each row is an object[] of (Id, Filename, Filesize,
            // Filetype) rather than a FileDetail.
            string strQuerySQL = "select f.Id,f.Filename,f.Filesize,f.Filetype from FileDetail f where f.Repcase.Id='" + EscapeHqlString(repcaseId) + "'";
            try
            {
                IList oRecordSet = dbSession.Query(strQuerySQL);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }

        public FileDetail GetAttachmentById(int fileId)
        {
            DALDBSession dbSession = m_dbSession;
            // Has no try block, so Find failures propagate to the caller.
            return dbSession.Find(typeof(FileDetail), fileId) as FileDetail;
        }
        /// <summary>
        ///根据主键集合获取对应数据集合 ，指定获取数据数目
        /// </summary>
        /// <returns></returns>
        public IList getTemplateDataByFilter(string strTemplateId,IList listIds, int iFirstResult,int iMaxCount)
        {
            DALDBSession dbSession = m_dbSession;
            // An empty list returns a new empty ArrayList without querying. A null list throws
            // here.
            if (listIds.Count == 0)
                return new ArrayList();
            StringBuilder sb = new StringBuilder();
            // All ids but the last get a trailing comma, and the last is appended alone. Ids [a,
            // b'c, 5] give 'a','b''c','5'. Convert.ToString turns a null id into an empty string.
            for (int i = 0; i < listIds.Count - 1; i++)
            {
                sb.Append(string.Format("'{0}'," , EscapeHqlString(Convert.ToString(listIds[i]))));
            }
            sb.Append(string.Format("'{0}'" , EscapeHqlString(Convert.ToString(listIds[listIds.Count - 1]))));
            // Restricts to one template and the listed ids, with the most recently filled records
            // first.
            string strQuerySQL = "from RepCas rc where rc.repTmp.Id='"+EscapeHqlString(strTemplateId)+"'and rc.Id in (" + sb.ToString() + ")  order by rc.DblstFillDate desc";
            try
            {
                // Paging applies after the filter and the ordering.
                IList oRecordSet = dbSession.Query(strQuerySQL, iFirstResult,iMaxCount);
                return oRecordSet;
            }
            catch (Exception ex)
            {
                Utilities.Log.SingletonLogger.Instance.Info(ex.Message);
                Utilities.Log.SingletonLogger.Instance.Debug(ex.Message + ex.StackTrace);
                dbSession.clear();
                return null;
            }
        }
    }
}
