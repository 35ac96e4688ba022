using System.Text.Json;

namespace ProofServer;

/// <summary>
/// One request: its form fields (multipart or urlencoded) or JSON body, and the user its token names.
/// </summary>
public class ApiCall
{
    public Dictionary<string, string> Fields { get; } = new();
    public User User { get; private set; }
    public string Token { get; private set; }

    public string this[string name] => Fields.TryGetValue(name, out var value) ? value : null;

    public static async Task<ApiCall> ReadAsync(HttpRequest request, Store store)
    {
        var call = new ApiCall();
        if (request.HasFormContentType)
        {
            foreach (var field in await request.ReadFormAsync())
            {
                call.Fields[field.Key] = field.Value.ToString();
            }
        }
        else
        {
            using var document = await JsonDocument.ParseAsync(request.Body);
            foreach (var property in document.RootElement.EnumerateObject())
            {
                call.Fields[property.Name] = property.Value.ValueKind == JsonValueKind.String
                    ? property.Value.GetString()
                    : property.Value.GetRawText();
            }
        }
        // The multipart calls send ralnolin_user_token; the raw JSON calls send the token header.
        call.Token = call["ralnolin_user_token"] ?? request.Headers["token"].FirstOrDefault();
        call.User = store.FindByToken(call.Token);
        return call;
    }
}

/// <summary>
/// Replies in the service's shape: code, msg and data.
/// </summary>
public static class Reply
{
    public const int OK = 200;

    public static IResult Ok(object data = null, string msg = "success")
        => Results.Json(new { code = OK, msg, data });

    public static IResult Fail(int code, string msg)
        => Results.Json(new { code, msg });

    /// <summary>
    /// The token named no signed-in user.
    /// </summary>
    public static IResult Unknown() => Fail(401, "登录已失效，请重新登录");
}
