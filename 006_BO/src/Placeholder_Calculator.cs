// Temporary placeholders, removed as the real types are written.
namespace BO.Template { public class ExcelDataCalculator{} public class ExcelDataCalculatorFillerExpression{} public enum enumCalculateOperation{} public enum enumCalculateTrigger{} public enum enumCalculateType{} public struct structJoinExpression{} }
namespace BO.Template.Expression { public class FucntionsCollection{} public class ExpressionValidater{} public struct structFunction{} }
