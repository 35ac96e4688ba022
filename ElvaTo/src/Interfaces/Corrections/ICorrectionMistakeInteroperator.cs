/*
 * Declares the contract for an object that holds a document range address and a style dictionary,
 * and marks or unmarks a proofreading mistake for a given add-in host. StyleDic pairs with
 * GetStyles and SetStyles, which read and write the same dictionary type; the range members
 * exchange untyped host objects.
 */
using System;
using ElvaTo.Definitions;
using ElvaTo.Models;
using ElvaTo.Models.FrameWork;

namespace ElvaTo.Interfaces.Corrections
{
    /// <summary>
    /// 文档样式地址操作接口
    /// </summary>
    public interface ICorrectionMistakeInteroperator
    {
        #region ==操作==

        /// <summary>
        /// 样式字典
        /// </summary>
        SerializableDictionary<string, object> StyleDic { get; set; }
        /// <summary>
        /// 地址范围
        /// </summary>
        string Range { get; set; }

        /// <summary>
        /// 初始化地址（注：仅限于小程序）
        /// </summary>
        void InitRange(AddinHost host);
        /// <summary>
        /// 根据机构进行派发标记错误的方法
        /// </summary>
        void DispatchMarkMistake(MistakeCategoryTypes _confidence, string[] _belongIds, bool? _isCorrect, AddinHost host);
        /// <summary>
        /// 标记错误
        /// </summary>
        /// <param name="host">文档载体，默认MicroSoft</param>
        void MarkMistake(bool isCorrect,AddinHost host=AddinHost.MicroSoft);
        /// <summary>
        /// 取消标记错误
        /// </summary>
        /// <param name="host">文档载体，默认MicroSoft</param>
        void UnmarkMistake(AddinHost host = AddinHost.MicroSoft);

        /// <summary>
        /// 获取文档样式
        /// </summary>
        SerializableDictionary<string, object> GetStyles();
        /// <summary>
        /// 设置文档样式
        /// </summary>
        void SetStyles(SerializableDictionary<string, object> styleDic);

        /// <summary>
        /// Ranges are passed as untyped objects selected by a Type array, so callers must cast
        /// results to the host's own range types.
        /// </summary>
        object[] GetRanges(Type[] types);
        object GetFirstRange();
        object GetLastRange();

        /// <summary>
        /// Takes the same kind of Type array alongside the range objects to assign.
        /// </summary>
        void SetRanges(Type[] types, object[] _ranges);

        /// <summary>
        /// Conditions are untyped, so implementers decide their meaning and order.
        /// </summary>
        void SetIsShow(object[] conditions);
        void SetIsCorrect(object[] conditions);
        #endregion
    }
}
