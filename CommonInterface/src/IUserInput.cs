namespace CommonInterface
{
    /// <summary>
    /// 向用户取得输入的界面服务（UIManager实现）
    /// </summary>
    public interface IUserInput
    {
        /// <summary>
        /// 打开名为strInputName的界面，oTarget为发起者，oEventPara为参数
        /// </summary>
        object GetInput(string strInputName, object oTarget, object oEventPara);
    }
}
