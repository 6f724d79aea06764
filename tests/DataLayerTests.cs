/*
 * Exercises EntityUtilites and DALDBSession against the seeded database: each test saves its own
 * rows through the entity helpers, then checks lookups, counts, paging and raw SQL against them.
 * NewReport creates a report with its first template version and is the fixture shared by the
 * report tests. Several asserts expect exact totals, such as 5 reports named 分页 or 0 directories,
 * so they depend on no other rows matching in the same database. The sorting test changes static
 * sort settings and sets the key back to Id before returning, because those settings apply to
 * every comparison of that type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DAL;
using DAL.Entity;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Tests
{
    /// <summary>
    /// The data layer against PostgreSQL (schema.sql: user admin in department '1' with job 1 of role 4).
    /// </summary>
    [TestClass]
    public class DataLayerTests
    {
        /// <summary>
        /// Calls getInstance on every access rather than keeping a reference.
        /// </summary>
        private static EntityUtilites Eu { get { return EntityUtilites.getInstance(); } }

        /// <summary>
        /// Returns a saved report with one template version, numbered 1 and marked current through
        /// DbCurVer.
        /// </summary>
        private static Report NewReport(string strName)
        {
            Report report = new Report();
            report.DbRepName = strName;
            report.DbRepNo = strName;
            report.DbCreater = 1;
            report.DbCurVer = 1;
            RepTmp tmp = new RepTmp();
            tmp.report = report;
            tmp.DbVerNo = 1;
            tmp.DbVerName = "V1";
            tmp.DbCreDate = DateTime.Now;
            // The report is saved first because the template id is built from its generated Id: a
            // report with Id 7 gets template 7.1.
            Eu.SaveEntity<Report>(report);
            tmp.Id = report.Id + ".1";
            Eu.SaveEntity<RepTmp>(tmp);
            report.RepTmps.Add(tmp);
            return report;
        }

        [TestMethod]
        public void TemplateQueriesFindASavedReport()
        {
            Report report = NewReport("模板查询");
            Assert.IsTrue(Eu.getRptNameInRpt("模板查询"));
            Assert.IsFalse(Eu.getRptNameInRpt("没有的模板"));
            // User 1 is the creator that NewReport sets, so at least this report is listed.
            IList mine = Eu.getExistTemplateByUserID(null, 1);
            Assert.IsTrue(mine.Count >= 1 && ((Report)mine[0]).DbRepName != null);
            Assert.AreEqual(1, Eu.getRepTempById(report.Id + ".1").Count);
            // Version .1 matches DbCurVer 1 and counts as current; .2 was never saved and does
            // not.
            Assert.IsTrue(Eu.getCurVerByTemplateId(report.Id + ".1"));
            Assert.IsFalse(Eu.getCurVerByTemplateId(report.Id + ".2"));
            Assert.AreEqual(0, Eu.getTemplateDataByFilter(report.Id + ".1", new ArrayList(), 0, 10).Count);
            // Every template that uses a table is listed.
            DataTables table = new DataTables();
            table.DbDTName = "共用表";
            Eu.SaveEntity<DataTables>(table);
            // The second link names 共用.1, a template id with no saved report, and it is still
            // counted, so the lookup goes by the link rows for the table name.
            foreach (string strRtId in new string[] { report.Id + ".1", "共用.1" })
            {
                RTTS rtts = new RTTS();
                rtts.DbDTId = table.Id;
                rtts.DbRtId = strRtId;
                Eu.SaveEntity<RTTS>(rtts);
            }
            Assert.AreEqual(2, Eu.getTemplateIDListByTableName("共用表").Count);
        }

        [TestMethod]
        public void UserAndRoleQueries()
        {
            User admin = (User)Eu.getUserByName("admin")[0];
            // The seeded admin row holds admin in its password field, the same value the login
            // test types.
            Assert.AreEqual("admin", admin.DbUserPwd);
            Assert.IsTrue(EntityUtilites.IsReportOwner(admin));
            Assert.AreEqual(0, Eu.getUserByName("nobody").Count);
            Assert.IsTrue(Eu.getRoles().Count >= 3);
            Assert.AreEqual(admin.Id, Eu.getUserByID(admin.Id).Id);
        }

        [TestMethod]
        public void DataDictionarySavesAndFinds()
        {
            DataDomain domain = new DataDomain();
            domain.DbDomainName = "金额";
            domain.DbBaseType = 1;
            domain.DbInnerType = "decimal(18,2)";
            Eu.saveDataDomain(domain);
            Assert.AreEqual("decimal(18,2)", ((DataDomain)Eu.getDataDomains("金额")[0]).DbInnerType);

            IdRule rule = new IdRule();
            rule.DbidName = "单号";
            rule.Dbprefix = "D";
            Eu.saveIdrule(rule);
            Assert.AreEqual("D", ((IdRule)Eu.getIdRule("单号")[0]).Dbprefix);

            RptDirectory directory = new RptDirectory();
            directory.Dbclass = "财务";
            directory.DbfullName = "财务";
            Eu.saveRepDirectory(directory);
            Assert.AreEqual("财务", Eu.getRptDirectoryByFullName("财务").Dbclass);
            // After the one directory is removed none remain, which assumes no other directory
            // rows exist.
            Eu.removeRepDirectory(directory);
            Assert.AreEqual(0, Eu.getAllRptDirectory().Count);
        }

        [TestMethod]
        public void ReadyTasksFollowTheUsersJobs()
        {
            WorkflowTemplate wt = new WorkflowTemplate();
            wt.Id = "wf-ready";
            wt.WorkflowName = "审批";
            wt.CreatedOn = DateTime.Now;
            Eu.SaveEntity<WorkflowTemplate>(wt);
            ActivityTask at = new ActivityTask();
            at.ActivityGuid = Guid.NewGuid();
            at.TaskName = "审核";
            at.WorkflowTemplate = wt;
            Eu.SaveEntity<ActivityTask>(at);
            ActivityJob aj = new ActivityJob();
            aj.ActivityTask = at;
            // The job ties the task to the first department and role 4, which is why user 1 sees
            // it and user 999 does not.
            aj.Department = (Department)Eu.getDepartment(null)[0];
            aj.Role = (Role)Eu.getRoleById(4)[0];
            Eu.SaveEntity<ActivityJob>(aj);
            TaskInfo ti = new TaskInfo();
            ti.TaskGuid = Guid.NewGuid();
            ti.TaskStatus = "Ready";
            ti.ActivityTask = at;
            ti.CreatedOn = DateTime.Now;
            Eu.SaveEntity<TaskInfo>(ti);

            Assert.AreEqual(1, Eu.GetReadyTaskCount(1));
            Assert.AreEqual(ti.TaskGuid, ((TaskInfo)Eu.GetReadyTasks(1, 0, 10)[0]).TaskGuid);
            Assert.AreEqual(0, Eu.GetReadyTaskCount(999));
            // Moving the task to Reserved for user 1 shifts it from the ready count to the
            // reserved count.
            ti.TaskStatus = "Reserved";
            ti.ReservedBy = 1;
            Eu.UpdateEntity<TaskInfo>(ti);
            Assert.AreEqual(0, Eu.GetReadyTaskCount(1));
            Assert.AreEqual(1, Eu.GetReservedTaskCount(1));
        }

        [TestMethod]
        public void SessionQueriesPagesCountsAndRawSql()
        {
            for (int i = 0; i < 5; i++)
                NewReport("分页" + i);
            DALDBSession session = DALFactory.getInstance().getNewSession();
            // The paging arguments 1 and 2 return two of the five matching reports.
            Assert.AreEqual(2, session.Query("from Report r where r.DbRepName like '分页%' order by r.Id", 1, 2).Count);

            IList<structConditionExpression> conditions = new List<structConditionExpression>();
            structConditionExpression like = new structConditionExpression();
            // ObjectPropertyName holds the root entity's full type name; a Like with 分页 matches
            // all five names that begin with it.
            like.ObjectPropertyName = typeof(Report).ToString();
            like.PropertyName = "DbRepName";
            like.Op = enumConditionExpressionOp.Like;
            like.PropertyValue = "分页";
            conditions.Add(like);
            Assert.AreEqual(5, session.QueryRowCount(typeof(Report), conditions));
            // A condition on the child collection names the root in ParentObjectPropertyName and
            // the collection in ObjectPropertyName. Every matching report's only version is V1, so
            // adding it drops the count from 5 to 0: both conditions must hold.
            structConditionExpression onVersion = new structConditionExpression();
            onVersion.ParentObjectPropertyName = typeof(Report).ToString();
            onVersion.ObjectPropertyName = "RepTmps";
            onVersion.PropertyName = "DbVerName";
            onVersion.PropertyValue = "V2";
            conditions.Add(onVersion);
            Assert.AreEqual(0, session.QueryRowCount(typeof(Report), conditions));

            string strDb = session.DataBaseName();
            // The raw SQL helpers take the name from DataBaseName and use table and column names,
            // not entity names.
            Assert.IsTrue(session.ExecuteQueryExistTableSQL("reports", strDb));
            Assert.IsFalse(session.ExecuteQueryExistTableSQL("noSuchTable", strDb));
            Assert.IsTrue(session.ExecuteQueryTableCountSQL("reports", strDb) >= 5);
            IList rows = session.ExecuteQueryAndReturnDataSQL("select db_repName from reports where db_repName like '分页%'", strDb);
            Assert.AreEqual(5, rows.Count);
            // Each row comes back as a Hashtable keyed by column name.
            Assert.IsTrue(((string)((Hashtable)rows[0])["db_repName"]).StartsWith("分页"));
            // A failed query leaves no transaction open, so the next one runs.
            Assert.ThrowsException<Npgsql.PostgresException>(() => session.ExecuteQueryAndReturnDataSQL("select no_such_column from reports", strDb));
            Assert.AreEqual(5, session.ExecuteQueryAndReturnDataSQL("select db_repName from reports where db_repName like '分页%'", strDb).Count);
            // The overload taking a bool returns null for a failed query instead of throwing, and
            // the session still answers the next query.
            Assert.IsNull(session.ExecuteQueryAndReturnDataSQL("select no_such_column from reports", true));
            Assert.AreEqual(5, session.ExecuteQueryAndReturnDataSQL("select db_repName from reports where db_repName like '分页%'", true).Count);
        }

        [TestMethod]
        public void PagedRepositoryWalksThePages()
        {
            for (int i = 0; i < 3; i++)
                NewReport("翻页" + i);
            PagedRepository repository = new PagedRepository("select count(*) from Report r where r.DbRepName like '翻页%'",
                "from Report r where r.DbRepName like '翻页%' order by r.Id");
            // Three matching reports at two per page give two pages: 2 rows, then 1 row with
            // HasNext false.
            repository.PageSize = 2;
            PageReader reader = repository.CreateReader();
            reader.FirstPage();
            Assert.AreEqual(2, reader.TotlePages);
            Assert.AreEqual(3, reader.TotleCount);
            Assert.AreEqual(2, reader.CurrentData.Count);
            Assert.IsTrue(reader.HasNext);
            reader.NextPage();
            Assert.AreEqual(1, reader.CurrentData.Count);
            Assert.IsFalse(reader.HasNext);
            // A count that fails leaves the page count at 1 and the data query's error is thrown.
            PagedRepository broken = new PagedRepository("select count(*) from NoSuchEntity", "from NoSuchEntity");
            Assert.ThrowsException<NHibernate.Hql.Ast.ANTLR.QuerySyntaxException>(() => broken.CreateReader().FirstPage());
        }

        [TestMethod]
        public void EntitiesSortBySortExpressionAndDirection()
        {
            Report a = new Report(); a.DbRepName = "a"; a.Id = 2;
            Report b = new Report(); b.DbRepName = "b"; b.Id = 1;
            List<Report> list = new List<Report>(new Report[] { a, b });
            Report.SortExpression = "DbRepName";
            // Descending by name puts b first even though b has the lower Id.
            Report.SortDirection = System.Web.UI.WebControls.SortDirection.Descending;
            list.Sort();
            Assert.AreSame(b, list[0]);
            Report.SortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
            list.Sort();
            Assert.AreSame(a, list[0]);
            // SortExpression is static, so it is set back to Id to keep later sorts in the process
            // on their usual key.
            Report.SortExpression = "Id";
            // A domain without a name sorts first instead of stopping the sort.
            DataDomain named = new DataDomain(); named.DbDomainName = "a";
            // The unnamed domain has a null DbDomainName, and string.Compare orders null before
            // any string, so it lands first and named second.
            List<DataDomain> domains = new List<DataDomain>(new DataDomain[] { new DataDomain(), named });
            DataDomain.SortExpression = "DbDomainName";
            domains.Sort();
            Assert.AreSame(named, domains[1]);
            DataDomain.SortExpression = "Id";
        }
    }
}
