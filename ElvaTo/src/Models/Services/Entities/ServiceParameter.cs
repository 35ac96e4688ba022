namespace ElvaTo.Models.Services.Entities
{
    /// <summary>
    /// 获取api参数
    /// </summary>
    public abstract class ServiceParameter
    {
        /// <summary>
        /// api返回
        /// </summary>
        public abstract ApiResult Result { get; set; }

        /// <summary>
        /// 获取参数json
        /// </summary>
        /// <returns></returns>
        public abstract string GetParameter();
    }
}
