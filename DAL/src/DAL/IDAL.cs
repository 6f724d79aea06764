namespace DAL
{
    /// <summary>
    /// 数据访问层的实现类（SQLServerDAL）共同实现的接口
    /// </summary>
    public interface IDAL
    {
    }
}
