/*
 * Form request: a target URL and a field dictionary that the constructor starts empty, ready for
 * callers to fill.
 */
using System.Collections.Generic;

namespace ElvaTo.Util
{
    /// <summary>
    /// 表单请求
    /// </summary>
    public class HttpRequest
    {
        public string Url { get; set; }
        public Dictionary<string, string> Params { get; set; }

        public HttpRequest(string url)
        {
            Url = url;
            Params = new Dictionary<string, string>();
        }
    }
}
