/*
 * Implements IDAL with a CreateFeature method whose body does nothing.
 */
namespace DAL.SQLServerDAL
{
    public class SQLServerFeature:IDAL
    {

        #region IDAL ≥…‘±
        public void CreateFeature()
        {
        }
        #endregion
    }
}
