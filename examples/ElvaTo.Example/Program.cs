// Example of the ElvaTo library: signs in to a proofreading service, proofreads a text and prints
// each mistake. Run: ElvaTo.Example.exe <service url> <user> <password> <text>
using System;
using System.Linq;
using System.Threading.Tasks;
using ElvaTo.Core;
using ElvaTo.Definitions;
using ElvaTo.Models;
using ElvaTo.Models.Configuration.Entities;
using ElvaTo.Util;

namespace ElvaTo.Example
{
    internal static class Program
    {
        private static async Task<int> Main(string[] args)
        {
            // Four arguments are needed; any extra ones are ignored, and fewer print the usage
            // line and exit with code 1.
            if (args.Length < 4)
            {
                Console.WriteLine("Usage: ElvaTo.Example.exe <service url> <user> <password> <text>");
                return 1;
            }

            // 指向服务地址；JAS介质会在请求中带上token字段
            var setting = (SettingRoot)SettingHelper.setting;
            setting.Systemd.Network.ApiEndPoint.Values = args[0];
            setting.Systemd.MediumLine.Values = MediumLines.JAS.ToString();
            // 每个接口名映射到同名地址
            Service.ApiMapping = typeof(APPSettingsKey).GetFields()
                .Where(f => f.IsLiteral && f.Name.StartsWith("Api"))
                .Select(f => (string)f.GetRawConstantValue())
                .ToDictionary(x => x, x => x);
            // The value 10 matches the number of ClientSources.QuadalorWord.
            AppStatus.ApiFrom = "10";

            // The as cast gives null both when no result comes back and when the result is another
            // type, so the next check treats both as a failed sign-in with the fallback message.
            var login = await Service.Login(args[1], args[2]) as UserAuthResult;
            if (login == null || login.code != QuadalorStatusCodes.OK)
            {
                Console.WriteLine($"登录失败：{login?.GetMessage() ?? "服务无响应"}");
                return 1;
            }
            Console.WriteLine($"已登录：{Service.LoginedUser.Name}（{Service.LoginedUser.Version}）");

            var result = await Service.CorrectAsync(args[3], "", "", taskId: "example", taskPage: "1/1");
            // A failed code or a result of another type goes to the else branch, which reads the
            // message through ApiResult if the result is one.
            if (result is CorrectBriefResult brief && brief.code == QuadalorStatusCodes.OK)
            {
                Console.WriteLine($"共{brief.checklist.Count}处错误");
                foreach (var mistake in brief.checklist)
                {
                    // With no suggestions, Join gives an empty string before the colon.
                    Console.WriteLine($"{mistake.Word} -> {string.Join("、", mistake.Suggestions)}：{mistake.Explanation}");
                }
            }
            else
            {
                Console.WriteLine($"校对失败：{(result as ApiResult)?.GetMessage() ?? "服务无响应"}");
            }
            // Only missing arguments and a failed sign-in return 1; a failed proofreading still
            // returns 0.
            return 0;
        }
    }
}
