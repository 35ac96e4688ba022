/*
 * Base for bindable objects: subclasses call NotifyPropertyChanged with a property name to raise
 * PropertyChanged for each subscriber.
 */
using System.ComponentModel;

namespace ElvaTo.Common
{
    /// <summary>
    /// 属性变更通知基类
    /// </summary>
    public class NotifyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知属性已变更
        /// </summary>
        /// <param name="propertyName">属性名</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the call does nothing; the name is passed
            // on unchecked.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
