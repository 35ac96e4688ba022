/*
 * Holds one suggested replacement text for a mistake together with a numeric score that defaults
 * to 0. ToString yields only the text, so a list that shows these objects displays just the
 * suggestion.
 */
namespace ElvaTo.Models.Corrections
{
    /// <summary>
    /// describe the sugguest and infomation of per mistake.
    /// </summary>
    public class CorrectionMistakeSuggestion
    {
        string suggestion;
        double score = 0;

        public string Suggestion { get => suggestion; set => suggestion = value; }
        public double Score { get => score; set => score = value; }

        public override string ToString()
        {
            return suggestion;
        }
        public CorrectionMistakeSuggestion(string suggest,double score=0)
        {
            Score = score;
            Suggestion = suggest;
        }
    }
}
