using System.Collections.Concurrent;

namespace ProofServer;

/// <summary>
/// Sign-in and account apis of the stand-in. It sends no SMS or e-mail: the codes it issues are
/// kept here and printed to stdout.
/// </summary>
public static class AccountApis
{
    /// <summary>Tier names by UserTypeEnum's number, as user.getEquity answers them.</summary>
    private static readonly string[] TierNames = { "", "体验版", "试用版", "无限制用户", "演示版账户", "图书校对试用", "图书校对正式", "教育行业试用", "教育行业正式" };

    public static void Register(Dictionary<string, Func<ApiCall, IResult>> handlers, Store store)
    {
        // The last code issued to a mobile or e-mail address, and the WeChat codes waiting for a phone.
        var codes = new ConcurrentDictionary<string, string>();
        var unbound = new ConcurrentDictionary<string, bool>();

        IResult IssueCode(string kind, string to)
        {
            if (string.IsNullOrEmpty(to))
            {
                return Reply.Fail(1002, "手机号或邮箱不能为空");
            }
            var code = Random.Shared.Next(100000, 1000000).ToString();
            codes[to] = code;
            Console.WriteLine($"{kind} code for {to}: {code}");
            return Reply.Ok();
        }

        // Uses up the code when it is the one issued to that address.
        bool TakeCode(string to, string code)
            => to != null && code != null && codes.TryRemove(new KeyValuePair<string, string>(to, code));

        handlers["login.login"] = call =>
        {
            var user = store.Users.FirstOrDefault(u => u.UserName == call["user_name"] && u.Password == call["pass_word"]);
            return user == null ? Reply.Fail(1001, "账号或密码错误") : SignIn(store, user);
        };

        handlers["login.getSMSCode"] = call => IssueCode("SMS", call["mobile"]);

        handlers["login.internalSendEmail"] = call => IssueCode("E-mail", call["email"]);

        handlers["login.loginBySmsCode"] = call =>
        {
            if (!TakeCode(call["mobile"], call["smsCode"]))
            {
                return Reply.Fail(1003, "验证码错误");
            }
            var user = store.Users.FirstOrDefault(u => u.Mobile == call["mobile"]);
            return user == null ? Reply.Fail(1004, "该手机号未注册") : SignIn(store, user);
        };

        handlers["login.loginByWX"] = call =>
        {
            var wxCode = call["code"];
            if (string.IsNullOrEmpty(wxCode))
            {
                return Reply.Fail(1005, "微信授权码不能为空");
            }
            var user = store.Users.FirstOrDefault(u => u.WechatCode == wxCode);
            if (user != null)
            {
                return SignIn(store, user);
            }
            // The token to bind with is the WeChat code itself.
            unbound[wxCode] = true;
            return Results.Json(new { code = 1006, msg = "该微信未绑定手机号，请先绑定手机号", data = new { token = wxCode } });
        };

        handlers["login.bindPhone"] = call =>
        {
            var wxCode = call["token"];
            if (wxCode == null || !unbound.ContainsKey(wxCode))
            {
                return Reply.Fail(1007, "微信授权已失效，请重新扫码");
            }
            if (!TakeCode(call["mobile"], call["smsCode"]))
            {
                return Reply.Fail(1003, "验证码错误");
            }
            var user = store.Users.FirstOrDefault(u => u.Mobile == call["mobile"]);
            if (user == null)
            {
                return Reply.Fail(1004, "该手机号未注册");
            }
            user.WechatCode = wxCode;
            unbound.TryRemove(wxCode, out _);
            return SignIn(store, user);
        };

        handlers["login.tokenAuthentication"] = call => call.User == null
            ? Reply.Unknown()
            : new LoginUrlReply($"/web/login?token={call.Token}&href_type={call["href_type"]}");

        handlers["user.getEquity"] = call => call.User == null ? Reply.Unknown() : Reply.Ok(new
        {
            user_info = new
            {
                version = call.User.Tier,
                version_name = call.User.Tier > 0 && call.User.Tier < TierNames.Length ? TierNames[call.User.Tier] : ""
            },
            num_info = new
            {
                text_all_num = call.User.TextQuota,
                text_rest_num = call.User.TextQuota,
                text_once_num = call.User.TextOnce,
                book_all_num = call.User.BookQuota,
                book_rest_num = call.User.BookQuota
            }
        });

        handlers["log.out"] = call =>
        {
            if (call.User == null)
            {
                return Reply.Unknown();
            }
            store.EndToken(call.Token);
            return Reply.Ok();
        };
    }

    /// <summary>
    /// Issues a token and answers the user as the sign-in apis do.
    /// </summary>
    public static IResult SignIn(Store store, User user)
    {
        var token = store.IssueToken(user);
        return Reply.Ok(new
        {
            token,
            ralnolin_user_token = token,
            ralnolin_user_id = user.Id,
            user_screen_name = user.UserName,
            max_text_num = user.TextQuota,
            word_num_once = user.TextOnce,
            mobile = user.Mobile,
            userId = user.Id,
            version = user.Tier,
            Industry = user.Industry
        });
    }

    /// <summary>
    /// Answers data.login_url: the given path on the address the request came to.
    /// </summary>
    private sealed class LoginUrlReply(string path) : IResult
    {
        public Task ExecuteAsync(HttpContext context)
            => Reply.Ok(new { login_url = $"{context.Request.Scheme}://{context.Request.Host}{path}" }).ExecuteAsync(context);
    }
}
