/*
 * Holds MechanismModel entries split into three level arrays.
 */
namespace ElvaTo.Models.CustomWords
{
    public class Center
    {
        public MechanismModel[] level_one { get; set; }
        public MechanismModel[] level_two { get; set; }
        public MechanismModel[] level_three { get; set; }
    }
}
