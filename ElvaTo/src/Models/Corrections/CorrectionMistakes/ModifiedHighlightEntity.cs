/*
 * Pairs a modification category with the text that is highlighted for it.
 */
namespace ElvaTo.Models.Corrections.CorrectionMistakes
{
    public class ModifiedHighlightEntity
    {
        public CorrectionMistakeModifiedCategories Category { get; set; }

        public string Content { get; set; }
    }
}
