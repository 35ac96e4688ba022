/*
 * Tests Service's account calls against the ProofServer process that the shared fixture starts:
 * password, SMS and WeChat sign-in, equities, token links, saved settings and missing api names.
 * The constructor calls fixture.Reset(), so every test starts with default settings, the full api
 * mapping and nobody signed in. Being in the "Service" collection, these tests run one at a time
 * with the other tests that touch the same statics. Codes the server would send are read back from
 * its console output by SentCode, which searches only the text printed after a recorded length.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ElvaTo.Core;
using ElvaTo.Definitions;
using ElvaTo.Models;
using ElvaTo.Models.Accounts;
using ElvaTo.Models.Configuration.Entities;
using ElvaTo.Util;
using Xunit;

namespace ElvaTo.Tests
{
    [Collection("Service")]
    public class AccountTests
    {
        private readonly ProofServerFixture fixture;
        /// <summary>
        /// Sign-in and SettingHelper.Save write the settings here, next to the test assembly, and
        /// ReadSaved reads them back from this path.
        /// </summary>
        private static readonly string SettingFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, APPSettingsKey.ConfigFileName);

        public AccountTests(ProofServerFixture fixture)
        {
            this.fixture = fixture;
            // xUnit builds a new instance for each test, so this Reset runs before every test in
            // the class.
            fixture.Reset();
        }

        [Fact]
        public async Task PasswordSignInEquitiesAndLogOut()
        {
            var result = (UserAuthResult)await Service.Login("editor@example.com", "secret1");
            Assert.Equal(QuadalorStatusCodes.OK, result.code);
            Assert.Equal("1001", Service.LoginedUser.Id);
            Assert.Equal(UserTypeEnum.无限制用户, Service.LoginedUser.Version);

            var equities = await Service.PostEquities();
            Assert.Equal(QuadalorStatusCodes.OK, equities.code);
            // PostEquities copies the server's figures onto LoginedUser; SetUserEquities then
            // overwrites the per-text limit with -999 for this unlimited-tier account.
            Assert.Equal(100000, Service.LoginedUser.CharacterResidue);
            Assert.Equal(50000, Service.LoginedUser.MaxTextNumRestrict);
            Service.SetUserEquities();
            Assert.Equal(-999, Service.LoginedUser.MaxTextNumRestrict);

            // Logging out ends the token on the server, so the next equities call gets the
            // expired-login message instead of data.
            Assert.Equal(QuadalorStatusCodes.OK, (await Service.LogOut()).code);
            Assert.Equal("登录已失效，请重新登录", (await Service.PostEquities()).message);
        }

        [Fact]
        public async Task SmsSignIn()
        {
            Assert.Equal("手机号或邮箱不能为空", (await Service.GetSMSCode("", "1")).message);
            // Recording the output length before the send means SentCode cannot pick up a code
            // printed earlier for the same number.
            var mark = fixture.ServerOutput.Length;
            Assert.Equal(QuadalorStatusCodes.OK, (await Service.GetSMSCode("13800000003", "1")).code);
            var code = SentCode(mark, "13800000003");
            // The wrong code is chosen so it can never equal the sent one (222222 if 111111 was
            // sent, else 111111), and the failed attempt must leave nobody signed in.
            Assert.NotEqual(QuadalorStatusCodes.OK, (await Service.LoginBySMSCode("13800000003", code == "111111" ? "222222" : "111111")).code);
            Assert.Null(Service.LoginedUser);

            Assert.Equal(QuadalorStatusCodes.OK, (await Service.LoginBySMSCode("13800000003", code)).code);
            Assert.Equal("1003", Service.LoginedUser.Id);
            Assert.True(Service.LoginedUser.ShowEquities);
        }

        [Fact]
        public async Task WechatSignInWithPhoneBinding()
        {
            // A WeChat code with no linked account is refused with a message asking to bind a
            // phone number.
            var refused = await Service.LoginByWXCode("wx-new");
            Assert.NotEqual(QuadalorStatusCodes.OK, refused.code);
            Assert.Contains("绑定手机号", refused.message);
            Assert.Null(Service.LoginedUser);

            var mark = fixture.ServerOutput.Length;
            await Service.GetSMSCode("13800000002", "2");
            // Binding with a valid SMS code links wx-new to account 1002, so the later
            // LoginByWXCode with the same code signs in on its own.
            var bound = await Service.LoginByWXCodeBindPhone("13800000002", SentCode(mark, "13800000002"), "wx-new");
            Assert.Equal(QuadalorStatusCodes.OK, bound.code);
            Assert.Equal("1002", Service.LoginedUser.Id);

            Assert.Equal(QuadalorStatusCodes.OK, (await Service.LoginByWXCode("wx-new")).code);
            Assert.Equal("1002", Service.LoginedUser.Id);
        }

        [Fact]
        public async Task EmailCode()
        {
            var mark = fixture.ServerOutput.Length;
            Assert.Equal(QuadalorStatusCodes.OK, (await Service.GetEmailCode("trial@example.com")).code);
            // Only the shape of the emailed code is checked: exactly six digits.
            Assert.Matches(@"^\d{6}$", SentCode(mark, "trial@example.com"));
        }

        [Fact]
        public async Task TokenAuthentication()
        {
            await Service.Login("trial@example.com", "secret3");
            var result = (ApiTokenAuthentication)await Service.TokenAuthentication((TokenAuthenticationTargetTypes)2);
            // The login link must carry the signed-in user's token followed by the requested
            // target type.
            Assert.EndsWith($"token={Service.LoginedUser.Token}&href_type=2", result.data.login_url);
        }

        [Fact]
        public async Task WrongPasswordSignsNobodyIn()
        {
            await Service.Login("editor@example.com", "secret1");
            // A wrong password after a good sign-in returns code 1001 with no account and also
            // clears LoginedUser, so the earlier session does not survive a failed attempt.
            var result = (UserAuthResult)await Service.Login("editor@example.com", "wrong");
            Assert.Equal((QuadalorStatusCodes)1001, result.code);
            Assert.Equal("账号或密码错误", result.message);
            Assert.Null(result.account);
            Assert.Null(Service.LoginedUser);
        }

        [Fact]
        public async Task SignInSavesIndustryBranch()
        {
            // Deleting the file first ensures that what ReadSaved finds was written by the sign-in
            // itself; the saved update branch follows the account that signed in.
            File.Delete(SettingFile);
            await Service.Login("press@example.com", "secret2");
            Assert.Equal(UpgradeBranches.PublishmentIndustry, ReadSaved().Systemd.Publishment.UpdateBranch.GetValues<UpgradeBranches>());
            await Service.Login("editor@example.com", "secret1");
            Assert.Equal(UpgradeBranches.Offical, ReadSaved().Systemd.Publishment.UpdateBranch.GetValues<UpgradeBranches>());
        }

        [Fact]
        public async Task TokenFieldsOnlyForNamedMediumLines()
        {
            await Service.Login("editor@example.com", "secret1");
            // With the Online medium line TokenAuthentication returns null, while with GVAUTO it
            // returns a result.
            ProofServerFixture.Setting.Systemd.MediumLine.Values = MediumLines.Online.ToString();
            Assert.Null(await Service.TokenAuthentication((TokenAuthenticationTargetTypes)1));
            ProofServerFixture.Setting.Systemd.MediumLine.Values = MediumLines.GVAUTO.ToString();
            Assert.NotNull(await Service.TokenAuthentication((TokenAuthenticationTargetTypes)1));
        }

        [Fact]
        public async Task ApiNameMissingFromMapping()
        {
            Service.ApiMapping.Remove(APPSettingsKey.ApiLoginByPassword);
            Service.ApiMapping.Remove(APPSettingsKey.ApiGetSMSCode);
            // The two calls handle a missing mapping differently: Login returns null while
            // GetSMSCode throws ArgumentException.
            Assert.Null(await Service.Login("editor@example.com", "secret1"));
            await Assert.ThrowsAsync<ArgumentException>(() => Service.GetSMSCode("13800000001", "1"));
        }

        [Fact]
        public void SavedSettingReadsBack()
        {
            // The endpoint points at an unused port, which is harmless here because nothing is
            // sent and the next test's Reset restores BaseUrl.
            ProofServerFixture.Setting.Systemd.Network.ApiEndPoint.Values = "http://127.0.0.1:1/api";
            ProofServerFixture.Setting.Systemd.Network.UsingTLS.Values = SecurityProtocolType.Tls11.ToString();
            SettingHelper.Save();
            var saved = ReadSaved().Systemd.Network;
            Assert.Equal("http://127.0.0.1:1/api", saved.ApiEndPoint.GetValues<string>());
            Assert.Equal(SecurityProtocolType.Tls11, saved.UsingTLS.GetValues<SecurityProtocolType>());
        }

        private static SettingRoot ReadSaved()
        {
            using (var stream = File.OpenRead(SettingFile))
            {
                // Deserializes the whole SettingRoot and throws if the file is missing.
                return (SettingRoot)new XmlSerializer(typeof(SettingRoot)).Deserialize(stream);
            }
        }

        /// <summary>
        /// The code the stand-in printed for an address after the given length of its output.
        /// </summary>
        private string SentCode(int mark, string to)
        {
            // The server prints through an asynchronous output handler, so this polls up to 50
            // times 100 ms apart (about five seconds) and gives null if the code never shows up.
            for (var i = 0; i < 50; i++)
            {
                // Regex.Escape keeps characters such as "." in the address literal; for output
                // "13800000003: 482913" the group yields "482913".
                var match = Regex.Match(fixture.ServerOutput.Substring(mark), Regex.Escape(to) + @": (\d+)");
                if (match.Success)
                {
                    return match.Groups[1].Value;
                }
                Thread.Sleep(100);
            }
            return null;
        }
    }
}
