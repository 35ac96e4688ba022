/*
 * Wraps a data object whose single field is a login_url string.
 */
namespace ElvaTo.Models.Accounts
{
    public class ApiTokenAuthentication
    {
        public RedirectData data { get; set; }
    }

    public class RedirectData
    {
        public string login_url { get; set; }
    }
}
