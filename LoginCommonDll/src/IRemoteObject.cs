/*
 * Lists the calls a remote service offers: Login and Update return a Token, and the alias queries
 * return untyped ArrayLists.
 */
using System.Collections;
namespace LoginCommonDll
{
    public interface IRemoteObject
    {
        //登录
        Token Login();
        //退出
        void Quit();

        //用户激活
        void Activate();

        //工作态转换
        Token Update();
        //查询数据库别名字典
        ArrayList QueryDataBaseAlias(string strDataBaseAliasName);
        //查询数据库别名列表
        ArrayList QueryDataBaseAliasList();
    }
}
