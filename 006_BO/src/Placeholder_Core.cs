// Temporary placeholders, removed as the real types are written.
namespace BO.Template {
public class ExcelTemplate{} public class TemplateMan{} public class ExcelTempDefItem{} public class ExcelDefItemDBinfo{} public class ExcelDefItemConstraintInfo{}
public class TemplateDataTable{} public class ExcelTemplateData{} public interface ITemplateStrategy_Excel{}
public enum enumExtendStyle{} public enum enumNameStyle{} public enum enumSortedOrder{} public enum enumStatMethod{} public enum enumStatPeriod{} public enum enumTemplateType{}
public struct structDataFieldType{} public struct structExcelSetting{} public struct structExcelTemplatePrintSetting{} public struct structTemplateType{}
}
namespace BO.Auth { public class AuthMan{} }
