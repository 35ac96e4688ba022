/*
 * One type, method or module entry; id is typed as MistakeTypeAbilities but holds any number,
 * named by the enum or not.
 */
namespace ElvaTo.Models
{
    using ElvaTo.Definitions;

    /// <summary>
    /// 错误类型、校对方法或校对模块的描述
    /// </summary>
    public class CommProDto
    {
        public int belongId { get; set; }
        public MistakeTypeAbilities id { get; set; }
        public string name { get; set; }
        public string desc { get; set; }
    }
}
