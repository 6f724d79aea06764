/*
 * Describes one data-dictionary table behind a template's define items: its name, its fields as
 * ExcelDefItemDBinfo, and whether it already exists. LoadFromEntity builds one from a DataTables
 * entity, with fields ordered by field number. LoadDataTablebyID first looks that entity up by ID.
 * CreateSigleDataTableSchema turns a template's define items into a create-table statement keyed
 * on the record-ID and row-number columns, with ColumnDefinition giving each field's column text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DAL;
using DAL.Entity;

namespace BO.Template
{
    /// <summary>
    /// 模板定义项所在的数据表及其字段
    /// </summary>
    [Serializable]
    public class TemplateDataTable
    {
        /// <summary>
        /// 数据表中记录所属的填报记录ID（RepCas.Id）列
        /// </summary>
        public const string RecordIDColumn = "db_rcId";
        /// <summary>
        /// 同一填报记录中的行号列（块状定义项一条记录占多行）
        /// </summary>
        public const string RowNoColumn = "db_rowNo";

        private string m_strDataTableName;
        private IList<ExcelDefItemDBinfo> m_ilDataFieldList = new List<ExcelDefItemDBinfo>();
        /// <summary>
        /// Set only through the constructor. LoadFromEntity passes true because its tables come
        /// from the dictionary.
        /// </summary>
        private bool m_bIsCreated;

        internal TemplateDataTable(string strDataTableName, bool bIsCreated)
        {
            m_strDataTableName = strDataTableName;
            m_bIsCreated = bIsCreated;
        }

        public string DataTableName
        {
            get { return m_strDataTableName; }
            set { m_strDataTableName = value; }
        }

        public IList<ExcelDefItemDBinfo> DataFieldList
        {
            get { return m_ilDataFieldList; }
        }

        /// <summary>
        /// 是否已在数据字典中登记并建立
        /// </summary>
        public bool IsCreated
        {
            get { return m_bIsCreated; }
        }

        /// <summary>
        /// 由数据字典中的数据表及其字段（按字段序号）生成
        /// </summary>
        internal static TemplateDataTable LoadFromEntity(DataTables oTable)
        {
            TemplateDataTable table = new TemplateDataTable(oTable.DbDTName, true);
            List<DataField> fields = new List<DataField>();
            foreach (DataField field in oTable.DateFields)
                fields.Add(field);
            // Sorting happens on this copied list, so the entity's collection keeps its own order.
            // Field numbers 3, 1, 2 give the field order 1, 2, 3.
            fields.Sort(delegate(DataField a, DataField b) { return a.DbFldNo.CompareTo(b.DbFldNo); });
            foreach (DataField field in fields)
                table.m_ilDataFieldList.Add(ExcelDefItemDBinfo.LoadFromDataField(field));
            return table;
        }

        /// <summary>
        /// 按数据表ID从数据字典读取，不存在时返回null
        /// </summary>
        public static TemplateDataTable LoadDataTablebyID(int iDataTableID, DALDBSession session)
        {
            // A null result from Find passes straight through as the null return.
            DataTables oTable = (DataTables)session.Find(typeof(DataTables), iDataTableID);
            return oTable == null ? null : LoadFromEntity(oTable);
        }

        /// <summary>
        /// 生成建立数据表的语句：填报记录ID、行号两列为主键，其后为各定义项的字段（同名字段只取一次）
        /// </summary>
        public static string CreateSigleDataTableSchema(IList<ExcelTempDefItem> ilDefItemList, string strTableName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("create table ").Append(strTableName).Append(" (");
            sb.Append(RecordIDColumn).Append(" national character varying(20) not null, ");
            sb.Append(RowNoColumn).Append(" int not null");
            // Tracks field names already written, compared as exact strings. Two define items that
            // both use field "amount" produce a single column.
            List<string> fieldNames = new List<string>();
            foreach (ExcelTempDefItem item in ilDefItemList)
            {
                if (fieldNames.Contains(item.DBinfo.DataFieldName))
                    continue;
                fieldNames.Add(item.DBinfo.DataFieldName);
                sb.Append(", ").Append(ColumnDefinition(item.DBinfo));
            }
            // The composite key allows each record ID and row number pair only once. A block
            // define item therefore stores one record as rows 1..n under one record ID.
            sb.Append(", primary key (").Append(RecordIDColumn).Append(", ").Append(RowNoColumn).Append("))");
            return sb.ToString();
        }

        /// <summary>
        /// 列定义：字段名和列类型（nvarchar写作标准的national character varying）
        /// </summary>
        internal static string ColumnDefinition(ExcelDefItemDBinfo dbinfo)
        {
            // Every "nvarchar" in the inner type is replaced, so an inner type of nvarchar(50)
            // becomes national character varying(50). Other types pass unchanged.
            return dbinfo.DataFieldName + " " + dbinfo.getInnerType().Replace("nvarchar", "national character varying");
        }
    }
}
