namespace CommonInterface
{
    /// <summary>
    /// 正在进行的长时间工作，工作对话框显示它直到它结束
    /// </summary>
    public interface IWorkingItem
    {
        /// <summary>
        /// 工作是否仍在进行
        /// </summary>
        bool IsWorking();
    }
}
