// The proofreading apis of the stand-in: mistake.correct, mistake.correctFormat,
// mistake.correctPhonetic, mistake.correctFormulaPicture and polish.start/getProgress/stop. They
// answer from the text they are sent, looked up in the small tables of data/ (typos.json with the
// mistake types, sensitive.json, pinyin.json, polish.json); this is not the real service's checking.
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace ProofServer;

/// <summary>
/// A mistake type of data/typos.json; the tiers (UserTypeEnum numbers) in HiddenFor may not see it.
/// </summary>
public class MistakeType
{
    public int BelongId { get; set; }
    public string Name { get; set; }
    public string Desc { get; set; }
    public List<int> HiddenFor { get; set; } = new();

    /// <summary>The type as the service writes it (CommProDto).</summary>
    public object Dto() => new { belongId = BelongId, id = BelongId, name = Name, desc = Desc };
}

/// <summary>
/// A word of the tables with what is answered for it. Tags and Speech are used by sensitive.json,
/// Scores by polish.json.
/// </summary>
public class TableWord
{
    public string Word { get; set; }
    public List<string> Suggest { get; set; } = new();
    public List<double> Scores { get; set; }
    public int Level { get; set; }
    public string Type { get; set; }
    public string Explanation { get; set; }
    public List<string> Tags { get; set; }
    public string Speech { get; set; }
}

/// <summary>
/// data/typos.json: the mistake types and the typo words.
/// </summary>
public class TypoTable
{
    public List<MistakeType> Types { get; set; }
    public List<TableWord> Words { get; set; }
}

public static class ProofreadingApis
{
    /// <summary>Texts up to this length are polished at once (async false); longer ones become a task.</summary>
    public const int PolishAtOnceLength = 30;

    /// <summary>How far a polish task gets with each poll, in percent.</summary>
    public const int PolishStep = 40;

    /// <summary>Characters of context on each side of a mistake.</summary>
    private const int ContextLength = 10;

    private class PolishTask
    {
        public User User;
        public string Text;
        public int Percent;
    }

    private static readonly ConcurrentDictionary<string, PolishTask> polishTasks = new();

    public static void Register(Dictionary<string, Func<ApiCall, IResult>> handlers, Store store)
    {
        var typos = store.Read<TypoTable>("typos.json");
        var types = typos.Types.ToDictionary(t => t.Name);
        var sensitive = store.Read<List<TableWord>>("sensitive.json");
        var pinyin = store.Read<Dictionary<string, List<string>>>("pinyin.json");
        var polish = store.Read<List<TableWord>>("polish.json");

        // The typo table's words go to checklist, or are counted into filter_checklist when the
        // user's tier may not see their type; the sensitive words go to important_note. The text's
        // length comes off the user's quota.
        handlers["mistake.correct"] = call =>
        {
            var user = call.User;
            if (user == null)
            {
                return Reply.Unknown();
            }
            if (string.IsNullOrEmpty(call["task_id"]))
            {
                return Reply.Fail(400, "task_id不能为空");
            }
            var text = call["text"] ?? "";
            var checklist = new List<object>();
            var hidden = new List<(MistakeType Type, TableWord Word)>();
            foreach (var (word, position) in Find(text, typos.Words))
            {
                var type = types[word.Type];
                if (type.HiddenFor.Contains(user.Tier))
                {
                    hidden.Add((type, word));
                }
                else
                {
                    checklist.Add(Item(text, position, word, type));
                }
            }
            var important_note = Find(text, sensitive).Select(x =>
            {
                var item = Item(text, x.Position, x.Word, types[x.Word.Type]);
                item["tags"] = x.Word.Tags;
                item["speechData"] = x.Word.Speech == null ? null : new { content = x.Word.Speech };
                return item;
            }).ToList();
            var filter_checklist = hidden.GroupBy(x => x.Type).Select(g => new
            {
                nums = g.Count(),
                name = g.Key.Name,
                type = g.Key.Dto(),
                um_error_level = g.First().Word.Level
            }).ToList();
            user.TextQuota -= text.Length;
            return Reply.Ok(new { checklist, important_note, filter_checklist, check_info = new { wordleft_nums = user.TextQuota } });
        };

        // Numbering of figures, tables, formulas, references ([n]), chapters (the stand-in reads a
        // chapter marker's first two values as level and number) and footnotes and endnotes (number
        // and text): a number out of sequence, or a note without text, is a mistake.
        var numberings = new (string Name, string Pattern)[]
        {
            ("图", @"图(?<number>\d+)"),
            ("表", @"表(?<number>\d+)"),
            ("公式", @"公式(?<number>\d+)"),
            ("参考文献", @"\[(?<number>\d+)\]"),
            ("章节", @"\{+Chapter\|(?<level>\d+),(?<number>\d+),[^}]*\}+"),
            ("脚注", @"\{+Footnote\|(?<number>\d+)&&(?<note>[^}]*)\}+"),
            ("尾注", @"\{+Endnote\|(?<number>\d+)&&(?<note>[^}]*)\}+")
        };
        handlers["mistake.correctFormat"] = call =>
        {
            if (call.User == null)
            {
                return Reply.Unknown();
            }
            var text = call["text"] ?? "";
            var checklist = new List<object>();
            foreach (var (name, pattern) in numberings)
            {
                var next = new Dictionary<int, int>();
                foreach (Match m in Regex.Matches(text, pattern))
                {
                    var level = m.Groups["level"].Success ? int.Parse(m.Groups["level"].Value) : 1;
                    var number = int.Parse(m.Groups["number"].Value);
                    var expected = next.GetValueOrDefault(level, 1);
                    foreach (var deeper in next.Keys.Where(k => k > level).ToList())
                    {
                        next.Remove(deeper);
                    }
                    next[level] = number + 1;
                    var desc = number != expected ? $"{name}编号不连续，此处应为{expected}"
                        : m.Groups["note"].Success && m.Groups["note"].Value.Trim() == "" ? $"{name}内容为空" : null;
                    if (desc != null)
                    {
                        checklist.Add(new
                        {
                            position = m.Index,
                            word = m.Value,
                            wordHtml = WebUtility.HtmlEncode(m.Value),
                            context = Context(text, m.Index, m.Length),
                            type = new { name, desc },
                            extends = m.Value.StartsWith("{") ? m.Value : null
                        });
                    }
                }
            }
            return Reply.Ok(new { checklist });
        };

        // Each character followed by pinyin (AppConstants.FormatterPhonetic) whose reading is not in
        // the pinyin table is a mistake; the table's readings are the suggestions.
        handlers["mistake.correctPhonetic"] = call =>
        {
            if (call.User == null)
            {
                return Reply.Unknown();
            }
            var text = call["text"] ?? "";
            var checklist = new List<object>();
            foreach (Match m in Regex.Matches(text, @"(\p{IsCJKUnifiedIdeographs})([a-zāáăǎàēéĕěèīíĭǐìōóŏǒòūúŭǔùǖǘǚǜü]+)"))
            {
                var character = m.Groups[1].Value;
                if (pinyin.TryGetValue(character, out var readings) && !readings.Contains(m.Groups[2].Value))
                {
                    var word = new TableWord
                    {
                        Word = m.Value,
                        Suggest = readings.Select(r => character + r).ToList(),
                        Level = 1,
                        Explanation = $"“{character}”读作{string.Join("、", readings)}"
                    };
                    checklist.Add(Item(text, m.Index, word, types["注音"]));
                }
            }
            return Reply.Ok(new { checklist });
        };

        // No formula is read out of an image here: the stand-in takes the image's bytes as the
        // formula's text. Balanced brackets give Normal; otherwise the closing brackets are
        // suggested and the status is Corrected. Service posts this call without the token, so it
        // is answered for anyone.
        handlers["mistake.correctFormulaPicture"] = call =>
        {
            using var items = JsonDocument.Parse(call["listFormulaCheckItemReqDTO"] ?? "[]");
            var data = items.RootElement.EnumerateArray().Select(item =>
            {
                var formula = Encoding.UTF8.GetString(Convert.FromBase64String(item.GetProperty("base64Image").GetString()));
                var open = formula.Count(c => c == '(') - formula.Count(c => c == ')');
                var suggest = formula + new string(')', Math.Max(open, 0));
                return new
                {
                    hash = item.GetProperty("hash").GetString(),
                    imageType = item.GetProperty("imageType").GetInt32(),
                    sourceImageType = 1,
                    resultData = new
                    {
                        word = formula,
                        base64Word = item.GetProperty("base64Image").GetString(),
                        suggest,
                        base64Suggest = Convert.ToBase64String(Encoding.UTF8.GetBytes(suggest)),
                        position = 0,
                        explanation = open > 0 ? "括号不成对" : "",
                        status = open > 0 ? 2 : 1
                    }
                };
            }).ToList();
            return Reply.Ok(data);
        };

        handlers["polish.start"] = call =>
        {
            var user = call.User;
            if (user == null)
            {
                return Reply.Unknown();
            }
            var text = call["text"] ?? "";
            if (text.Length <= PolishAtOnceLength)
            {
                return Reply.Ok(new { async = false, checklist = Polish(text, polish, types), check_info = new { wordleft_nums = user.TextQuota } });
            }
            var taskId = Guid.NewGuid().ToString("N");
            polishTasks[taskId] = new PolishTask { User = user, Text = text };
            return Reply.Ok(new { async = true, task_id = taskId });
        };

        // Each poll takes the task PolishStep percent further; at 100 it answers the checklist.
        handlers["polish.getProgress"] = call =>
        {
            if (call.User == null)
            {
                return Reply.Unknown();
            }
            if (!polishTasks.TryGetValue(call["task_id"] ?? "", out var task) || task.User != call.User)
            {
                return Reply.Fail(404, "润色任务不存在或已结束");
            }
            task.Percent = Math.Min(100, task.Percent + PolishStep);
            var progress = new
            {
                total_word = task.Text.Length.ToString(),
                current_word = (task.Text.Length * task.Percent / 100).ToString(),
                percent = $"{task.Percent}%"
            };
            if (task.Percent < 100)
            {
                return Reply.Ok(new { progress });
            }
            return Reply.Ok(new { progress, checklist = Polish(task.Text, polish, types), check_info = new { wordleft_nums = task.User.TextQuota } });
        };

        handlers["polish.stop"] = call =>
        {
            if (call.User == null)
            {
                return Reply.Unknown();
            }
            return polishTasks.TryRemove(call["task_id"] ?? "", out _) ? Reply.Ok() : Reply.Fail(404, "润色任务不存在或已结束");
        };

        // Test-only: answers, with 200, the text it is sent as the whole body (a text that is not
        // JSON gives an unparseable reply), and prints what it is sent, for the tests' error paths.
        handlers["test.echo"] = call =>
        {
            Console.WriteLine($"test.echo {JsonSerializer.Serialize(call.Fields)}");
            return Results.Text(call["text"] ?? "", "application/json");
        };
    }

    private static List<Dictionary<string, object>> Polish(string text, List<TableWord> polish, Dictionary<string, MistakeType> types)
        => Find(text, polish).Select(x =>
        {
            var item = Item(text, x.Position, x.Word, types[x.Word.Type]);
            item["suggestScore"] = x.Word.Scores;
            return item;
        }).ToList();

    /// <summary>
    /// Every place of every word of the table in the text, in the text's order.
    /// </summary>
    private static IEnumerable<(TableWord Word, int Position)> Find(string text, IEnumerable<TableWord> words)
        => words.SelectMany(w => Positions(text, w.Word).Select(p => (w, p))).OrderBy(x => x.p);

    private static IEnumerable<int> Positions(string text, string word)
    {
        for (var p = text.IndexOf(word, StringComparison.Ordinal); p >= 0; p = text.IndexOf(word, p + word.Length, StringComparison.Ordinal))
        {
            yield return p;
        }
    }

    private static Dictionary<string, object> Item(string text, int position, TableWord word, MistakeType type) => new()
    {
        ["position"] = position,
        ["word"] = word.Word,
        ["wordHtml"] = WebUtility.HtmlEncode(word.Word),
        ["context"] = Context(text, position, word.Word.Length),
        ["suggest"] = word.Suggest,
        ["um_error_level"] = word.Level,
        ["explanation"] = word.Explanation,
        ["type"] = type.Dto()
    };

    private static string Context(string text, int position, int length)
    {
        var start = Math.Max(0, position - ContextLength);
        return text.Substring(start, Math.Min(text.Length, position + length + ContextLength) - start);
    }
}
