/*
 * Describes one filter condition as three property-name fields, an operator from
 * enumConditionExpressionOp, and the value to compare against.
 */
namespace DAL
{
	public enum enumConditionExpressionOp
	{
		Equal = 0,
		Like = 1,
		LE = 2,
		GE = 3,
		IN = 4
	}

	#region 结构体

	#region structConditionExpression
	public struct structConditionExpression
	{
		public string ParentObjectPropertyName;
		public string ObjectPropertyName;
		public string PropertyName;
		public enumConditionExpressionOp Op;
		public object PropertyValue;
	}
	#endregion

	#endregion
}
