/*
 * Sends POST requests through one HttpClient owned by a lazily created singleton, so connections
 * are reused across calls. PostMultiPartAsync builds a form-data body and PostRawAsync builds a
 * JSON body. Both hand the body to PostAsync, which adds the headers, logs each step under the
 * caller's transaction id and awaits the reply.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ElvaTo.Core;
using ElvaTo.Definitions;

namespace ElvaTo.WebHandler
{
    /// <summary>
    /// 共享一个HttpClient的请求帮助类
    /// </summary>
    public class HttpClientHelper
    {
        private static readonly object locker = new object();
        private static HttpClientHelper instance;
        private readonly HttpClient client = new HttpClient();

        private HttpClientHelper() { }

        /// <summary>
        /// The lock makes concurrent first calls share one instance; later calls take the lock too
        /// and return the stored one.
        /// </summary>
        public static HttpClientHelper GetInstance()
        {
            lock (locker)
            {
                return instance ?? (instance = new HttpClientHelper());
            }
        }

        public void SetSecurityProtocol(string transactionId, SecurityProtocolType securityProtocol)
        {
            // ServicePointManager.SecurityProtocol is process-wide, so this setting applies to
            // later connections made anywhere in the process.
            ServicePointManager.SecurityProtocol = securityProtocol;
            Serilog.Log.Information(InfoText.INFO20000016, transactionId, securityProtocol);
        }

        /// <summary>
        /// 以multipart/form-data提交，每个参数作为文本
        /// </summary>
        public Task<HttpResponseMessage> PostMultiPartAsync(string transactionId, string url, Dictionary<string, object> parameters, List<KeyValuePair<string, string>> headers = null)
        {
            Serilog.Log.Information(InfoText.INFO20000013, transactionId);
            var content = new MultipartFormDataContent();
            // A null value becomes an empty part, and any other value is sent as its ToString
            // text; e.g. 3 becomes "3".
            foreach (var parameter in parameters)
            {
                content.Add(new StringContent(parameter.Value?.ToString() ?? string.Empty, Encoding.UTF8), parameter.Key);
            }
            return PostAsync(transactionId, url, content, headers);
        }

        /// <summary>
        /// 供以UTF-8流读取返回的调用（校对、导出）
        /// </summary>
        public Task<HttpResponseMessage> PostMultiPartNewAsync(string transactionId, string url, Dictionary<string, object> parameters)
        {
            return PostMultiPartAsync(transactionId, url, parameters);
        }

        /// <summary>
        /// 以application/json提交；withToken为true时在请求头带上当前用户的token
        /// </summary>
        public Task<HttpResponseMessage> PostRawAsync(string transactionId, string url, string json, List<KeyValuePair<string, string>> headers, bool withToken)
        {
            Serilog.Log.Information(InfoText.INFO20000020, transactionId);
            // Copies the caller's list so the token added below never appears in it; a null list
            // becomes an empty one.
            headers = new List<KeyValuePair<string, string>>(headers ?? new List<KeyValuePair<string, string>>());
            // The token is added only when withToken is true and a user is logged in; otherwise
            // the request goes without it.
            if (withToken && Service.LoginedUser != null)
            {
                headers.Add(new KeyValuePair<string, string>("token", Service.LoginedUser.Token));
            }
            return PostAsync(transactionId, url, new StringContent(json, Encoding.UTF8, "application/json"), headers);
        }

        private async Task<HttpResponseMessage> PostAsync(string transactionId, string url, HttpContent content, List<KeyValuePair<string, string>> headers)
        {
            Serilog.Log.Information(InfoText.INFO20000015, transactionId);
            Serilog.Log.Information(InfoText.INFO20000019, transactionId, url);
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
            // Headers are placed on the request rather than on the content, and the bool returned
            // by TryAddWithoutValidation is not checked.
            foreach (var header in headers ?? new List<KeyValuePair<string, string>>())
            {
                // "ContentType"等名称不经校验直接加入
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                Serilog.Log.Information(InfoText.INFO20000012, transactionId, header.Key, header.Value);
            }
            Serilog.Log.Information(InfoText.INFO20000021, transactionId, request.Headers);
            Serilog.Log.Information(InfoText.INFO20000017, transactionId, request);
            // ConfigureAwait(false) lets the rest of the method run off the caller's
            // synchronization context; send failures propagate to whoever awaits the task.
            var response = await client.SendAsync(request).ConfigureAwait(false);
            Serilog.Log.Information(InfoText.INFO20000018, transactionId, response.StatusCode);
            // The response is returned whatever its status, and the caller takes ownership of it
            // and its content.
            return response;
        }
    }
}
