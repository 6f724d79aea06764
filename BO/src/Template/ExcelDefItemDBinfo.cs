/*
 * Holds the database side of a definition item: its table, its field, the field's data type and a
 * primary-key flag. Instances come from the constructor or from a data-dictionary field through
 * LoadFromDataField. LoadDataFieldTypeFromDB builds only the type, from a data domain. The type
 * decides the C# type name used in expression checks and which type changes are allowed. A static
 * check validates new field names.
 */
using System;
using DAL.Entity;

namespace BO.Template
{
    /// <summary>
    /// 定义项对应的数据表、字段及字段类型
    /// </summary>
    [Serializable]
    public class ExcelDefItemDBinfo
    {
        private string m_strDataTableName;
        private string m_strDataFieldName;
        private structDataFieldType m_sDataFieldType;
        /// <summary>
        /// The constructor does not set this, so it stays false unless the caller or
        /// LoadFromDataField sets it.
        /// </summary>
        private bool m_bIsPrimaryKey;

        public ExcelDefItemDBinfo(string strTableName, string strFieldName, structDataFieldType type)
        {
            m_strDataTableName = strTableName;
            m_strDataFieldName = strFieldName;
            m_sDataFieldType = type;
        }

        public string DataTableName
        {
            get { return m_strDataTableName; }
            set { m_strDataTableName = value; }
        }

        public string DataFieldName
        {
            get { return m_strDataFieldName; }
            set { m_strDataFieldName = value; }
        }

        public structDataFieldType DataFieldType
        {
            get { return m_sDataFieldType; }
            set { m_sDataFieldType = value; }
        }

        /// <summary>
        /// 是否主键（DataField.DbifPk）
        /// </summary>
        public bool IsPrimaryKey
        {
            get { return m_bIsPrimaryKey; }
            set { m_bIsPrimaryKey = value; }
        }

        /// <summary>
        /// 数据库中的列类型，如nvarchar(20)
        /// </summary>
        public string getInnerType()
        {
            return m_sDataFieldType.InnerType;
        }

        /// <summary>
        /// 表达式校验用的C#类型名：Int32、Decimal、DateTime或String
        /// </summary>
        public string getCSharpType()
        {
            switch (m_sDataFieldType.BaseType)
            {
                case 1:
                    // The match on "int" is exact and case-sensitive, so an InnerType such as
                    // "bigint" or "INT" gives Decimal. Any BaseType other than 1 and 3, including
                    // 2, gives String.
                    return "int".Equals(m_sDataFieldType.InnerType) ? "Int32" : "Decimal";
                case 3:
                    return "DateTime";
                default:
                    return "String";
            }
        }

        /// <summary>
        /// 已有数据时能否改为新类型：基础类型不变，或改为文字
        /// </summary>
        public bool CanChangetoNewType(structDataFieldType newType)
        {
            // An equal BaseType passes whatever the InnerType is, so nvarchar(20) to nvarchar(10)
            // counts as allowed. BaseType 2 passes from any base type.
            return newType.BaseType == m_sDataFieldType.BaseType || newType.BaseType == 2;
        }

        /// <summary>
        /// 由数据域生成字段类型，iID为字段在数据字典中的ID（新字段为0）
        /// </summary>
        public static structDataFieldType LoadDataFieldTypeFromDB(DataDomain oDataDomain, int iID)
        {
            structDataFieldType type = new structDataFieldType();
            type.ID = iID;
            // The domain name is kept in the type so that RegisterDataTable in ExcelTemplate can
            // look the domain up again by name when it creates a new field.
            type.Name = oDataDomain.DbDomainName;
            type.BaseType = oDataDomain.DbBaseType;
            type.InnerType = oDataDomain.DbInnerType;
            return type;
        }

        /// <summary>
        /// 由数据字典的字段生成
        /// </summary>
        internal static ExcelDefItemDBinfo LoadFromDataField(DataField oField)
        {
            structDataFieldType type = new structDataFieldType();
            type.ID = oField.Id;
            // A field without a domain gives a null Name, and RegisterDataTable then creates the
            // field without a domain.
            type.Name = oField.DataDomain == null ? null : oField.DataDomain.DbDomainName;
            type.BaseType = oField.DbBaseType;
            type.InnerType = oField.DbInnerType;
            ExcelDefItemDBinfo dbinfo = new ExcelDefItemDBinfo(oField.DataTables.DbDTName, oField.DbFldName, type);
            // Only the stored value 1 counts as a primary key.
            dbinfo.IsPrimaryKey = oField.DbifPk == 1;
            return dbinfo;
        }

        /// <summary>
        /// 校验字段名：0合法，1首字符不是中英文或下划线，-1含有数字、汉字、字母和下划线以外的字符
        /// </summary>
        public static int ValidateFieldNameNaming(string strFieldName)
        {
            // char.IsLetter accepts any Unicode letter, including Chinese characters. Examples: ""
            // and "1abc" give 1, "a-b" gives -1, and "_名称1" gives 0.
            if (strFieldName.Length == 0 || !(char.IsLetter(strFieldName[0]) || strFieldName[0] == '_'))
                return 1;
            foreach (char c in strFieldName)
            {
                if (!(char.IsLetterOrDigit(c) || c == '_'))
                    return -1;
            }
            return 0;
        }
    }
}
