using System.Runtime.CompilerServices;

namespace ElvaTo.Interfaces.Corrections
{
    /// <summary>
    /// 高亮两会操作接口
    /// </summary>
    public interface ICorrectionMistakeLianghuiActor
    {
        #region ==两会操作==

        /// <summary>
        /// 高亮两会
        /// </summary>
        bool IsLianghui { get; set; }

        /// <summary>
        /// 设置两会
        /// </summary>
        void SetLianghui(string[] tags);
        #endregion
    }
}
