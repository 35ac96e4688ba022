/*
 * Position and span of one cell in a layout grid. Built on NotifyBase, so setting X, Y, XSpanSmall
 * or YSpanSmall raises a property-change notification under the matching name, even when the value
 * is unchanged. All values default to zero.
 */
using ElvaTo.Common;

namespace ElvaTo.Models.Commons.Structions
{
    /// <summary>
    /// 布局中的格子
    /// </summary>
    public class LatticeCell:NotifyBase
    {
        private int x;
        private int y;
        private int xSpanSmall;
        private int ySpanSmall;
        public int X
        {
            get { return x; }
            set
            {
                x = value;
                NotifyPropertyChanged("X");
            }
        }
        public int Y
        {
            get { return y; }
            set
            {
                y = value;
                NotifyPropertyChanged("Y");
            }
        }
        public int XSpanSmall
        {
            get { return xSpanSmall; }
            set
            {
                xSpanSmall = value;
                NotifyPropertyChanged("XSpanSmall");
            }
        }
        public int YSpanSmall
        {
            get { return ySpanSmall; }
            set
            {
                ySpanSmall = value;
                NotifyPropertyChanged("YSpanSmall");
            }
        }
        /// <summary>
        /// Unlike the four int properties, Width raises no notification, so listeners bound to it
        /// are not told when it changes.
        /// </summary>
        private double width;

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

    }
}
