using System.Collections.Generic;
using ElvaTo.Models.Corrections;

namespace ElvaTo.Interfaces.Corrections
{
    /// <summary>
    /// 错误列表操作接口
    /// </summary>
    public interface ICorrectionMistakeActor
    {
        #region ==错误列表操作==
        /// <summary>
        /// 选择所有错误
        /// </summary>
        bool IsSelectAllMistakes { get; set; }
        /// <summary>
        /// 当前选择错误序号
        /// </summary>
        int SelectIndex { get; set; }
        /// <summary>
        /// 校对错误列表
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<CorrectionMistake> MistakeList { get; set; }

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
        /// 添加一个错误
        /// </summary>
        void AddMistake(CorrectionMistake mistake, bool isSub = true);
        /// <summary>
        /// 添加错误
        /// </summary>
        void AddMistakeRange(List<CorrectionMistake> mistakes, bool isSub = true);
        /// <summary>
        /// 移除错误
        /// </summary>
        void RemoveMistake(CorrectionMistake mistake, bool isSub = true);
        /// <summary>
        /// 移除错误
        /// </summary>
        void RemoveMistakeRange(List<CorrectionMistake> mistakes, bool isSub = true);
        /// <summary>
        /// 校对错误
        /// </summary>
        void FixMistakes();
        /// <summary>
        /// 忽略错误
        /// </summary>
        void IgnoreMistakes();
        /// <summary>
        /// 添加字典
        /// </summary>
        void AddRightWord();
        #endregion
    }

    /// <summary>
    /// Tells a selection handler where the request came from, so a change started by this list can
    /// be told apart from one pushed in from outside or caused by a linked selection. Inner is the
    /// default for every navigation and selection method, so callers that pass nothing count as
    /// originating here.
    /// </summary>
    public enum SelectMistakeSource
    {
        /// <summary>
        /// 来自自身
        /// </summary>
        Inner,
        /// <summary>
        /// 来自外部
        /// </summary>
        Outter,
        /// <summary>
        /// 来自关联
        /// </summary>
        Indirect
    }
}
