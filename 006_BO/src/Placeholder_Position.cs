// Temporary placeholder, removed as the real type is written.
namespace BO.Template { public class ExcelPositionInfo{} public enum enumExcelPositionInfoStyle{} }
