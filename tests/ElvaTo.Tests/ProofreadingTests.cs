/*
 * Exercises the proofreading calls on Service: plain, format, phonetic, formula-image and polish
 * correction, the error replies, and the splitting of speech context. Each test signs in as one of
 * three accounts, whose tier decides what comes back. A successful reply is cast to
 * CorrectBriefResult and a failed one to ApiResult. Mistakes are checked by position, word,
 * suggestion and confidence, and the polish test drives one task through start, poll and stop.
 * xUnit builds a new instance for every test, so the constructor's fixture.Reset runs before each
 * one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ElvaTo.Core;
using ElvaTo.Definitions;
using ElvaTo.Models;
using ElvaTo.Models.Corrections;
using ElvaTo.Models.Corrections.CorrectionMistakes;
using ElvaTo.Models.Services.Entities.Correction;
using Xunit;

namespace ElvaTo.Tests
{
    /// <summary>
    /// Sharing the Service collection keeps these tests from running in parallel with the other
    /// classes that use the same fixture and the static Service members.
    /// </summary>
    [Collection("Service")]
    public class ProofreadingTests
    {
        private readonly ProofServerFixture fixture;

        public ProofreadingTests(ProofServerFixture fixture)
        {
            this.fixture = fixture;
            fixture.Reset();
        }

        /// <summary>
        /// Fills in the fixed task arguments for CorrectAsync. The "1/1" index has the page/total
        /// shape that DebugHelper.GetIndex produces, and path defaults to empty so the calls in
        /// ErrorPaths need not pass one.
        /// </summary>
        private static Task<object> Correct(string text, string path = "")
            => Service.CorrectAsync(text, "1", "", "task-1", "1/1", path);

        [Fact]
        public async Task CorrectAsync()
        {
            await Service.Login("trial@example.com", "secret3");
            // The residue is read before correcting so that the deduction can be checked further
            // down.
            var before = Service.LoginedUser.CharacterResidue;
            var text = "各位在坐的代表再接再励，长江以北的广州和首都上海，要加快发展新质生产力，绿水青山就是金山银山。";
            // GetTempFileName creates an empty file, and it is read back after the call, when it
            // must hold the settlement.
            var path = Path.GetTempFileName();
            var result = (CorrectBriefResult)await Correct(text, path);

            // PositionStart is zero-based: 各 is at 0 and 位 at 1, so 在坐 starts at 2.
            var typo = result.checklist.Single(m => m.Word == "在坐");
            Assert.Equal((2, "在座", MistakeCategoryTypes.High), (typo.PositionStart, typo.Suggestions.Single().Suggestion, typo.Confidence));
            Assert.Contains("不写作“在坐”", typo.Explanation);
            Assert.Equal("成语用字与固定写法不符", result.checklist.Single(m => m.Word == "再接再励").Explanation);
            // The trial tier's hidden 知识性错误 hits come as premium placeholders.
            var hidden = result.checklist.Where(m => !m.IsShow).ToList();
            // Placeholders have no place in the text, so their PositionStart values count down
            // from -1, and each one carries TotalCount 2, the number of hidden hits.
            Assert.Equal(new[] { -1, -2 }, hidden.Select(m => m.PositionStart));
            Assert.All(hidden, m => Assert.True(m.IsPremium && m.TotalCount == 2 && m.Word == "知识性错误"));

            // 新质生产力 comes back as an important note with speech data. Its ContentList splits that
            // speech around the word, and only the word is marked Removed. With only three parts,
            // no Additional piece follows it.
            var note = result.importantnote.Single(m => m.Word == "新质生产力");
            Assert.True(note.IsLianghui && note.IsSpeechData);
            Assert.Equal(MistakeCategoryTypes.Low, note.Confidence);
            Assert.Equal(new[] { "大力推进现代化产业体系建设，加快发展", "新质生产力", "。" }, note.ContentList.Select(c => c.Content));
            Assert.Equal(CorrectionMistakeModifiedCategories.Removed, note.ContentList[1].Category);
            Assert.False(result.importantnote.Single(m => m.Word == "绿水青山就是金山银山").IsLianghui);

            // text.Length counts UTF-16 units, one per Chinese character here. The 47-character
            // sentence therefore lowers both the settlement's wordleft_nums and the signed-in
            // user's CharacterResidue by 47.
            Assert.Equal(before - text.Length, result.CheckSettlement.wordleft_nums);
            Assert.Equal(before - text.Length, Service.LoginedUser.CharacterResidue);
            var appended = File.ReadAllText(path);
            // The file must hold wordleft_nums as JSON text and must end with exactly "=\r".
            Assert.True(appended.Contains("\"wordleft_nums\":" + (before - text.Length)) && appended.EndsWith("=\r"));
            // The file is deleted only when every assertion above has passed.
            File.Delete(path);
        }

        [Fact]
        public async Task FormatCorrectAsync()
        {
            await Service.Login("press@example.com", "secret2");
            var chapter = string.Format(AppConstants.FormatterChapter, 1, 3, "方法", 2);
            var text = "见图1与图3。表1。" + string.Format(AppConstants.FormatterChapter, 1, 1, "绪论", 1) + chapter
                + string.Format(AppConstants.FormatterFootnote, 1, "注一") + string.Format(AppConstants.FormatterFootnote, 2, " ");
            var mistakes = await Service.FormatCorrectAsync(text, "");

            // Only 图3 and the two formatted markers are reported; 图1 and 表1 produce nothing, which
            // the count of 3 confirms.
            Assert.Equal(3, mistakes.Count);
            var figure = mistakes.Single(m => m.Type.id == MistakeTypeAbilities.FormatImageSequence);
            // 图3 starts at index 4 (见 0, 图 1, 1 2, 与 3), and the mistake is named as a
            // sequence-number error.
            Assert.Equal((4, "图3", "序号"), (figure.PositionStart, figure.Word, figure.Type.name));
            // Extends carries the whole second formatted chapter string, not just its title.
            Assert.Equal(chapter, mistakes.Single(m => m.Type.id == MistakeTypeAbilities.FormatChapter).Extends);
            // The footnote is 一般错误 like every other format item.
            var footnote = mistakes.Single(m => m.Type.id == MistakeTypeAbilities.FormatFootnote);
            // The second footnote, whose content is a single space, is flagged as empty, and its
            // PositionEnd equals its PositionStart.
            Assert.Equal((MistakeCategoryTypes.Normal, footnote.PositionStart, "脚注内容为空"), (footnote.Confidence, footnote.PositionEnd, footnote.Type.desc));
        }

        [Fact]
        public async Task PhoneticCorrectAsync()
        {
            await Service.Login("editor@example.com", "secret1");
            var text = string.Format(AppConstants.FormatterPhonetic, "拼", "pīn") + string.Format(AppConstants.FormatterPhonetic, "音", "yìn");
            // Two phonetic annotations are joined, and only the second is reported. The word and
            // the suggestion each join the character to its pinyin, and only the tone mark differs
            // between them.
            var mistake = ((CorrectBriefResult)await Service.PhoneticCorrectAsync(text)).checklist.Single();
            Assert.Equal((4, "音yìn", "音yīn"), (mistake.PositionStart, mistake.Word, mistake.Suggestions.Single().Suggestion));
        }

        [Fact]
        public async Task FormulaPictureCorrectAsync()
        {
            // Each item's base64Image holds the UTF-8 text of a formula, and the same encoding
            // reappears in the expected Word and Suggestion.
            PictureFormulaCorrectionItemEntity Item(string hash, string formula)
                => new PictureFormulaCorrectionItemEntity { hash = hash, base64Image = Base64(formula) };
            var entity = new PictureFormulaCorrectionRequestEntity
            {
                listFormulaCheckItemReqDTO = new List<PictureFormulaCorrectionItemEntity> { Item("h1", "(a+b"), Item("h1", "(a+b"), Item("h2", "x+y") }
            };
            var mistakes = await Service.FormulaPictureCorrectAsync(entity);

            // Two items share hash h1, yet only one mistake comes back per hash, in the order the
            // hashes were first sent.
            Assert.Equal(new[] { "h1", "h2" }, mistakes.Select(m => m.Context));
            // Word and Suggestion each pair a formula with its encoded image around "┃". The
            // unbalanced "(a+b" is High and is corrected to "(a+b)", while x+y comes back Low.
            Assert.Equal(("(a+b┃" + Base64("(a+b"), "(a+b)┃" + Base64("(a+b)"), MistakeCategoryTypes.High),
                (mistakes[0].Word, mistakes[0].Suggestions.Single().Suggestion, mistakes[0].Confidence));
            Assert.Equal(MistakeCategoryTypes.Low, mistakes[1].Confidence);
        }

        private static string Base64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        [Fact]
        public async Task PolishAsync()
        {
            await Service.Login("editor@example.com", "secret1");
            var text = "课题组对这一问题进行了深入的研究，并且在此基础上提出了若干切实可行的建议。";
            // The longer text starts a server task, so the reply has async set and carries a
            // task_id to poll.
            var task = (CorrectBriefResult)await Service.PolishAsync(text);
            Assert.True(task.async);
            var percents = new List<string>();
            object progress;
            // Polling returns a string percent while the task runs and the finished
            // CorrectBriefResult once it is done. The loop stops at the first non-string value,
            // which stays in progress.
            while ((progress = await Service.GetPolishProgressAsync(task.task_id)) is string percent)
            {
                percents.Add(percent);
            }
            Assert.Equal(new[] { "40", "80" }, percents);
            var polished = ((CorrectBriefResult)progress).checklist;
            Assert.Equal(new[] { "进行了深入的研究", "并且在此基础上" }, polished.Select(m => m.Word));
            // The second polished item offers two suggestions, scored 0.88 and then 0.75.
            Assert.Equal(new[] { 0.88, 0.75 }, polished[1].Suggestions.Select(s => s.Score));

            // A reply with async false is the result itself, not a task to poll.
            var atOnce = (CorrectBriefResult)await Service.PolishAsync("进行了深入的研究");
            Assert.False(atOnce.async);
            Assert.Equal("深入研究了", atOnce.checklist.Single().Suggestions.Single().Suggestion);

            var stopped = (CorrectBriefResult)await Service.PolishAsync(text);
            // After StopPolishAsync, the same task_id no longer yields a result: polling returns
            // an ApiResult with a non-OK code.
            await Service.StopPolishAsync(stopped.task_id);
            Assert.NotEqual(QuadalorStatusCodes.OK, ((ApiResult)await Service.GetPolishProgressAsync(stopped.task_id)).code);
        }

        [Fact]
        public async Task ErrorPaths()
        {
            // Nobody signed in: the service's non-OK code comes back as the ApiResult.
            var refused = (ApiResult)await Correct("在坐");
            Assert.IsNotType<CorrectBriefResult>(refused);
            // The numeric code and the text from GetMessage are compared together as one tuple.
            Assert.Equal((401, "登录已失效，请重新登录"), ((int)refused.code, refused.GetMessage()));

            // Mapping mistake.correct to an api name the server does not know makes the reply an
            // ApiResult whose message carries error code 001_.
            Service.ApiMapping["mistake.correct"] = "no.such.api";
            Assert.StartsWith("服务请求异常，错误代码：001_", ((ApiResult)await Correct("在坐")).message);

            // With mistake.correct routed to test.echo, the reply to "not json" cannot be read as
            // a correction result, and the message carries code 002_ instead.
            Service.ApiMapping["mistake.correct"] = Service.ApiMapping["log.send"] = "test.echo";
            Assert.StartsWith("服务请求异常，错误代码：002_", ((ApiResult)await Correct("not json")).message);
            // The failure is reported through log.send, which is now routed to test.echo too. The
            // server output is polled for up to 5000 ms for a line holding both json_str and the
            // input, because that line may appear after CorrectAsync has returned.
            Assert.True(SpinWait.SpinUntil(() => fixture.ServerOutput.Split('\n').Any(l => l.Contains("json_str") && l.Contains("not json")), 5000));
        }

        [Fact]
        public void SplitSpeechContent()
        {
            var mistake = new CorrectionMistake();
            // SetSpeechData splits the content around the wrong word and places the suggestion
            // right after it: the text before as Normal, the word as Removed, the suggestion as
            // Additional, then the rest as Normal.
            mistake.SetSpeechData(new SpeechDataV1Entity { content = "要再接再励，争取更大成绩" }, "再接再励", "再接再厉");
            Assert.Equal(new[] { "要", "再接再励", "再接再厉", "，争取更大成绩" }, mistake.ContentList.Select(c => c.Content));
            Assert.Equal("Normal,Removed,Additional,Normal", string.Join(",", mistake.ContentList.Select(c => c.Category)));

            // When the word is absent, the whole content stays a single Normal part, and the parts
            // from the previous call are replaced, not kept.
            mistake.SetSpeechData(new SpeechDataV1Entity { content = "争取更大成绩" }, "再接再励", "再接再厉");
            Assert.Equal(CorrectionMistakeModifiedCategories.Normal, mistake.ContentList.Single().Category);
        }
    }
}
