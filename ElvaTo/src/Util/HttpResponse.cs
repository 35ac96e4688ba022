/*
 * Status code and body text of a form POST sent by Util.HttpClient.
 */
namespace ElvaTo.Util
{
    /// <summary>
    /// 表单请求的返回
    /// </summary>
    public class HttpResponse
    {
        public int StatusCode { get; set; }
        public string ResponseText { get; set; }
    }
}
