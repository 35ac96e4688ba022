namespace ElvaTo.Models.Events
{
    /// <summary>
    /// 定义一个Checkbox改变后的消息事件接口
    /// </summary>
    public class CheckedChangedEventPublisher
    {
        /// <summary>
        /// Checked Changed 事件委托
        /// </summary>
        /// <param name="isChecked">是否Checked</param>
        /// <param name="level">自定义级别，参考各级组件的定义</param>
        public delegate void CheckedChangedEventPublisherDelegate(bool? isChecked, int level);

        /// <summary>
        /// Checked Changed 事件委托
        /// </summary>
        private event CheckedChangedEventPublisherDelegate checkedChanged;

        /// <summary>
        /// Checked 事件定义
        /// </summary>
        public event CheckedChangedEventPublisherDelegate CheckedChanged
        {
            // Explicit accessors keep the backing event private, so outside code can subscribe or
            // unsubscribe but cannot raise it or clear other handlers.
            add
            {
                this.checkedChanged += value;
            }
            remove
            {
                this.checkedChanged -= value;
            }
        }

        /// <summary>
        /// 执行调用时间
        /// </summary>
        /// <param name="isChecked">是否Checked</param>
        /// <param name="level">自定义级别，参考各级组件的定义</param>
        public void Invoke(bool? isChecked, int level)
        {
            // The null-conditional skips the call when there are no subscribers; isChecked may be
            // null to signal an indeterminate state.
            this.checkedChanged?.Invoke(isChecked, level);
        }
    }
}
