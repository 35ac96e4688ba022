using System.Runtime.CompilerServices;

namespace ElvaTo.Interfaces.Corrections
{
    /// <summary>
    /// 付费提示操作接口
    /// </summary>
    public interface ICorrectionMistakePremiumActor
    {
        #region ==付费提示操作==
        /// <summary>
        /// 可查看
        /// </summary>
        bool IsPremium { get; set; }
        /// <summary>
        /// 文档里面总错误数
        /// </summary>
        int TotalCount { get; set; }

        /// <summary>
        /// 设置付费项
        /// </summary>
        /// <param name="count">文档里面总错误数</param>
        void SetIsPremium(int count);
        #endregion
    }
}
