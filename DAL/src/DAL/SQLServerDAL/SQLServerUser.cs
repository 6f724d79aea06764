/*
 * Implements IDAL through SQLServerUser, whose CreateUser takes no arguments and returns nothing.
 */
namespace DAL.SQLServerDAL

{
    /*
     * 作为IDAL的一个实现类
     * 数据库对象中并抽象成实体对象(entity)，是为了方便与其他层的数据交换，实际上数据的存储和查询都是通过对应数据库里对象来进行*/

    public class SQLServerUser :IDAL

    {
        public void CreateUser()
        {
        }

    }

}
