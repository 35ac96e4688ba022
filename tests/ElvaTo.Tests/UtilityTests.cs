/*
 * Tests the static helpers for error codes, dates, timers, hashes, page indexes and shell commands
 * against fixed inputs. The class uses no fixture and is not in the Service collection. The Stamp
 * instant and the UTC zone keep the date checks independent of the machine's clock and time zone.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using ElvaTo.Definitions;
using ElvaTo.Util;
using Xunit;

namespace ElvaTo.Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// 2023-11-14 22:13:20, read as UTC, is Unix time 1700000000, the value the date tests
        /// expect.
        /// </summary>
        private static readonly DateTime Stamp = new DateTime(2023, 11, 14, 22, 13, 20);

        [Fact]
        public void ErrorCodeAndText()
        {
            Assert.Equal(14000001, ErrorMap.GetErrorCode(ErrorMaps.E14000001));
            Assert.Equal("蜜度账号不能为空！", ErrorMap.GetErrorText(ErrorMaps.E14000001));
            // An enum value with no entry falls back to the generic failure text.
            Assert.Equal("操作失败，请稍后重试", ErrorMap.GetErrorText((ErrorMaps)1));
        }

        [Fact]
        public void DateFormatParseAndUnix()
        {
            // The Normal pattern ignores the format argument, while Customize uses it.
            Assert.Equal("2023-11-14 22:13:20", Datetime.Format(Pattern.Normal, Stamp, "yyyy"));
            Assert.Equal("20231114-22", Datetime.Format(Pattern.Customize, Stamp, "yyyyMMdd-HH"));
            Assert.Equal("Tue, 14 Nov 2023 22:13:20 GMT", Datetime.Format(Pattern.GMT, Stamp));
            Assert.Equal(new DateTime(2023, 11, 14), Datetime.Create(Pattern.Ymd, "2023-11-14"));
            Assert.Equal(1700000000, Datetime.DateTime2Unix(Stamp, false, TimeZoneInfo.Utc));
            // Passing true returns milliseconds, so the 123 ms added to Stamp show up as the last
            // three digits.
            var ms = Datetime.DateTime2Unix(Stamp.AddMilliseconds(123), true, TimeZoneInfo.Utc);
            Assert.Equal(1700000000123, ms);
            // Converting back drops the milliseconds and gives Stamp exactly.
            Assert.Equal(Stamp, Datetime.Unix2DateTime(ms, TimeZoneInfo.Utc));
            // A difference of 1.5 seconds yields 2.
            Assert.Equal(2, Datetime.Diff2Seconds(Stamp, Stamp.AddMilliseconds(1500)));
        }

        [Fact]
        public void InstanceMeasuresItsArgument()
        {
            var now = new Datetime(TimeZoneInfo.Utc);
            // The instance converts the DateTime it is given rather than the current time, and the
            // millisecond value is the seconds value times 1000.
            Assert.Equal(1700000000, now.DateTimeToUnix(Stamp));
            Assert.Equal(1700000000000, now.DateTimeToMs(Stamp));
        }

        [Fact]
        public void ChronographerLapsAndSpendText()
        {
            var c = new Chronographer(Stamp);
            // With no ends recorded, GetAll is zero.
            Assert.Equal(TimeSpan.Zero, c.GetAll());
            c.Ends.Add(Stamp.AddSeconds(5));
            c.Ends.Add(Stamp.AddSeconds(12));
            // GetPart(0) runs from the start to the first end (5 s), and c[1] runs from the first
            // end to the second (12 − 5 = 7 s). An index past the ends gives zero, and GetAll runs
            // from the start to the last end.
            Assert.Equal(TimeSpan.FromSeconds(5), c.GetPart(0));
            Assert.Equal(TimeSpan.FromSeconds(7), c[1]);
            Assert.Equal(TimeSpan.Zero, c.GetPart(2));
            Assert.Equal(TimeSpan.FromSeconds(12), c.GetAll());
            // Anything under a second still shows as 1 秒. Once hours appear, seconds are dropped,
            // and at 25.1 h only hours remain, rounded up to 26.
            Assert.Equal("1 秒", Chronographer.GetTimeSpendString(TimeSpan.FromSeconds(0.2)));
            Assert.Equal("2 分 5 秒", Chronographer.GetTimeSpendString(TimeSpan.FromSeconds(125)));
            Assert.Equal("3 小时 4 分", Chronographer.GetTimeSpendString(new TimeSpan(3, 4, 5)));
            Assert.Equal("26 小时", Chronographer.GetTimeSpendString(TimeSpan.FromHours(25.1)));
        }

        [Fact]
        public void HashesAndPageIndex()
        {
            // Md5 hashes UTF-16.
            Assert.Equal("ce1473cf80c6b3fda8e3dfc006adc315", EncryptUtil.Md5("abc"));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", EncryptUtil.Sha128("abc"));
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", EncryptUtil.Sha128("abc", true));
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            // The file holds the three UTF-8 bytes of abc, so its MD5 differs from Md5("abc").
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", EncryptUtil.GetFileMD5(file));
            File.Delete(file);
            // Given a string, GetUniqueKey returns the first 32 hex digits of its lowercase
            // Sha128.
            Assert.Equal("a9993e364706816aba3e25717850c26c", DebugHelper.GetUniqueKey("abc"));

            // GetIndex writes page/total, and the page and total are read back as strings. The
            // last page is the one whose page equals its total, as with 3/3.
            var index = DebugHelper.GetIndex(3, 10);
            Assert.Equal("3/10", index);
            Assert.Equal("3", DebugHelper.GetPageNumeber(index));
            Assert.Equal("10", DebugHelper.GetTotalNumber(index));
            Assert.False(DebugHelper.GetIsLastPage(index));
            Assert.True(DebugHelper.GetIsLastPage(DebugHelper.GetIndex(3, 3)));
        }

        [Fact]
        public void CommandRunnerRunsCommands()
        {
            // The Exited handler may run on a pool thread and fails if RealAction has closed the
            // process by then; output written after the shell exits holds RealAction until it is done.
            var runner = new CommandRunner();
            // A BlockingCollection lets the test wait up to 5000 ms for CommandEnd. The handler's
            // input argument is the program and its arguments joined by a space.
            var ended = new BlockingCollection<string>();
            runner.CommandEnd += (ok, text, input) => { ended.Add($"{ok}|{input}"); return true; };
            runner.RealAction("/bin/sh", "-c \"echo out; (sleep 0.5; echo err >&2) &\"");
            Assert.True(ended.TryTake(out var end, 5000));
            Assert.Equal("True|/bin/sh -c \"echo out; (sleep 0.5; echo err >&2) &\"", end);
            // Exit code 0 sets CommandSuccess, and stdout and stderr both end up in one output.
            Assert.True(runner.CommandSuccess && runner.CommandExited);
            Assert.Contains("out", runner.GetCommandLineOutput());
            Assert.Contains("err", runner.GetCommandLineOutput());

            runner.RealAction("/bin/sh", "-c \"(sleep 0.5; echo bad) & exit 3\"");
            Assert.True(ended.TryTake(out end, 5000));
            Assert.Equal("False|/bin/sh -c \"(sleep 0.5; echo bad) & exit 3\"", end);
            Assert.False(runner.CommandSuccess);
            // Exit code 3 reports False. The output holds only this run's line, without the
            // earlier text and without its newline.
            Assert.Equal("bad", runner.GetCommandLineOutput());

            // Both streams written at once: no line of either is lost.
            runner.RealAction("/bin/sh", "-c \"seq 50000 & seq 50000 >&2; wait\"");
            // Lines are joined without line breaks, so the length is twice the digit count of 1 to
            // 50000: 9 + 180 + 2,700 + 36,000 + 200,005 = 238,894, times 2 = 477,788. The output
            // is read right after RealAction returns, without waiting for CommandEnd.
            Assert.Equal(2 * Enumerable.Range(1, 50000).Sum(i => i.ToString().Length), runner.GetCommandLineOutput().Length);
        }
    }
}
