namespace ProofServer;

/// <summary>
/// Sign-in and account apis of the stand-in.
/// </summary>
public static class AccountApis
{
    public static void Register(Dictionary<string, Func<ApiCall, IResult>> handlers, Store store)
    {
        handlers["login.login"] = call =>
        {
            var user = store.Users.FirstOrDefault(u => u.UserName == call["user_name"] && u.Password == call["pass_word"]);
            return user == null ? Reply.Fail(1001, "账号或密码错误") : SignIn(store, user);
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
}
