/*
 * One row of sheet data pairing a detected word, its category and suggestion with its correction
 * status and source text.
 */
namespace ElvaTo.Models
{
    public class SheetModel
    {
        public int sheetIndex { get; set; }
        public string word { get; set; }
        public string typeName { get; set; }
        public string mistakeCategory { get; set; }
        public string suggestString { get; set; }
        public string correctStatus { get; set; }
        public string sourceText { get; set; }
    }
}
