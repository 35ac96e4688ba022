/*
 * Loads user accounts from users.json under a data folder, maps random tokens to users in memory,
 * and keeps copies of the fields posted to each api name.
 */
using System.Collections.Concurrent;
using System.Text.Json;

namespace ProofServer;

/// <summary>
/// An account of data/users.json.
/// </summary>
public class User
{
    public string Id { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public string Mobile { get; set; }
    public string WechatCode { get; set; }
    /// <summary>UserTypeEnum's number.</summary>
    public int Tier { get; set; }
    public int Industry { get; set; }
    public int TextQuota { get; set; }
    public int TextOnce { get; set; }
    public int BookQuota { get; set; }
}

/// <summary>
/// The tables of data/ and what the service keeps while it runs.
/// </summary>
public class Store
{
    private readonly string dataPath;
    private readonly ConcurrentDictionary<string, User> tokens = new();

    public List<User> Users { get; }

    /// <summary>What the apis keep, by api name.</summary>
    public ConcurrentDictionary<string, ConcurrentBag<Dictionary<string, string>>> Kept { get; } = new();

    public Store(string dataPath)
    {
        this.dataPath = dataPath;
        Users = Read<List<User>>("users.json");
    }

    public T Read<T>(string fileName)
        => JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(dataPath, fileName)));

    public string IssueToken(User user)
    {
        var token = Guid.NewGuid().ToString("N");
        tokens[token] = user;
        return token;
    }

    public User FindByToken(string token)
        => token != null && tokens.TryGetValue(token, out var user) ? user : null;

    public void EndToken(string token) => tokens.TryRemove(token ?? "", out _);

    public void Keep(string api, Dictionary<string, string> fields)
        => Kept.GetOrAdd(api, _ => new()).Add(new Dictionary<string, string>(fields));
}
