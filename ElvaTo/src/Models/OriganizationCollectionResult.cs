/*
 * Organization search reply whose data is a plain list of strings.
 */
namespace ElvaTo.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// 机构搜索结果
    /// </summary>
    public class OriganizationCollectionResult : ApiResult
    {
        public List<string> data { get; set; }
    }
}
