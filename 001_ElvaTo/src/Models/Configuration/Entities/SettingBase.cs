namespace ElvaTo.Models.Configuration.Entities
{
    /// <summary>
    /// 设置分组基类
    /// </summary>
    public abstract class SettingBase
    {
        public abstract string Alias { get; set; }
        public abstract bool IsShow { get; set; }
    }
}
