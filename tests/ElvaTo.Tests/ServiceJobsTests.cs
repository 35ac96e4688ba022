/*
 * Checks the account and housekeeping calls on Service: mistake-type lists, the important-note
 * switch, ignore reports, correction history, mistake-list export, report text, log uploads,
 * custom word lists, organization search and upgrade forms. Where a return value says little, the
 * test reads back what the server recorded for that api through the kept.get route and compares
 * the form fields that were sent. Tests sign in first whenever the call needs a user. The editor
 * account appears as user 1001, both in recorded requests and in saved history.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using ElvaTo.Core;
using ElvaTo.Definitions;
using ElvaTo.Models;
using ElvaTo.Models.Corrections;
using ElvaTo.Models.Corrections.CorrectionMistakes.ExportExcelEntities;
using ElvaTo.Models.Log;
using ElvaTo.Models.Services.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ElvaTo.Tests
{
    [Collection("Service")]
    public class ServiceJobsTests
    {
        private readonly ProofServerFixture fixture;

        public ServiceJobsTests(ProofServerFixture fixture)
        {
            this.fixture = fixture;
            fixture.Reset();
        }

        /// <summary>What the stand-in kept of one api (its kept.get route).</summary>
        private List<Dictionary<string, string>> Kept(string api)
        {
            // Each call opens its own HttpClient and blocks on .Result. The data field holds one
            // string dictionary per recorded request, keyed by form field name.
            using (var client = new HttpClient())
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["api"] = api });
                var body = client.PostAsync(fixture.BaseUrl + "/kept.get", form).Result.Content.ReadAsStringAsync().Result;
                return JObject.Parse(body)["data"].ToObject<List<Dictionary<string, string>>>();
            }
        }

        [Fact]
        public async Task MistakeTypesOfTheTierWithDefaults()
        {
            // Without sign-in the call still returns a JSON body, but it carries code 401.
            Assert.Equal(401, (int)JObject.Parse(await Service.getMistakeTypesFromServer())["code"]);

            await Service.Login("trial@example.com", "secret3");
            var trial = JObject.Parse(await Service.getMistakeTypesFromServer())["data"]["types"];
            // The trial tier lists only types 111 and 9427, in that order.
            Assert.Equal(new[] { 111, 9427 }, trial.Select(t => (int)t["id"]));

            await Service.Login("press@example.com", "secret2");
            // Defaults are stored as JSON array text and come back unchanged in data.defaults,
            // alongside the nine types of the press tier.
            await Service.SetCorrectionTypesDefault("[111,39301]");
            var press = JObject.Parse(await Service.getMistakeTypesFromServer())["data"];
            Assert.Equal(9, press["types"].Count());
            Assert.Equal("[111,39301]", (string)press["defaults"]);
        }

        [Fact]
        public async Task ImportantNoteSwitch()
        {
            await Service.Login("editor@example.com", "secret1");
            Assert.True(await Service.SetImportantNoteSwitch(QuadalorStandardSwitcher.Enabled));
            Assert.True(await Service.SetImportantNoteSwitch(QuadalorStandardSwitcher.Closed));
            // Disabled returns false, while Enabled and Closed both succeed.
            Assert.False(await Service.SetImportantNoteSwitch(QuadalorStandardSwitcher.Disabled));
            // Only the editor's requests (user 1001) are counted. They hold openStatus 1 and 2 and
            // no third entry for Disabled, and sorting makes the check independent of arrival
            // order.
            var sent = Kept("importantNote.switch").Where(k => k["kept_user"] == "1001").Select(k => k["openStatus"]);
            Assert.Equal(new[] { "1", "2" }, sent.OrderBy(s => s));
        }

        [Fact]
        public async Task IgnoreReportForEachCorrectType()
        {
            // Runs without sign-in over every MistakeCorrectTypes value. Each value's name is used
            // as OriginJson, so every recorded request can be matched by its data field.
            foreach (MistakeCorrectTypes type in Enum.GetValues(typeof(MistakeCorrectTypes)))
            {
                await Service.IgnoreReport(new CorrectionMistake { OriginJson = type.ToString(), CorrectType = type });
            }
            var sent = Kept("correction.mistake.ignore.Report").ToDictionary(k => k["data"], k => k["userHandleStatus"] + "/" + k["sourceType"]);
            // Each type maps to its own userHandleStatus (Ignore 1, Replace 2, Delete 3, Unknown
            // 4), and sourceType is 17 throughout. This exact dictionary matches only while the
            // enum has just these four members.
            Assert.Equal(new Dictionary<string, string> { ["Unknown"] = "4/17", ["Delete"] = "3/17", ["Replace"] = "2/17", ["Ignore"] = "1/17" }, sent);
        }

        [Fact]
        public async Task HistorySaveThenGet()
        {
            await Service.Login("editor@example.com", "secret1");
            var entity = new CorrectHistoryEntity { fileName = "稿件.docx", fileMd5 = "9e107d9d372bb6826bd81d3542a419d6", sourceJson = "{\"checklist\":[]}" };
            // GetHistory receives the same entity that was saved. It returns the sourceJson
            // unchanged, stamped with the editor's user id 1001.
            Assert.Equal(QuadalorStatusCodes.OK, JsonConvert.DeserializeObject<CorrectHistoryResponseEntity>(await Service.SaveHistory(entity)).code);
            var got = JsonConvert.DeserializeObject<CorrectHistoryResponseEntity>(await Service.GetHistory(entity)).data;
            Assert.Equal(entity.sourceJson, got.sourceJson);
            Assert.Equal(1001, got.userId);
        }

        [Fact]
        public async Task ExportAndGenerateMistakeList()
        {
            await Service.Login("editor@example.com", "secret1");
            var items = new[] { Item("青合", "3"), Item("远三", "12") };
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // The returned object is the exported CSV as a Stream. Its columns follow the header:
            // page, word, context, type and suggestion, then level and status, both 0 here.
            using (var stream = (Stream)await Service.ExportMistakeListExcel(items, path))
            {
                Assert.Contains("12,远三,…远三…,错词,远山,0,0", new StreamReader(stream).ReadToEnd());
            }
            // A shorter export over the longer one leaves no old tail.
            using (var stream = (Stream)await Service.ExportMistakeListExcel(items.Take(1).ToArray(), path))
            {
                // The second export must rewrite the file whole, leaving just the header and one
                // row, each ending in CRLF.
                Assert.Equal("页码,错误词,上下文,错误类型,建议,等级,处理状态\r\n3,青合,…青合…,错词,远山,0,0\r\n", new StreamReader(stream).ReadToEnd());
            }
            // The file on disk is checked as well, after the stream has been disposed.
            Assert.DoesNotContain("远三", File.ReadAllText(path));
            File.Delete(path);

            // GenerateMistakeListExcel returns rows as JSON. rows[2][1] is the second item's word,
            // so one row precedes the items, just as the header does in the CSV.
            var rows = JObject.Parse(await Service.GenerateMistakeListExcel(items, "差错表.xlsx"))["data"]["rows"];
            Assert.Equal("远三", (string)rows[2][1]);
        }

        /// <summary>
        /// Every item shares type 错词 and the suggestion 远山, and its context wraps the word in
        /// ellipses, which the expected CSV lines repeat.
        /// </summary>
        private static ExportMistakeItem Item(string word, string page)
            => new ExportMistakeItem { word = word, context = "…" + word + "…", page = page, type = new CommProDto { name = "错词" }, suggest = new[] { "远山" } };

        [Fact]
        public async Task GenerateReportFromCountsAndList()
        {
            await Service.Login("editor@example.com", "secret1");
            var report = new CorrectReportEntity
            {
                reportName = "校对报告", fileName = "稿件.docx", checkTime = "2024-05-01 10:00", charNum = "1200", imageNum = "2",
                textErrorNum = "3", symbolErrorNum = "1", formatErrorNum = "0", contentRiskNum = "0", knowledgeErrorNum = "1", tipProposalNum = "2",
                list = new List<ReportDetails>
                {
                    new ReportDetails
                    {
                        errorTypeMsg = "错词", pageNum = "5",
                        listWrong = new List<DisplayWords> { new DisplayWords { text = "青合", highlight = true } },
                        listJust = new List<DisplayWords> { new DisplayWords { text = "青禾" } }
                    }
                }
            };
            // The report's text comes back in data.report.
            var text = (string)JObject.Parse(await Service.GenerateReport(report))["data"]["report"];
            Assert.Contains("字数：1200", text);
            // 合计 is the sum of the six error counts, 3+1+0+0+1+2 = 7, so charNum and imageNum are
            // left out.
            Assert.Contains("合计：7", text);
            // Detail lines are numbered from 1 and show the page, the type, the wrong text in 【】
            // and the correction after the arrow.
            Assert.Contains("1. 第5页 [错词] 【青合】 → 青禾", text);
        }

        [Fact]
        public async Task LogsCarryTheLogEntity()
        {
            // The log entity must carry a machine code and a local IP, and the uploads below reuse
            // it.
            var entity = Service.GetLogEntity();
            Assert.False(string.IsNullOrEmpty(entity.machineCode));
            Assert.False(string.IsNullOrEmpty(entity.localIP));

            // UploadErrLogAsync returns the trans_id it sent, which is used to find the recorded
            // log.send request. Error logs go out as log_type 2, with the message in msg and the
            // exception text in content.
            var transId = await Service.UploadErrLogAsync("导出失败", new InvalidOperationException("磁盘已满"));
            var sent = Kept("log.send").Single(k => k["trans_id"] == transId);
            var log = JsonConvert.DeserializeObject<SetupLogEntity>(sent["json_str"]);
            Assert.Equal("2", sent["log_type"]);
            Assert.Equal(entity.machineCode, log.machineCode);
            Assert.Equal("导出失败", log.logContent[0].msg);
            Assert.Contains("磁盘已满", log.logContent[0].content);

            entity.logContent.Add(new LogContent { type = "install", content = "加载项", success = true });
            // UploadSetupLog runs synchronously and returns a bool. The recorded json_str must
            // equal JsonConvert's default serialization of the entity, including the entry just
            // added, and setup logs use log_type 1.
            Assert.True(Service.UploadSetupLog(entity));
            Assert.Equal("1", Kept("log.install").Single(k => k["json_str"] == JsonConvert.SerializeObject(entity))["log_type"]);
        }

        [Fact]
        public async Task WordListOfTheSignedInUser()
        {
            // Without sign-in, GetWordList returns null.
            Assert.Null(await Service.GetWordList((CustomizeWordTypes)1, "青"));
            await Service.Login("editor@example.com", "secret1");
            var words = (await Service.GetWordList((CustomizeWordTypes)1, "青")).data.list;
            // Both words come back as type 1 and contain the query 青.
            Assert.Equal(new[] { "1:青禾", "1:青禾大学" }, words.Select(w => $"{w.word_type}:{w.word_text}"));
        }

        [Fact]
        public async Task SearchOrganizationAndApplyUpgradeForm()
        {
            // Organization search works without sign-in.
            Assert.Equal(new[] { "青禾出版社", "青禾大学出版社" }, await Service.SearchOrganization("青禾"));
            Assert.True(Service.ApplyUpgradeForm("李编辑", "13800000009", "青禾出版社", demand: "图书校对"));
            Assert.Equal("图书校对", Kept("premium.submit").Single()["demand"]);
            // An empty organization makes ApplyUpgradeForm return false.
            Assert.False(Service.ApplyUpgradeForm("李编辑", "13800000009", ""));

            // Pointing the endpoint at port 1 on the loopback address makes the request fail, and
            // SearchOrganization reports this as null.
            ProofServerFixture.Setting.Systemd.Network.ApiEndPoint.Values = "http://127.0.0.1:1";
            Assert.Null(await Service.SearchOrganization("青禾"));
        }
    }
}
