/*
 * Uses the same three-level MechanismModel layout as Center, but as a separate type.
 */
namespace ElvaTo.Models.CustomWords
{
    public class City
    {

        public MechanismModel[] level_one { get; set; }
        public MechanismModel[] level_two { get; set; }
        public MechanismModel[] level_three { get; set; }
    }
}
