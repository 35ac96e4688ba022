/*
 * Blocking form POST: Params are sent URL-encoded to Url within a timeout given in milliseconds,
 * and the status code and body text come back.
 */
using System;
using System.Net.Http;

namespace ElvaTo.Util
{
    /// <summary>
    /// 以application/x-www-form-urlencoded提交表单
    /// </summary>
    public static class HttpClient
    {
        /// <summary>
        /// 请求失败时返回null
        /// </summary>
        public static HttpResponse Post(HttpRequest request, int timeout)
        {
            // Any exception, including a timeout or null Params, is logged with the URL and
            // becomes null. A non-success status still returns a response.
            try
            {
                using (var client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromMilliseconds(timeout) })
                {
                    var response = client.PostAsync(request.Url, new FormUrlEncodedContent(request.Params)).Result;
                    return new HttpResponse
                    {
                        StatusCode = (int)response.StatusCode,
                        ResponseText = response.Content.ReadAsStringAsync().Result
                    };
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, request.Url);
                return null;
            }
        }
    }
}
