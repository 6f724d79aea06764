/*
 * Role codes numbered from 2; no member has the value 0.
 */
namespace DAL.Entity {
	public enum SystemRole
	{
		Administrator = 2,
		ReportDesigner = 3,
		ReportOwner = 4
	}
}
