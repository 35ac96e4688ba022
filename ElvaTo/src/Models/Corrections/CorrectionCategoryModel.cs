/*
 * Holds one mistake category for display: its enum ID, display name, index, item count and checked
 * and enabled flags, raising change notifications through NotifyBase. Setting CategoryID also sets
 * CategoryName through GetCategoryName, so the name follows the ID. The full constructor assigns
 * CategoryID first and then derives Index from it. GetCategoryName and GetCategoryEnum map between
 * enum values and display names in both directions.
 */
using System;
using ElvaTo.Common;
using ElvaTo.Definitions;
using ElvaTo.Util;

namespace ElvaTo.Models.Corrections
{
    /// <summary>
    /// 错误分类信息模块
    /// </summary>
    public class CorrectionCategoryModel : NotifyBase
    {

        /// <summary>
        /// 构造方法
        /// </summary>
        public CorrectionCategoryModel() :base() { }

       /// <summary>
       /// 构造方法
       /// </summary>
       /// <param name="categoryId">错误分类ID</param>
       /// <param name="count">错误分类下的错误项个数</param>
       /// <param name="isEnable">错误分类是否可用</param>
       /// <param name="isCheck">错误分类是否被选中</param>
        public CorrectionCategoryModel(MistakeCategoryTypes categoryId, int count, bool isEnable = true, bool isCheck = false) : this(){
            this.CategoryID = categoryId;
            // Reads the categoryID field that the CategoryID setter on the line before has just
            // filled; if the two lines were swapped, Index would come from the default Low value
            // instead.
            this.Index = Converter.EnumToInt(categoryID);
            this.ItemCount = count;
            this.IsEnabled = isEnable;
            this.IsChecked = isCheck;
        }


        #region 成员变量
        /// <summary>
        /// After parameterless construction the ID is Low but the name stays empty, because only
        /// the CategoryID setter fills the name.
        /// </summary>
        string categoryName = string.Empty;
        MistakeCategoryTypes categoryID = MistakeCategoryTypes.Low;
        int itemCount = 0;
        int index = 0;
        bool isChecked = false;
        bool isEnabled = true;
        #endregion

        #region 外部接口
        /// <summary>
        /// 错误分类名
        /// </summary>
        public string CategoryName
        {
            get { return categoryName; }
            set {
                // Unlike ItemCount and IsChecked, this setter raises a notification on every
                // assignment, even when the value is unchanged.
                categoryName = value;
                NotifyPropertyChanged("CategoryName");
            }
        }
        /// <summary>
        /// 错误分类下的错误项个数
        /// </summary>
        public int ItemCount
        {
            get { return itemCount;}
            set { 
                // Notifies only on a real change, so assigning the same count twice raises a
                // single notification.
                if(value != itemCount) {
                    itemCount = value;
                    NotifyPropertyChanged("ItemCount");
                } 
            }
        }
        /// <summary>
        /// 错误分类ID
        /// </summary>
        public MistakeCategoryTypes CategoryID
        {
            get { return categoryID; }
            set {
                categoryID = value;
                // The name is set, and its own notification raised, before CategoryID is
                // announced, so a listener reacting to CategoryID already sees the matching name.
                CategoryName = GetCategoryName(value);
                NotifyPropertyChanged("CategoryID");
            }
        }
        /// <summary>
        /// 错误分类索引
        /// </summary>
        public int Index
        {
            get { return index;}
            set { 
                index = value;
                NotifyPropertyChanged("Index");
            }
        }
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked;}
            set { 
                if(value != isChecked) {
                    isChecked = value;
                    NotifyPropertyChanged("IsChecked");
                } 
            }
        }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsEnabled
        {
            get{ 
                return isEnabled;
            }
            set { 
                // Stores the flag without calling NotifyPropertyChanged, so no change notification
                // is raised for IsEnabled.
                isEnabled = value;
            }
        }
        #endregion

        /// <summary>
        /// 获取分类名
        /// </summary>
        /// <param name="categoryID">错误分类ID</param>
        /// <returns>分类名</returns>
        public static string GetCategoryName(MistakeCategoryTypes categoryID)
        {
            switch (categoryID) {
                case MistakeCategoryTypes.AllMistake:
                    return "所有错误";
                case MistakeCategoryTypes.AllPolish:
                    return "全部结果";
                case MistakeCategoryTypes.High:
                    return "严重错误";
                case MistakeCategoryTypes.Normal:
                    return "一般错误";
                case MistakeCategoryTypes.Low:
                    return "疑似错误";
                case MistakeCategoryTypes.Custom:
                    return "自定义词";
                case MistakeCategoryTypes.Risk:
                    return "风险提示";
                case MistakeCategoryTypes.Corrected:
                    return "修改记录";
                // Any enum value not listed above gets the generic unknown name.
                default:
                    return "未知错误";
            }
        }
        /// <summary>
        /// 获取枚举
        /// </summary>
        /// <param name="categoryName">分类名</param>
        /// <returns>错误分类ID</returns>
        public static MistakeCategoryTypes GetCategoryEnum(string categoryName)
        {
            // A case-sensitive exact match against the names produced by GetCategoryName, so each
            // of the eight listed values round-trips, for example Risk to "风险提示" and back to Risk.
            switch (categoryName)
            {
                case "所有错误":
                    return MistakeCategoryTypes.AllMistake;
                case "全部结果":
                    return MistakeCategoryTypes.AllPolish;
                case "严重错误":
                    return MistakeCategoryTypes.High;
                case "一般错误":
                    return MistakeCategoryTypes.Normal;
                case "疑似错误":
                    return MistakeCategoryTypes.Low;
                case "自定义词":
                    return MistakeCategoryTypes.Custom;
                case "风险提示":
                    return MistakeCategoryTypes.Risk;
                case "修改记录":
                    return MistakeCategoryTypes.Corrected;
                // Any unmatched text, including null and the unknown name from GetCategoryName,
                // maps to High, so an unlisted enum value passed through both methods comes back
                // as High.
                default:
                    return MistakeCategoryTypes.High;
            }
        }
    }
}
