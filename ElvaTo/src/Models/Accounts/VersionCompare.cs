/*
 * One row of a comparison across user levels: a title plus three strings, Lowest, Trial and
 * Formal, one for each level.
 */
using System.Windows;

namespace ElvaTo.Models.Accounts
{
    /// <summary>
    /// 用户等级对比
    /// </summary>
    public class VersionCompare
    {
        private string title;
        /// <summary>
        /// Defaults to FontWeights.Normal until a caller assigns another weight.
        /// </summary>
        private FontWeight fontWeight = FontWeights.Normal;
        private string lowest;
        private string trial;
        private string formal;


        public string Title { get => title; set => title = value; }
        public FontWeight FontWeight { get => fontWeight; set => fontWeight = value; }
        public string Lowest { get => lowest; set => lowest = value; }
        public string Trial { get => trial; set => trial = value; }
        public string Formal { get => formal; set => formal = value; }
    }
}
