using System.Collections.Generic;
using ElvaTo.Definitions;
using ElvaTo.Models.Corrections;

namespace ElvaTo.Interfaces.Services
{
    /// <summary>
    /// 服务器操作
    /// </summary>
    public interface IServiceHolder
    {
        #region ==操作==
        /// <summary>
        /// 功能
        /// </summary>
        string Alias { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        string Url { get; set; }

        /// <summary>
        /// 跳转错误
        /// </summary>
        void LocateMistake(List<CorrectionMistake> mistakes, AddinHost host);
        #endregion
    }
}
