using System.Collections;
using System.Collections.Generic;
using ElvaTo.Analyzers;

namespace ElvaTo.Models.Corrections
{
    /// <summary>
    /// 校阅字典抽像类
    /// </summary>
    public abstract class CorrectionDictionaryAbstract : IList<CorrectionFragmentAbstract>
    {
        #region 成员变量
        /// <summary>
        /// 对源文做校阅处理时单文校阅长度限制（10000）
        /// </summary>
        public const int CORRECTION_LENGTH_LIMIT = 10000; //对源文做校阅处理时单文校阅长度限制（10000）
        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public CorrectionDictionaryAbstract() :base() { }

        /// <summary>  
        /// 获得校阅文总长  
        /// </summary>  
        public abstract int Length {  
            get; 
        }

        /// <summary>
        /// 定位索引
        /// </summary>
        public abstract int LocateIndex
        {
            get; set;
        }

        /// <summary>
        /// 源文
        /// </summary>
        public abstract string Text
        {
            get; set;
        }
        /// <summary>
        /// 去除不需要校对、检测的部分的源文（如全英文区块用#号替代）
        /// </summary>
        public abstract string UnusableText
        {
            get; set;
        }
        /// <summary>
        /// 文章格式
        /// </summary>
        public abstract string Format
        {
            get; set;
        }

        /// <summary>
        /// 标音
        /// </summary>
        public abstract string Phonetic
        {
            get; set;
        }

        /// <summary>
        /// 修正后的文本
        /// </summary>
        public abstract string Article
        {
            get; set;
        }
        /// <summary>  
        /// 字典值数量  
        /// </summary>  
        public abstract int Count {  
            get;
        } 

        /// <summary>  
        /// 字典是否只读  
        /// </summary>  
        public abstract bool IsReadOnly { 
            get;
            set;
        }

        /// <summary>
        /// 根据位置更新文章格局中Mistake的Offset值。
        /// </summary>
        /// <param name="mistake">校对信息</param>
        /// <param name="offset">偏移值</param>
        /// <param name="withoutLocateIndex">忽略定位索引</param>
        /// <param name="objects">预留</param>
        public abstract void Relocate(CorrectionMistake mistake, int offset, bool withoutLocateIndex = false, params object[] objects);

        /// <summary>  
        /// 查找指定校阅片段的索引  
        /// </summary>  
        /// <param name="fragment">校阅片段</param>  
        public abstract int IndexOf(CorrectionFragmentAbstract fragment);

        /// <summary>  
        /// 文本起始位置  
        /// </summary>  
        public abstract int GetStartPosition();

        /// <summary>  
        /// 文本结束位置  
        /// </summary>  
        public abstract int GetEndPosition();

        /// <summary>  
        /// 获得指定段落的文本内容  
        /// </summary>
        /// <param name="articlepart">片段</param>
        /// <param name="indexOffset">文本起始索引</param>  
        public abstract CorrectionFragmentAbstract FindFragmentArticle(string articlepart, ref int indexOffset);

        #region 列表类数据集合
        /// <summary>  
        /// 移除指定索引的字典项  
        /// </summary>  
        /// <param name="index">索引下标</param>  
        public abstract void RemoveAt(int index);

        /// <summary>  
        /// 添加一个字典项  
        /// </summary>  
        /// <param name="item">校阅片段</param>  
        public abstract void Add(CorrectionFragmentAbstract item);

        /// <summary>  
        /// 在字典中插入指定项  
        /// </summary>  
        /// <param name="index">插入位置</param>  
        /// <param name="item">校阅片段</param>  
        public abstract void Insert(int index, CorrectionFragmentAbstract item);

        /// <summary> 
        /// 添加一组字典项
        /// </summary>
        /// <param name="items">字典项组数组</param>
        public abstract void AddRange(CorrectionFragmentAbstract[] items);

        /// <summary> 
        /// 在字典中插入指定的组项
        /// </summary>
        /// <param name="index">插入位置</param>
        /// <param name="items">字典项组数组</param>
        public abstract void InsertRange(int index, CorrectionFragmentAbstract[] items);

        /// <summary>  
        /// 清空字典  
        /// </summary>
        public abstract void Clear();

        /// <summary>  
        /// 判断指定字典项是否存在  
        /// </summary>
        /// <param name="item">校阅片段</param>
        public abstract bool Contains(CorrectionFragmentAbstract item);

        /// <summary>  
        /// 将字典中的项复制到指定数组的指定位置  
        /// </summary>  
        /// <param name="array">校阅片段数组</param>  
        /// <param name="arrayIndex">源文数组起始位置</param>  
        public abstract void CopyTo(CorrectionFragmentAbstract[] array, int arrayIndex);

        /// <summary>  
        /// 移除指定字典项  
        /// </summary>  
        /// <param name="item">校阅片段</param>  
        public abstract bool Remove(CorrectionFragmentAbstract item);

        /// <summary>
        /// 获取校阅文的分段文本
        /// </summary>
        public abstract List<string> GetTextsSections(int start, int totalLength, int textCapcity);
        #endregion
        #region 实现字典索引读取的接口  
        /// <summary>  
        /// 获得一个枚举字典对象的方式  
        /// </summary>  
        public abstract IEnumerator<CorrectionFragmentAbstract> GetEnumerator();

        /// <summary>  
        /// 获得一个枚举列表对象的方式  
        /// </summary>  
        IEnumerator IEnumerable.GetEnumerator() {  
            // The non-generic enumerator forwards to the abstract generic one, so derived classes
            // only implement a single enumerator.
            return this.GetEnumerator();
        }
        #endregion  
        #region 实现数据集合索引器的接口  
        /// <summary>  
        /// 获得或设置指定下标的字典值  
        /// </summary>  
        /// <param name="index">字典校阅片段的索引下标</param>  
        public abstract CorrectionFragmentAbstract this[int index] {  
            get; set;
        }  
        #endregion

        /// <summary>
        /// This list is the storage available to derived classes, but every IList member here is
        /// abstract, so each implementation decides whether it uses this list.
        /// </summary>
        protected List<CorrectionFragmentAbstract> fragments = new List<CorrectionFragmentAbstract>();
    }
}
