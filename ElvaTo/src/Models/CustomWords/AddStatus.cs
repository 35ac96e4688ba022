/*
 * Carries a custom word's type, text and reason together with a result message.
 */
namespace ElvaTo.Models.CustomWords
{
    public class AddStatus
    {
        public string word_type { get; set; }
        public string word_text { get; set; }
        public string word_reason { get; set; }
        public string msg { get; set; }
    }
}
