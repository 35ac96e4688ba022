using System.Collections.Generic;
using ElvaTo.Definitions;
using ElvaTo.Models.Corrections;

namespace ElvaTo.Interfaces.Corrections
{
    /// <summary>
    /// 功能操作接口
    /// </summary>
    public interface ISubProofActor
    {
        /// <summary>
        /// 上个错误
        /// </summary>
        void PrevMistake(SelectMistakeSource source = SelectMistakeSource.Inner);
        /// <summary>
        /// 下个错误
        /// </summary>
        void NextMistake(SelectMistakeSource source = SelectMistakeSource.Inner);
        /// <summary>
        /// 错误取切换，返回是否成功
        /// </summary>
        bool SelectMistake(CorrectionMistake mistake, SelectMistakeSource source = SelectMistakeSource.Inner);
        /// <summary>
        /// 错误报告
        /// </summary>
        void ExportReport();
        /// <summary>
        /// 清空错误
        /// </summary>
        void ClearMistakes();
        /// <summary>
        /// 是否激活
        /// </summary>
        bool Actived();
        /// <summary>
        /// 初始化页面（入口）
        /// </summary>
        /// <param name="isSaved">是否是临时文档</param>
        /// <param name="industry">校对行业</param>
        void Initialize(List<CorrectionMistake> mistakes = null,
            bool isSaved = false,
            CorrectionTaskPanelSubdivides industry = CorrectionTaskPanelSubdivides.StandardCheck,
            int depth=0);
    }
}
