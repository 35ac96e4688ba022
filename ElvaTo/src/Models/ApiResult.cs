/*
 * Common reply fields shared by the result models. GetMessage prefers message and falls back to
 * msg, so a value given to SetMessage hides the server's msg; e.g. message "" and msg "busy" gives
 * "busy".
 */
namespace ElvaTo.Models
{
    using ElvaTo.Definitions;

    /// <summary>
    /// 接口返回的公共字段；服务端以msg返回信息，客户端写入message。
    /// </summary>
    public class ApiResult
    {
        public QuadalorStatusCodes code { get; set; }
        public string message { get; set; }
        public string msg { get; set; }
        public string quadalorTransactionId { get; set; }

        public string GetTransactionId()
        {
            return quadalorTransactionId;
        }

        /// <summary>
        /// message为空时取msg
        /// </summary>
        public string GetMessage()
        {
            return string.IsNullOrEmpty(message) ? msg : message;
        }

        public void SetMessage(string value)
        {
            message = value;
        }
    }
}
