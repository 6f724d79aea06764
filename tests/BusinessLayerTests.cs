/*
 * Checks business-layer rules that need no window: A1 address arithmetic, the create-table text
 * built from template items, expression validation, and a template's save, load and delete round
 * trip through the database. Init sets the current user and the database name once for the class,
 * and Item builds each template item the tests combine.
 */
using System;
using System.Collections.Generic;
using BO.Template;
using BO.Template.Expression;
using CommonInterface;
using DAL;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Utilities;

namespace Tests
{
    /// <summary>
    /// The business layer's rules: A1 arithmetic, the data table text, expressions, and templates in PostgreSQL.
    /// </summary>
    [TestClass]
    public class BusinessLayerTests
    {
        [ClassInitialize]
        public static void Init(TestContext context)
        {
            // ClassInitialize runs this once before any test of the class, so the user ID and
            // database name are set before any template is saved or deleted.
            GlobalVariable.setVariable(GlobalVariable.CurrentUserID, 1);
            GlobalVariable.setVariable(GlobalVariable.UserDataBaseName, DALFactory.getInstance().getNewSession().DataBaseName());
        }

        private static ExcelTempDefItem Item(string strTable, string strField, string strSheet, string strRange, string strInnerType)
        {
            structDataFieldType type = new structDataFieldType();
            // The same text serves as both the type's Name and its InnerType, so the tests pass
            // SQL-style types such as nvarchar(20) straight through.
            type.Name = strInnerType;
            type.InnerType = strInnerType;
            ExcelPositionInfo position = new ExcelPositionInfo(strSheet, strRange);
            position.RangeName = ExcelPositionInfo.genUniqueRangeName();
            return new ExcelTempDefItem(strField, new ExcelDefItemDBinfo(strTable, strField, type), position, 0);
        }

        [TestMethod]
        public void A1AddressesAndRanges()
        {
            // Column numbers map to letters in base 26 with no zero digit: 26 is Z, 27 carries to
            // AA, and 702 = 26 × 26 + 26 is ZZ.
            Assert.AreEqual("A", ExcelPositionInfo.convertToLetter(1));
            Assert.AreEqual("Z", ExcelPositionInfo.convertToLetter(26));
            Assert.AreEqual("AA", ExcelPositionInfo.convertToLetter(27));
            Assert.AreEqual("ZZ", ExcelPositionInfo.convertToLetter(702));
            int iColumn = 0, iRow = 0;
            // CalcAddress goes the other way, reading letters then digits: AB is 1 × 26 + 2 = 28,
            // and the digits give row 12.
            ExcelPositionInfo.CalcAddress("AB12".ToCharArray(), ref iColumn, ref iRow);
            Assert.AreEqual(28, iColumn);
            Assert.AreEqual(12, iRow);

            ExcelPositionInfo block = new ExcelPositionInfo("Sheet1", "B2:D5");
            // B2:D5 spans rows 2 to 5 (four rows) and columns B to D (three columns).
            Assert.IsFalse(block.IsSingle());
            Assert.AreEqual(4, block.getRowCount());
            Assert.AreEqual(3, block.getColumnCount());
            // Index 0 picks the first column, B, over the block's rows; index 1 in the row call
            // picks the second row, row 3, across B to D.
            Assert.AreEqual("B2:B5", block.getNewColumnStytleAddress(0));
            Assert.AreEqual("B3:D3", block.getNewRowStytleAddress(1));
            Assert.AreEqual("B1:D1", block.getNewCrossStytleAddress(0, 1, 1));
            IList<ExcelPositionInfo> cells = new ExcelPositionInfo("Sheet1", "B2:C3").getSinglePositionList();
            // Single cells come back row by row, left to right within each row.
            Assert.AreEqual("B2 C2 B3 C3", string.Join(" ", new List<ExcelPositionInfo>(cells).ConvertAll(p => p.RangeAddress)));
            Assert.IsTrue(cells[0].IsSingle());
        }

        [TestMethod]
        public void DataTableTextHasTheRecordKeyAndEachFieldOnce()
        {
            List<ExcelTempDefItem> items = new List<ExcelTempDefItem>();
            // The third item repeats 客户 on another sheet, yet the table text holds that column
            // once, and nvarchar(20) comes out as national character varying(20); the key columns
            // db_rcId and db_rowNo come first and form the primary key.
            items.Add(Item("销售", "金额", "Sheet1", "B2", "decimal(18,2)"));
            items.Add(Item("销售", "客户", "Sheet1", "C2", "nvarchar(20)"));
            items.Add(Item("销售", "客户", "Sheet2", "C3", "nvarchar(20)"));
            Assert.AreEqual("create table 销售 (db_rcId national character varying(20) not null, db_rowNo int not null, "
                + "金额 decimal(18,2), 客户 national character varying(20), primary key (db_rcId, db_rowNo))",
                TemplateDataTable.CreateSigleDataTableSchema(items, "销售"));
        }

        [TestMethod]
        public void ExpressionsAreValidatedAgainstFieldsAndFunctions()
        {
            // An empty result means the expression is valid for the wanted type; the failing cases
            // use a field not in DataBaseFields, an unclosed parenthesis, a String field in
            // arithmetic, and an unknown function.
            ExpressionValidater validater = new ExpressionValidater();
            validater.DataBaseFields.Add("销售.金额", "Decimal");
            validater.DataBaseFields.Add("销售.客户", "String");
            Assert.AreEqual("", validater.ValidateExpression("Round(销售.金额 * 1.17, 2)", "Decimal"));
            Assert.AreNotEqual("", validater.ValidateExpression("销售.数量 + 1", "Decimal"));
            Assert.AreNotEqual("", validater.ValidateExpression("(销售.金额 + 1", "Decimal"));
            Assert.AreNotEqual("", validater.ValidateExpression("销售.客户 * 2", "Decimal"));
            Assert.AreNotEqual("", validater.ValidateExpression("Nothing(销售.金额)", "Decimal"));
        }

        [TestMethod]
        public void TemplateIsSavedLoadedAndDeleted()
        {
            ExcelTemplate template = new ExcelTemplate("业务模板", null);
            template.TemplateNo = "YW-1";
            template.TemplateVersionName = "V1";
            template.UsingStatus = true;
            template.DefItemList.Add(Item("业务表", "日期", "Sheet1", "B2", "datetime"));
            ExcelTempDefItem block = Item("业务表", "数量", "Sheet1", "C5:C9", "int");
            block.ExtendStyle = enumExtendStyle.Down;
            template.DefItemList.Add(block);
            ExcelDataCalculator calculator = new ExcelDataCalculator("取数");
            calculator.FilterString = "业务表.数量 > 0";
            calculator.CalculateTriggerList.Add(enumCalculateTrigger.Manual);
            template.TemplateCalculatorList.Add(calculator);
            // Unsaved, the ID is empty, not null: the properties dialog strips ".version" from it.
            Assert.AreEqual("", template.TemplateID);
            // Saving gives the template the ID that the rest of the test loads and deletes by.
            template.SaveToDatabase();

            ExcelTemplate loaded = ExcelTemplate.LoadTemplate(template.TemplateID);
            Assert.AreEqual("YW-1", loaded.TemplateNo);
            Assert.AreEqual(2, loaded.DefItemList.Count);
            // Index 1 is the second item of table 业务表, the C5:C9 block that extends down.
            ExcelTempDefItem loadedBlock = loaded.getDefItemListDataTable("业务表")[1];
            Assert.AreEqual("C5:C9", loadedBlock.ExcelPositionInfo.RangeAddress);
            Assert.AreEqual(enumExtendStyle.Down, loadedBlock.ExtendStyle);
            Assert.AreEqual("取数", loaded.TemplateCalculatorList[0].CalculatorName);
            Assert.AreEqual(enumCalculateTrigger.Manual, loaded.TemplateCalculatorList[0].CalculateTriggerList[0]);
            // Both items belong to 业务表, so its one table has two fields.
            Assert.AreEqual(2, loaded.GetTemplateTables()[0].DataFieldList.Count);

            // The delete event reports success, after which the template no longer loads and no
            // report of its name remains.
            Assert.IsTrue(TemplateMan.getInstance().HandleEvent(ConstantString.Event_DeleteTemplate, template.TemplateID));
            Assert.IsNull(ExcelTemplate.LoadTemplate(template.TemplateID));
            Assert.AreEqual(0, EntityUtilites.getInstance().getReportsByName("业务模板").Count);
        }
    }
}
