/*
 * Custom word entry: its type, the word text and the reason attached to it.
 */
namespace ElvaTo.Models.CustomWords
{
    /// <summary>
    /// 自定义解释
    /// </summary>
    public class CustomWordModel
    {
        public string word_type { get; set; }
        public string word_text { get; set; }
        public string word_reason { get; set; }
    }
}
