/*
 * Holds one custom word explanation and its category for a dialog, with cancel and confirm
 * commands that are assigned from outside. Three bindable flags drive the view; each setter raises
 * a change notice only when the value really changes.
 */
using System.Windows;
using System.Windows.Input;
using ElvaTo.Common;

namespace ElvaTo.Models.CustomWords
{
    /// <summary>
    /// 名词解释或规则解释视图 Model
    /// </summary>
    public class CustomWordViewModel : NotifyBase
    {
        /// <summary>
        /// 构造函数，初始化 ViewModel
        /// </summary>
        /// <param name="CustomWord">自定义解释</param>
        /// <param name="CustomWordType">自定义解释分类</param>
        public CustomWordViewModel(CustomWordModel CustomWord, CustomWordTypeModel CustomWordType)
        {
            this.CustomWord = CustomWord;
            this.CustomWordType = CustomWordType;
            // Starting state: the ignore-mistake option is hidden, yet its value starts true. A
            // caller reading IgnoreMistake gets true unless something sets it later.
            IgnoreMistakeVisibility = Visibility.Collapsed;
            DescriptionVisibility = Visibility.Visible;
            IgnoreMistake = true;
        }

        /// <summary>
        /// 自定义解释分类
        /// </summary>
        public CustomWordTypeModel CustomWordType { get; set; }
        /// <summary>
        /// 自定义解释
        /// </summary>
        public CustomWordModel CustomWord { get; set; }
        /// <summary>
        /// 取消按钮命令
        /// </summary>
        public ICommand CancelCommand { get; set; }
        /// <summary>
        /// 确认按钮命令
        /// </summary>
        public ICommand ConfirmCommand { get; set; }

        private Visibility descriptionVisibility;
        // 描述可见性
        public Visibility DescriptionVisibility
        {
            get { return descriptionVisibility; }
            set
            {
                // Setting the same value again raises no notice, so bound controls are not
                // refreshed for nothing.
                if (descriptionVisibility != value)
                {
                    descriptionVisibility = value;
                    // The string must match the property name exactly. With any other text,
                    // bindings on DescriptionVisibility would not update.
                    NotifyPropertyChanged("DescriptionVisibility");
                }
            }
        }

        private Visibility ignoreMistakeVisibility;
        // 忽略错误可见性
        public Visibility IgnoreMistakeVisibility
        {
            get { return ignoreMistakeVisibility; }
            set
            {
                if (ignoreMistakeVisibility != value)
                {
                    ignoreMistakeVisibility = value;
                    // The same rule holds here: the name passed must be "IgnoreMistakeVisibility"
                    // for the view to refresh.
                    NotifyPropertyChanged("IgnoreMistakeVisibility");
                }
            }
        }

        private bool ignoreMistake;
        // 忽略错误
        public bool IgnoreMistake
        {
            get { return ignoreMistake; }
            set
            {
                // Like the other setters, this one notifies only when the value flips.
                if(ignoreMistake != value)
                {
                    ignoreMistake = value;
                    NotifyPropertyChanged("IgnoreMistake");
                }
            }
        }
    }
}
