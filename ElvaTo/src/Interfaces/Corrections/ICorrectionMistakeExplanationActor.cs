using System.Runtime.CompilerServices;
using System.Windows;
using ElvaTo.Models;
using ElvaTo.Models.Corrections;

namespace ElvaTo.Interfaces.Corrections
{
    /// <summary>
    /// 解释操作接口
    /// </summary>
    public interface ICorrectionMistakeExplanationActor
    {
        #region ==解释操作==
        /// <summary>
        /// 错误解释
        /// </summary>
        string Explanation { get; set; }
        /// <summary>
        /// 设置解释
        /// </summary>
        /// <param name="method">校对方法</param>
        /// <param name="type">问题类型</param>
        /// <param name="checkModule">校对模块</param>
        void SetExplanation(string explaination, CommProDto method, CommProDto type, CommProDto checkModule);
        #endregion
    }
}
