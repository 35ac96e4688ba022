namespace ElvaTo.Interfaces.Base
{
    /// <summary>
    /// 方法调用接口
    /// </summary>
    public interface IInvocable
    {
        /// <summary>
        /// 调用方法
        /// </summary>
        void Invoke();
    }
}
