/*
 * Drives data entry end to end: each test saves a template, opens it for filling through
 * TemplateMan, finds its ExcelWindow among the open forms, then writes or reads cells there and
 * checks what the strategy saved, loaded or calculated against the database tables. Open links the
 * pieces: it plugs in a Recorder as the user input and clicks the window's first command, whose
 * call to GetInput hands over the strategy the test drives.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BO.Template;
using CommonInterface;
using DAL;
using DAL.Entity;
using ExcelStandIn;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Utilities;

namespace Tests
{
    /// <summary>
    /// Filling data through a template in the Excel stand-in window (under Xvfb) against PostgreSQL.
    /// </summary>
    [TestClass]
    public class DataEntryTests
    {
        /// <summary>
        /// Stands in for the client's dialogs: keeps the strategy a window command was given for.
        /// </summary>
        private class Recorder : IUserInput
        {
            /// <summary>
            /// Holds the target of the last GetInput call; null until the window's command has
            /// called it.
            /// </summary>
            public ITemplateStrategy_Excel Strategy;

            public object GetInput(string strInputName, object oTarget, object oEventPara)
            {
                Strategy = (ITemplateStrategy_Excel)oTarget;
                return null;
            }
        }

        [ClassInitialize]
        public static void Init(TestContext context)
        {
            GlobalVariable.setVariable(GlobalVariable.CurrentUserID, 1);
            GlobalVariable.setVariable(GlobalVariable.UserDataBaseName, DALFactory.getInstance().getNewSession().DataBaseName());
        }

        private static ExcelTempDefItem Item(string strTable, string strField, string strRange, string strInnerType, short iBaseType)
        {
            structDataFieldType type = new structDataFieldType { Name = strInnerType, InnerType = strInnerType, BaseType = iBaseType };
            ExcelPositionInfo position = new ExcelPositionInfo("Sheet1", strRange);
            position.RangeName = ExcelPositionInfo.genUniqueRangeName();
            ExcelTempDefItem item = new ExcelTempDefItem(strField, new ExcelDefItemDBinfo(strTable, strField, type), position, 0);
            // A range with a colon is a block and is set to extend down; single cells keep the
            // default style.
            if (strRange.Contains(":"))
                item.ExtendStyle = enumExtendStyle.Down;
            return item;
        }

        private static ExcelTemplate NewTemplate(string strName, params ExcelTempDefItem[] items)
        {
            ExcelTemplate template = new ExcelTemplate(strName, null) { TemplateNo = strName, TemplateVersionName = "V1", UsingStatus = true };
            // The setting is read into a local, changed and assigned back, so SaveData reaches the
            // template even if the property hands out a copy.
            structExcelSetting setting = template.ExcelSetting;
            setting.SaveData = true;
            template.ExcelSetting = setting;
            template.DefItemList.AddRange(items);
            // Saved before returning so the template has an ID for Open;
            // CalculatorFillsItsDestination writes into its tables straight after this call.
            template.SaveToDatabase();
            return template;
        }

        /// <summary>
        /// Opens the template for data entry and gets its strategy through the window's first command.
        /// </summary>
        private static ITemplateStrategy_Excel Open(ExcelTemplate template, out ExcelWindow window)
        {
            Recorder recorder = new Recorder();
            // The recorder must be in place before the event, since the window's command calls
            // GetInput on it.
            TemplateMan.getInstance().UserInput = recorder;
            TemplateMan.getInstance().HandleEvent(ConstantString.Event_Data_CreateByTemplateID, template.TemplateID);
            ExcelWindow w = null;
            // The window is looked up by title up to 100 times, 50 ms apart, about five seconds in
            // all; the last match is taken, and if none appears w stays null and the Invoke below
            // throws.
            for (int i = 0; i < 100 && w == null; i++, Thread.Sleep(50))
                w = Application.OpenForms.OfType<ExcelWindow>().LastOrDefault(f => f.Text.StartsWith(template.TemplateName));
            // The click runs on the window's own thread through Invoke and fires the first menu's
            // first command, which passes the strategy to the recorder.
            w.Invoke((Action)(() => ((ToolStripMenuItem)w.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick()));
            window = w;
            return recorder.Strategy;
        }

        private static IList Query(string strSQL)
        {
            // Each row comes back as a Hashtable keyed by column name, as the tests' casts read
            // it.
            return DALFactory.getInstance().getNewSession().ExecuteQueryAndReturnDataSQL(strSQL, null);
        }

        [TestMethod]
        public void SavedValuesLandInTheDataTable()
        {
            ExcelTemplate template = NewTemplate("录入模板", Item("录入单", "客户", "B2", "nvarchar(20)", 2), Item("录入明细", "数量", "C5:C7", "int", 1));
            ExcelWindow window;
            ITemplateStrategy_Excel strategy = Open(template, out window);
            // SetValue takes row then column, so (2, 2) is B2 and (5, 3) is C5.
            window.SetValue("Sheet1", 2, 2, "张三");
            window.SetValue("Sheet1", 5, 3, "3");
            window.SetValue("Sheet1", 6, 3, "5");
            // Row 8 lies below C5:C7 and row 7 stays empty; rows number from C5, so rows 5, 6 and
            // 8 become db_rowNo 0, 1 and 3, and empty row 7 adds no row.
            window.SetValue("Sheet1", 8, 3, "7");
            RepCas record = strategy.SaveTemplateData();
            // The filling user is user 1, the one Init set.
            Assert.AreEqual(1, EntityUtilites.getInstance().getRepcasebyDataID(record.Id).DbFillUser);
            Assert.AreEqual("张三", ((Hashtable)Query("select 客户 from 录入单 where db_rcId = '" + record.Id + "'")[0])["客户"]);
            IList rows = Query("select db_rowNo, 数量 from 录入明细 where db_rcId = '" + record.Id + "' order by db_rowNo");
            Assert.AreEqual("0:3 1:5 3:7", string.Join(" ", rows.Cast<Hashtable>().Select(r => r["db_rowNo"] + ":" + r["数量"])));

            window.SetValue("Sheet1", 2, 2, "李四");
            // Saving again keeps the same record ID and updates 客户 in place.
            Assert.AreEqual(record.Id, strategy.SaveTemplateData().Id);
            Assert.AreEqual("李四", ((Hashtable)Query("select 客户 from 录入单 where db_rcId = '" + record.Id + "'")[0])["客户"]);
            strategy.CloseTemplate();
        }

        [TestMethod]
        public void RecordDataLoadsBackIntoTheTemplate()
        {
            ExcelTemplate template = NewTemplate("回读模板", Item("回读单", "金额", "B2", "decimal(18,2)", 1));
            ExcelWindow window;
            ITemplateStrategy_Excel strategy = Open(template, out window);
            window.SetValue("Sheet1", 2, 2, "12.5");
            RepCas record = strategy.SaveTemplateData();
            strategy.CloseTemplate();
            // LoadData indexes by table name, then row, then field; the value comes back as the
            // decimal 12.5.
            Assert.AreEqual(12.5m, ExcelTemplateData.LoadData(template, record.Id)["回读单"][0]["金额"]);

            //查询模板打开时（查看）取回已保存的数据
            ExcelTempDefItem result = Item("回读结果", "金额", "C3", "decimal(18,2)", 1);
            // Marked query-only, this template fills C3 from the saved 回读单 data through a
            // calculator on the FillingAgain trigger, whose value the test reads right after
            // opening; the filter 金额 > 10 lets 12.5 through.
            ExcelTemplate query = new ExcelTemplate("回读查询", null) { TemplateNo = "回读查询", TemplateVersionName = "V1", UsingStatus = true };
            structTemplateType type = query.TemplateType;
            type.QueryTypeOnly = true;
            query.TemplateType = type;
            query.DefItemList.Add(result);
            ExcelDataCalculator calculator = new ExcelDataCalculator("取金额") { FilterString = "回读单.金额 > 10" };
            calculator.SourceTableList.Add(TemplateMan.getInstance().LoadTemplateDataTable("回读单"));
            calculator.CalculateExpressionList.Add(new ExcelDataCalculatorFillerExpression { SourceExpress = "回读单.金额", DestField = result.DBinfo });
            calculator.CalculateTriggerList.Add(enumCalculateTrigger.FillingAgain);
            query.TemplateCalculatorList.Add(calculator);
            query.SaveToDatabase();
            strategy = Open(query, out window);
            Assert.AreEqual(12.5m, window.GetValue("Sheet1", 3, 3));
            strategy.CloseTemplate();
        }

        [TestMethod]
        public void CalculatorFillsItsDestination()
        {
            ExcelTemplate template = NewTemplate("计算模板", Item("计算单", "最高", "B2", "decimal(18,2)", 1), Item("计算明细", "单价", "D2:D4", "decimal(18,2)", 1));
            DALDBSession session = DALFactory.getInstance().getNewSession();
            // The values follow the table's column order, db_rcId, db_rowNo, then the field, so
            // record r1 holds unit prices 2.5 and 9.25 before any window opens.
            session.ExecuteQuerySQL("insert into 计算明细 values ('r1', 0, 2.5), ('r1', 1, 9.25)", session.DataBaseName());
            ExcelDataCalculator calculator = new ExcelDataCalculator("最高单价");
            calculator.SourceTableList.Add(TemplateMan.getInstance().LoadTemplateDataTable("计算明细"));
            calculator.CalculateExpressionList.Add(new ExcelDataCalculatorFillerExpression { SourceExpress = "Max(计算明细.单价)",
                DestField = template.getDefItemListDataTable("计算单")[0].DBinfo });
            calculator.CalculateTriggerList.Add(enumCalculateTrigger.Manual);
            template.TemplateCalculatorList.Add(calculator);
            // Saved again so the stored template carries the calculator the strategy will load.
            template.SaveToDatabase();

            ExcelWindow window;
            ITemplateStrategy_Excel strategy = Open(template, out window);
            // The calculator is taken from the strategy's own loaded template and run once; Max
            // over 2.5 and 9.25 writes 9.25 into 计算单.最高 at B2.
            strategy.ExecuteCalculator(strategy.getCurrentExcelTemplate().TemplateCalculatorList[0]);
            Assert.AreEqual(9.25m, window.GetValue("Sheet1", 2, 2));
            strategy.CloseTemplate();
        }
    }
}
