namespace ElvaTo.Models.CustomWords
{
    /// <summary>
    /// 机构
    /// </summary>
    public class MechanismModel
    {
    }
}
