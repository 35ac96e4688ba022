using System.Text;
using System.Text.Json;

namespace ProofServer;

/// <summary>
/// Type, report, history, export, log, custom-word and organisation apis of the stand-in, and
/// kept.get, which answers what an api has kept (for tests; it changes nothing).
/// </summary>
public static class ServiceApis
{
    private static int seq;

    public static void Register(Dictionary<string, Func<ApiCall, IResult>> handlers, Store store)
    {
        handlers["kept.get"] = call => Reply.Ok(store.Kept.TryGetValue(call["api"] ?? "", out var kept)
            ? kept.ToArray() : Array.Empty<Dictionary<string, string>>());

        handlers["mistake.getMistakeType"] = call =>
        {
            Keep(store, "mistake.getMistakeType", call);
            if (call.User == null) return Reply.Unknown();
            var types = store.Read<List<MistakeType>>("mistake_types.json").Where(t => t.Tiers.Contains(call.User.Tier));
            return Reply.Ok(new
            {
                types = types.Select(t => new { belongId = t.Id, id = t.Id, name = t.Name, desc = t.Desc }),
                defaults = Kept(store, "correction.ability.setDefault", call.User).LastOrDefault()?["set_json"]
            });
        };

        handlers["correction.ability.setDefault"] = call =>
        {
            if (call.User == null) return Reply.Unknown();
            return Reply.Ok(new { set_json = Keep(store, "correction.ability.setDefault", call)["set_json"] });
        };

        handlers["importantNote.switch"] = call =>
        {
            if (call.User == null) return Reply.Unknown();
            var openStatus = Keep(store, "importantNote.switch", call)["openStatus"];
            return openStatus == "1" || openStatus == "2"
                ? Results.Json(new { code = Reply.OK, message = "success", data = new { openStatus } })
                : Reply.Fail(400, "openStatus只能为1或2");
        };

        // Sent without a token: the report carries the mistake itself.
        handlers["correction.mistake.ignore.Report"] = call =>
        {
            var kept = Keep(store, "correction.mistake.ignore.Report", call);
            return Reply.Ok(new { sourceType = kept["sourceType"], userHandleStatus = kept["userHandleStatus"] });
        };

        handlers["history.save"] = call =>
        {
            if (call.User == null) return Reply.Unknown();
            return Reply.Ok(History(Keep(store, "history.save", call), call.User));
        };

        handlers["history.getOne"] = call =>
        {
            if (call.User == null) return Reply.Unknown();
            Keep(store, "history.getOne", call);
            var record = Kept(store, "history.save", call.User).LastOrDefault(x =>
                x["source"] == call["source"] && x["fileName"] == call["fileName"] && x["fileMd5"] == call["fileMd5"]);
            return record == null ? Reply.Fail(404, "没有这条历史记录") : Reply.Ok(History(record, call.User));
        };

        handlers["mistakes.export"] = call =>
        {
            if (call.User == null) return Reply.Unknown();
            Keep(store, "mistakes.export", call);
            var rows = new List<string[]> { new[] { "页码", "错误词", "上下文", "错误类型", "建议", "等级", "处理状态" } };
            foreach (var item in JsonDocument.Parse(call["data_info"] ?? "[]").RootElement.EnumerateArray())
            {
                item.TryGetProperty("type", out var type);
                item.TryGetProperty("suggest", out var suggest);
                rows.Add(new[]
                {
                    Text(item, "page"), Text(item, "word"), Text(item, "context"), Text(type, "name"),
                    suggest.ValueKind == JsonValueKind.Array ? string.Join("；", suggest.EnumerateArray().Select(s => s.ToString())) : "",
                    Text(item, "um_error_level"), Text(item, "handle_status")
                });
            }
            if (call["return_type"] == "1") return Reply.Ok(new { file_name = call["file_name"], rows });
            var csv = string.Join("\r\n", rows.Select(r => string.Join(",", r.Select(Cell)))) + "\r\n";
            return Reply.Ok(new { file_name = call["file_name"], file = Convert.ToBase64String(Encoding.UTF8.GetBytes(csv)) });
        };

        handlers["mistake.report"] = call =>
        {
            if (call.User == null) return Reply.Unknown();
            Keep(store, "mistake.report", call);
            var counts = new[]
            {
                ("textErrorNum", "文字错误"), ("symbolErrorNum", "标点错误"), ("formatErrorNum", "格式错误"),
                ("contentRiskNum", "内容风险"), ("knowledgeErrorNum", "知识性错误"), ("tipProposalNum", "提示建议")
            };
            var report = new StringBuilder()
                .AppendLine(call["reportName"])
                .AppendLine($"文件：{call["fileName"]}　校对时间：{call["checkTime"]}　字数：{call["charNum"]}　图片：{call["imageNum"]}")
                .AppendLine(string.Join("　", counts.Select(c => $"{c.Item2}：{call[c.Item1]}")))
                .AppendLine($"合计：{counts.Sum(c => int.TryParse(call[c.Item1], out var n) ? n : 0)}");
            var number = 0;
            foreach (var item in JsonDocument.Parse(call["list"] ?? "[]").RootElement.EnumerateArray())
            {
                report.AppendLine($"{++number}. 第{Text(item, "pageNum")}页 [{Text(item, "errorTypeMsg")}] "
                    + $"{Words(item, "listWrong")} → {Words(item, "listJust")}（{Words(item, "listRemarks")}）");
            }
            return Reply.Ok(new { report = report.ToString() });
        };

        // Logs are taken with or without a signed-in user.
        foreach (var api in new[] { "log.send", "log.install" })
        {
            handlers[api] = call => Reply.Ok(new { trans_id = Keep(store, api, call)["trans_id"] });
        }

        handlers["customWord.get"] = call =>
        {
            if (call.User == null) return Reply.Unknown();
            Keep(store, "customWord.get", call);
            var words = store.Read<Dictionary<string, Dictionary<string, Dictionary<string, string>>>>("custom_words.json");
            var list = words.TryGetValue(call.User.Id, out var types) && types.TryGetValue(call["word_type"] ?? "", out var found)
                ? found.Where(w => w.Key.Contains(call["search_word"] ?? "")).ToList() : new List<KeyValuePair<string, string>>();
            return Reply.Ok(new
            {
                total = list.Count,
                list = list.Select(w => new { word_type = call["word_type"], word_text = w.Key, word_reason = w.Value })
            });
        };

        handlers["premium.searchOrg"] = call =>
        {
            Keep(store, "premium.searchOrg", call);
            return Reply.Ok(store.Read<List<string>>("organisations.json").Where(o => o.Contains(call["keyword"] ?? "")));
        };

        handlers["premium.submit"] = call =>
        {
            if (new[] { "txtName", "txtMobile", "txtCompany" }.Any(f => string.IsNullOrEmpty(call[f])))
            {
                return Reply.Fail(400, "姓名、手机和单位必填");
            }
            return Reply.Ok(new { id = Keep(store, "premium.submit", call)["kept_seq"] });
        };
    }

    /// <summary>
    /// Keeps the call's fields with the user who sent them, the order and the time they came in.
    /// </summary>
    private static Dictionary<string, string> Keep(Store store, string api, ApiCall call)
    {
        var fields = new Dictionary<string, string>(call.Fields)
        {
            ["kept_user"] = call.User?.Id,
            ["kept_seq"] = Interlocked.Increment(ref seq).ToString(),
            ["kept_time"] = DateTime.Now.ToString("s")
        };
        store.Keep(api, fields);
        return fields;
    }

    /// <summary>
    /// What an api kept from one user, oldest first.
    /// </summary>
    private static IEnumerable<Dictionary<string, string>> Kept(Store store, string api, User user)
        => store.Kept.TryGetValue(api, out var kept)
            ? kept.Where(x => x["kept_user"] == user.Id).OrderBy(x => int.Parse(x["kept_seq"]))
            : Enumerable.Empty<Dictionary<string, string>>();

    private static object History(Dictionary<string, string> record, User user) => new
    {
        id = int.Parse(record["kept_seq"]),
        userId = int.Parse(user.Id),
        source = int.Parse(record["source"]),
        fileName = record["fileName"],
        fileMd5 = record["fileMd5"],
        sourceJson = record["sourceJson"],
        createTime = record["kept_time"],
        updateTime = record["kept_time"]
    };

    private static string Text(JsonElement element, string name)
        => element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out var value)
            && value.ValueKind != JsonValueKind.Null ? value.ToString() : "";

    /// <summary>
    /// The segments of a report list joined, the highlighted ones in 【】.
    /// </summary>
    private static string Words(JsonElement item, string name)
        => item.TryGetProperty(name, out var words) && words.ValueKind == JsonValueKind.Array
            ? string.Concat(words.EnumerateArray().Select(w =>
                w.TryGetProperty("highlight", out var h) && h.ValueKind == JsonValueKind.True ? $"【{Text(w, "text")}】" : Text(w, "text")))
            : "";

    private static string Cell(string value)
        => value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : $"\"{value.Replace("\"", "\"\"")}\"";

    private class MistakeType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public List<int> Tiers { get; set; }
    }
}
