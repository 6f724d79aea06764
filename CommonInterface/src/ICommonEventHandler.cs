namespace CommonInterface
{
    /// <summary>
    /// 事件的监听者，UIManager.NotifyHandler依次通知
    /// </summary>
    public interface ICommonEventHandler
    {
        /// <summary>
        /// 处理名为strEventName的事件，返回是否成功
        /// </summary>
        bool HandleEvent(string strEventName, object oEvent);
    }
}
