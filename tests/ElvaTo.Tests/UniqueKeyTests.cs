/*
 * Checks that DebugHelper.GetUniqueKey is the first 32 hex digits of Sha128 over the company's
 * English name, a bar and the current time. The expected value is hashed both before and after the
 * call, in case the clock's second changes in between.
 */
using ElvaTo.Util;
using Xunit;

namespace ElvaTo.Tests
{
    [Collection("Service")]
    public class UniqueKeyTests
    {
        public UniqueKeyTests(ProofServerFixture fixture)
        {
            fixture.Reset();
        }

        [Fact]
        public void KeyFromCompanyAndTime()
        {
            ProofServerFixture.Setting.Systemd.CompanyEnglish.Values = "Acme";
            var before = EncryptUtil.Sha128($"Acme|{Datetime.Format(Pattern.Normal)}").Substring(0, 32);
            var key = DebugHelper.GetUniqueKey();
            var after = EncryptUtil.Sha128($"Acme|{Datetime.Format(Pattern.Normal)}").Substring(0, 32);
            Assert.True(key == before || key == after, key);
        }
    }
}
