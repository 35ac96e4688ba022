/*
 * Client gateway to a remote proofreading service, plus a launcher for a local server process.
 * Most request methods share one path: getTranscationId makes an id, GetUrl resolves the endpoint
 * from ApiMapping, the TLS setting is applied, and a parameter dictionary is filled, often by
 * addParameterToken. The shared HttpClientHelper then posts it, the body is logged, and
 * CheckResponse separates success from error payloads before the JSON is mapped to models. The
 * login methods replace the shared loginedUser through SetUser and then SetUserEquities, and later
 * requests read its token and update its remaining character count. ApiMapping and the settings
 * object must be loaded before any request is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.IO;
using System.Net;
using System.Reflection;
using ElvaTo.Util;
using ElvaTo.Models;
using ElvaTo.Models.Corrections;
using ElvaTo.Definitions;
using System.Diagnostics;
using ElvaTo.Models.Configuration.Entities;

namespace ElvaTo.Core
{
    /// <summary>
    /// Every member is static, so the fields here are process-wide and shared by all callers, with
    /// no locking in this class. The request methods change loginedUser, and the server helpers
    /// rewrite currentWorkingDirectory, corrJServerPath, jServerPort and jServerProcess.
    /// </summary>
    public static class Service
    {
        /// <summary>
        /// 极速服务的路径
        /// </summary>
        public static string corrJServerPath = null;

        /// <summary>
        /// 当前登录的用户
        /// </summary>
        private static Account loginedUser = null;

        /// <summary>
        /// 当前接口映射表
        /// </summary>
        private static Dictionary<string, string> apiMapping = new Dictionary<string, string>();

        /// <summary>
        /// 状态接口的重试时长
        /// </summary>
        public static int retryTime = 0;

        /// <summary>
        /// 极速接口默认端口
        /// </summary>
        public static string jServerPort = "7000";

        /// <summary>
        /// 极速服务配置文件
        /// </summary>
        private static string jserverConfigPath = "\\conf\\my.conf";

        /// <summary>
        /// 匹配端口的xml正则表达式
        /// </summary>
        private static string portMatchRegexStr = @"(port =).+";

        /// <summary>
        /// 匹配数字字符的正则表达式
        /// </summary>
        private static string digitCharacterRegexStr = @"\d+";

        /// <summary>
        /// VSTO的程序目录
        /// </summary>
        public static string currentWorkingDirectory = Environment.CurrentDirectory;

        /// <summary>
        /// 极速服务的java进程名（不带.exe）
        /// </summary>
        public const string jServerProcessName = "javaw";

        /// <summary>
        /// 识别到的极速服务的java对象
        /// </summary>
        private static Process[] jServerProcess;

        /// <summary>
        /// Exposes the same field that SetUser, PostEquities and SetUserEquities rewrite. Assigning
        /// through this setter skips SetUser, so no equity flags or update branch are derived for
        /// the assigned account.
        /// </summary>
        public static Account LoginedUser
        {
            get { return loginedUser; }
            set { loginedUser = value; }
        }

        /// <summary>
        /// Keys are logical api names such as "mistake.correct", and values are paths that GetUrl
        /// appends to the configured endpoint. The setter replaces the whole table. Any request
        /// whose name is missing from the table fails in GetUrl.
        /// </summary>
        public static Dictionary<string, string> ApiMapping
        {
            get { return apiMapping; }
            set { apiMapping = value; }
        }

        /// <summary>
        /// The global setting is cast with 'as', so a setting object of another type gives null
        /// here, and every caller then fails when it reads Systemd.
        /// </summary>
        public static SettingRoot GetSetting()
        {
            return SettingHelper.setting as SettingRoot;
        }

        /// <summary>
        /// Builds the full request URL by joining the configured endpoint and the mapped path with
        /// one slash. The endpoint is read from settings on every call, so a changed endpoint
        /// applies to the next request.
        /// </summary>
        public static string GetUrl(string apiName)
        {
            var setting = GetSetting();
            // This line casts directly. Unlike GetSetting, a setting of the wrong type raises
            // InvalidCastException here instead of giving null.
            var EndPoint = ((SettingRoot)SettingHelper.setting).Systemd.Network.ApiEndPoint.Values;
            string url = string.Empty;
            if (ApiMapping.TryGetValue(apiName,out string api))
            {
                // Only trailing slashes and backslashes are trimmed from the endpoint, and the
                // mapped path is used as stored. Example: endpoint "base/" and mapping
                // "mistake/correct" give "base/mistake/correct".
                EndPoint = EndPoint.TrimEnd('/', '\\');
                Serilog.Log.Information($"EndPoint: {EndPoint}");

                url = $"{EndPoint}/{api}";
                Serilog.Log.Information("API: {0} -> {1}", apiName, url);
            }
            else
            {
                Serilog.Log.Error("{0} not found in ApiMapping", apiName);
                // Most callers reach GetUrl inside their try block and turn this exception into
                // their usual failure value. GetSMSCode, GetEmailCode, SearchOrganization,
                // UploadErrLogAsync, GetWordList and ApplyUpgradeForm call it unguarded, so there
                // the exception reaches their own callers.
                throw new ArgumentException($"Api map {apiName} is not exists.");
            }


            return url;
        }

        /// <summary>
        /// True when the endpoint setting is non-empty. Within this class only
        /// getMistakeTypesFromServer calls it.
        /// </summary>
        private static bool BeforeRequestCheck()
        {
            var setting = GetSetting();
            return !string.IsNullOrEmpty(setting.Systemd.Network.ApiEndPoint.Values);
        }

        /// <summary>
        /// Fetches the mistake type list and returns the raw response text for the caller to parse.
        /// It returns the body whether the code in it is OK or not. It returns an empty string when
        /// the endpoint setting is empty, and null if anything throws, including a body that
        /// CheckResponse cannot parse.
        /// </summary>
        public static async Task<string> getMistakeTypesFromServer()
        {

            var transcationId = getTranscationId();
            try
            {
                string url = GetUrl("mistake.getMistakeType");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                // The precheck runs after GetUrl, which succeeds even with an empty endpoint:
                // endpoint "" and mapping "a/b" give "/a/b". The check then stops the request
                // before anything is posted.
                if (!BeforeRequestCheck())
                {
                    Serilog.Log.Error("Request precheck failed.");
                    return "";
                }
                // The token fields are added by hand instead of through addParameterToken. They
                // are sent whatever the medium line setting is, and api_from and industry can be
                // added below without a duplicate key exception from Dictionary.Add.
                if (loginedUser != null)
                {
                    parameters.Add("token", loginedUser.Token);
                    parameters.Add("ralnolin_user_token", loginedUser.Token);
                    parameters.Add("ralnolin_user_id", loginedUser.Id);
                }

                // The version sent here is a fixed literal. Other methods send their own fixed
                // literals, or the configured version in UploadErrLogAsync.
                parameters.Add("version", "20220124");
                parameters.Add("api_from", AppStatus.ApiFrom);
                parameters.Add("industry", Converter.EnumToIntString(setting.Systemd.Publishment.UpdateBranch.GetValues<UpgradeBranches>()));

                // Result blocks the calling thread until the post finishes, and only the body read
                // is awaited. The same pattern recurs in most request methods of this class.
                var response = httpClient.PostMultiPartAsync(transcationId, url, parameters).Result;

                var respondResult = await response.Content.ReadAsStringAsync();

                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                // The parsed result is discarded, so the call only tests whether the body is JSON.
                // An unparsable body makes CheckResponse throw FormatException, which the catch
                // below turns into null.
                CheckResponse<ApiResult>(respondResult, out ApiResult res);
                return respondResult;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
            return null;
        }

        /// <summary>
        /// Sends the caller's JSON as set_json, together with the token fields from
        /// addParameterToken. Nothing is returned, and failures, including a missing api mapping,
        /// are only logged, so the caller cannot tell whether the server stored the value.
        /// </summary>
        public static async Task SetCorrectionTypesDefault(string json)
        {

            var transcationId = getTranscationId();
            try
            {
                string url = GetUrl("correction.ability.setDefault");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("set_json", json);
                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                parameters.Add("version", "20220126");
                // addParameterToken uses Dictionary.Add, so set_json and version must not clash
                // with the keys it adds: token, ralnolin_user_id, ralnolin_user_token, industry
                // and api_from. A clash would throw, and the catch would swallow the exception.
                addParameterToken(ref parameters);
                var response = httpClient.PostMultiPartAsync(transcationId, url, parameters).Result;

                var respondResult = await response.Content.ReadAsStringAsync();

                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {

                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
        }

        /// <summary>
        /// Sends the important-note switch as a raw JSON body and reports whether the server
        /// accepted it. Disabled sends nothing and returns false at once, so false means either
        /// that nothing was sent or that the request was rejected.
        /// </summary>
        public static async Task<bool> SetImportantNoteSwitch(QuadalorStandardSwitcher switcher)
        {
            if (switcher != QuadalorStandardSwitcher.Disabled)
            {
                var transcationId = getTranscationId();
                try
                {
                    string url = GetUrl("importantNote.switch");

                    var setting = GetSetting();
                    var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                    var httpClient = WebHandler.HttpClientHelper.GetInstance();
                    List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Accept", "*/*"),
                    new KeyValuePair<string, string>("ContentType", "application/json")
                };
                    Dictionary<string, object> parameters = new Dictionary<string, object>();
                    // Enabled is the only value sent as "1". Every other value that passed the
                    // Disabled check goes out as "2".
                    parameters.Add("openStatus", switcher == QuadalorStandardSwitcher.Enabled ? "1" : "2"); //1表示开启 2表示关闭

                    // The dictionary is serialized into a single JSON object, for example
                    // {"openStatus":"1"}, and posted raw instead of as multipart.
                    var requestJson = JsonConvert.SerializeObject(parameters);
                    httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                    var response = httpClient.PostRawAsync(transcationId, url, requestJson, headers, true).Result;
                    var respondResult = await response.Content.ReadAsStringAsync();
                    Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                    if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var res = JsonConvert.DeserializeObject<ApiResult>(respondResult);
                        // Success requires HTTP 200 and a message exactly equal to "success"; the
                        // code field of the body is not read here. A non-JSON body throws, is
                        // logged, and gives false.
                        if (res.message == "success")
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Serilog.Log.Error(ex, transcationId);
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the common header of an uploaded log: the machine code, the current local time in
        /// the Normal pattern, a fixed false admin flag and the first local address of the
        /// InterNetwork (IPv4) family. The content list starts empty for the caller to fill.
        /// </summary>
        public static Models.Log.SetupLogEntity GetLogEntity()
        {
            var setupLog = new Models.Log.SetupLogEntity();
            setupLog.machineCode = HardwareInfo.GetMachineCode();
            setupLog.dateTime = Datetime.Format(Pattern.Normal, DateTime.Now, "");
            setupLog.isAdministrator = false;

            var ipResults = HardwareInfo.GetLocalIpAddress("InterNetwork");
            // With no such address, localIP keeps its default value and the entity is still
            // returned.
            if (ipResults != null && ipResults.Count > 0) setupLog.localIP = ipResults.First(); ;
            setupLog.logContent = new List<Models.Log.LogContent>();
            return setupLog;
        }

        /// <summary>
        /// Posts the install log form-encoded to the log.install api. A new HttpClient with a
        /// 120-second timeout is created for each call. True only means the POST finished without
        /// throwing, whatever its status code. Any exception gives false.
        /// </summary>
        public static bool UploadSetupLog(Models.Log.SetupLogEntity entity)
        {
            List<KeyValuePair<string, string>> postData = new List<KeyValuePair<string, string>>();
            string transcationId = getTranscationId();
            // api_from comes from the QuadalorWord client source here, not from AppStatus.ApiFrom
            // as in the other requests, and log_type is the Install value.
            string apiFrom = Converter.EnumToIntString(ClientSources.QuadalorWord);
            try
            {
                var json = JsonConvert.SerializeObject(entity);
                postData.Add(new KeyValuePair<string, string>("trans_id", transcationId));
                postData.Add(new KeyValuePair<string, string>("json_str", json));
                postData.Add(new KeyValuePair<string, string>("api_from", apiFrom));
                postData.Add(new KeyValuePair<string, string>("log_type", Converter.EnumToIntString(UploadLogType.Install)));

                var content = new FormUrlEncodedContent(postData);
                // This post does not go through HttpClientHelper, and SetSecurityProtocol is not
                // called for it.
                var client = new System.Net.Http.HttpClient();
                client.Timeout = new TimeSpan(0, 0, 120);

                // GetUrl runs inside the try, so an unmapped key gives false, just like a network
                // error.
                string url = GetUrl(APPSettingsKey.ApiInstallLogSend);
                HttpResponseMessage response = client.PostAsync(url, content).Result;

                var respondResult = response.Content.ReadAsStringAsync().Result;
                return true;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Uploads an error report built on GetLogEntity and returns the transaction id it used, so
        /// callers can quote it. The response is logged but not checked. Nothing here catches
        /// exceptions: a missing mapping or a failed post reaches the caller. The correction
        /// methods call it with .Result from inside their own catch blocks.
        /// </summary>
        public static async Task<string> UploadErrLogAsync(string errMessage, Exception ex = null)
        {

            var entity = GetLogEntity();
            // Without an exception, content is null and only msg carries the text.
            entity.logContent.Add(new Models.Log.LogContent { content = ex?.ToString(), msg = errMessage });
            var json = JsonConvert.SerializeObject(entity);


            var transcationId = getTranscationId();
            string url = GetUrl("log.send");

            var setting = GetSetting();
            var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

            var httpClient = WebHandler.HttpClientHelper.GetInstance();
            List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Accept", "*/*"),
                new KeyValuePair<string, string>("ContentType", "application/json")
            };
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("json_str", json);
            parameters.Add("trans_id", transcationId);
            parameters.Add("log_type", Converter.EnumToIntString(UploadLogType.Correcting));
            parameters.Add("version", setting.Systemd.Version.Values);
            // The token fields are added after json_str, trans_id, log_type and version.
            // addParameterToken sets none of these keys, so nothing collides.
            addParameterToken(ref parameters);

            httpClient.SetSecurityProtocol(transcationId, securityProtocol);
            var response = httpClient.PostMultiPartAsync(transcationId, url, parameters, headers).Result;
            var respondResult = await response.Content.ReadAsStringAsync();
            Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);
            return transcationId;
        }

        /// <summary>
        /// Parses a response body into T in two stages. The body is first read as a plain ApiResult
        /// to get its code. An OK code deserializes the whole body as T, while any other code
        /// yields a new T that holds only the code and the message. A body that parses to null
        /// leaves result null. Any parse or creation failure is logged and rethrown as
        /// FormatException, which PhoneticCorrectAsync, CorrectAsync and PolishAsync catch to
        /// report error 002.
        /// </summary>
        public static bool CheckResponse<T>(string response, out T result)
            where T : ApiResult
        {
            var status = false;
            result = default(T);
            try
            {
                var root = JsonConvert.DeserializeObject<ApiResult>(response);
                if (root != null)
                {
                    Type t = typeof(T);
                    result = (T)t.Assembly.CreateInstance(t.FullName);
                    Serilog.Log.Information("Outer object name: {0}, RequestID: {1}", t.Name, root.GetTransactionId());
                    switch (root.code)
                    {
                        case QuadalorStatusCodes.OK:
                            // Only an OK code fills the data fields of T from the body.
                            result = JsonConvert.DeserializeObject<T>(response);
                            break;
                        default:
                            // T is created from its own assembly by full name, which needs a
                            // public parameterless constructor. Its data fields stay at their
                            // defaults, so callers must check code before reading data, as
                            // PostEquities does.
                            result = (T)t.Assembly.CreateInstance(t.FullName);
                            result.SetMessage(root.GetMessage());
                            result.code = root.code;
                            status = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, ex.Message);
                throw new FormatException();
            }

            return status;
        }

        /// <summary>
        /// Reports how the user handled one mistake by sending the mistake's original JSON back
        /// with a numeric handling status. Errors are logged and then rethrown with "throw;", so
        /// the original stack trace is kept.
        /// </summary>
        public static async Task IgnoreReport(CorrectionMistake mistake)
        {

            var transcationId = getTranscationId();
            try
            {
                string url = GetUrl("correction.mistake.ignore.Report");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Accept", "*/*"),
                    new KeyValuePair<string, string>("ContentType", "application/json")
                };

                Models.Services.Entities.Correction.MistakeIgnoreReportRequestEntity uploadEntity = new Models.Services.Entities.Correction.MistakeIgnoreReportRequestEntity();
                uploadEntity.data = mistake.OriginJson;
                uploadEntity.api_from = AppStatus.ApiFrom;
                // The status mapping is Ignore "1", Replace "2", Delete "3" and Unknown "4". Any
                // other CorrectType leaves userHandleStatus at the entity's default, and that
                // value is what gets posted.
                switch (mistake.CorrectType)
                {
                    case MistakeCorrectTypes.Unknown:
                        uploadEntity.userHandleStatus = "4";
                        break;
                    case MistakeCorrectTypes.Delete:
                        uploadEntity.userHandleStatus = "3";
                        break;
                    case MistakeCorrectTypes.Replace:
                        uploadEntity.userHandleStatus = "2";
                        break;
                    case MistakeCorrectTypes.Ignore:
                        uploadEntity.userHandleStatus = "1";
                        break;
                    default:
                        break;
                }
                // sourceType is read from the entity just after this call, so the call has to stay
                // before the parameters are built.
                uploadEntity.SetSourceType();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("data", uploadEntity.data);
                parameters.Add("sourceType", uploadEntity.sourceType);
                parameters.Add("userHandleStatus", uploadEntity.userHandleStatus);
                parameters.Add("api_from", uploadEntity.api_from);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartAsync(transcationId, url, parameters, headers).Result;
                var respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
                throw;
            }
        }

        /// <summary>
        /// Saves a correction history record as a raw JSON body keyed by source, file name and file
        /// MD5 value, and returns the raw response. Failures are logged and rethrown.
        /// </summary>
        public static async Task<string> SaveHistory(Models.Services.Entities.CorrectHistoryEntity uploadEntity)
        {
            var transcationId = getTranscationId();
            try
            {
                string url = GetUrl("history.save");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                // The transaction id is also sent as a header named tranctionId, besides the id
                // passed to the helper.
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Accept", "*/*"),
                    new KeyValuePair<string, string>("ContentType", "application/json"),
                    new KeyValuePair<string, string>("tranctionId", transcationId)
                };
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("source", uploadEntity.source);
                parameters.Add("fileName", uploadEntity.fileName);
                parameters.Add("fileMd5", uploadEntity.fileMd5);
                parameters.Add("sourceJson", uploadEntity.sourceJson);
                var requestJson = JsonConvert.SerializeObject(parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostRawAsync(transcationId, url, requestJson, headers, true).Result;
                var respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                return respondResult;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
                throw ex;
            }
        }

        /// <summary>
        /// Reads one history record using the same three keys as SaveHistory, without sourceJson,
        /// so a record is identified by its source, file name and MD5. Returns the raw response;
        /// failures are logged and rethrown.
        /// </summary>
        public static async Task<string> GetHistory(Models.Services.Entities.CorrectHistoryEntity uploadEntity)
        {
            var transcationId = getTranscationId();
            try
            {
                string url = GetUrl("history.getOne");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Accept", "*/*"),
                    new KeyValuePair<string, string>("ContentType", "application/json"),
                    new KeyValuePair<string, string>("tranctionId", transcationId)
                };
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("source", uploadEntity.source);
                parameters.Add("fileName", uploadEntity.fileName);
                parameters.Add("fileMd5", uploadEntity.fileMd5);
                var requestJson = JsonConvert.SerializeObject(parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostRawAsync(transcationId, url, requestJson, headers, true).Result;
                var respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                return respondResult;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
                throw ex;
            }
        }

        /// <summary>
        /// 为请求添加token参数
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="tempAccount"></param>
        /// <returns></returns>
        internal static bool addParameterToken(ref Dictionary<string, object> parameters, Account tempAccount = null)
        {
            // Settings are read on every call, so a change to the medium line or the update branch
            // affects the next request.
            var setting = GetSetting();
            var mediumLine = setting.Systemd.MediumLine.GetValues<MediumLines>();

            // Either a logged-in user or an explicit tempAccount allows fields to be added. With
            // neither, nothing is added and false is returned, which GetWordList uses to skip its
            // request.
            if (loginedUser != null || tempAccount != null)
            {
                switch (mediumLine)
                {
                    case MediumLines.GVAUTO:
                    case MediumLines.JAS:
                    case MediumLines.JAS2:
                        {
                            // tempAccount takes precedence over loginedUser for all three values,
                            // so GetWordList can query with another account without changing the
                            // session.
                            parameters.Add("token", tempAccount == null ? loginedUser.Token : tempAccount.Token);
                            parameters.Add("ralnolin_user_id", tempAccount == null ? loginedUser.Id : tempAccount.Id);
                            parameters.Add("ralnolin_user_token", tempAccount == null ? loginedUser.Token : tempAccount.Token);
                            // industry is the integer of the current update branch, which SetUser
                            // rewrites at login from the account's industry.
                            parameters.Add("industry", Converter.EnumToIntString(setting.Systemd.Publishment.UpdateBranch.GetValues<UpgradeBranches>()));
                            parameters.Add("api_from", AppStatus.ApiFrom);
                            break;
                        }
                    default:
                        break;
                }

                // The return value only reports that an account was present. For medium lines
                // other than the three listed, nothing is added, yet true is still returned.
                return true;
            }

            return false;
        }



        /// <summary>
        /// Requests an Excel export of the given mistakes and returns the file as a Stream typed as
        /// object. Null covers a non-OK code, a body without the expected fields and any exception;
        /// the cause is recorded only in the log.
        /// </summary>
        public static async Task<object> ExportMistakeListExcel(Models.Corrections.CorrectionMistakes.ExportExcelEntities.ExportMistakeItem[] exportMistakeItems, string filename)
        {

            var transcationId = getTranscationId();

            try
            {
                string url = GetUrl("mistakes.export");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();

                var json = JsonConvert.SerializeObject(exportMistakeItems);
                parameters.Add("data_info", json);
                parameters.Add("file_name", filename);
                addParameterToken(ref parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartNewAsync(transcationId, url, parameters).Result;

                string respondResult = string.Empty;
                // The body is decoded explicitly as UTF-8 through a StreamReader, whatever charset
                // the response declares.
                using (var stream = await response.Content.ReadAsStreamAsync())
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                {
                    respondResult = await reader.ReadToEndAsync();
                    Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);
                }

                Newtonsoft.Json.Linq.JObject jo = Newtonsoft.Json.Linq.JObject.Parse(respondResult);
                // The "code" field is read as an integer and compared with QuadalorStatusCodes.OK.
                if (int.Parse(jo["code"].ToString()) == (int)QuadalorStatusCodes.OK)
                {
                    // On success the file arrives base64-encoded in data.file. Converter turns it
                    // into bytes, and then into a Stream built with the requested filename.
                    var base64file = jo["data"]["file"].ToString();
                    var filebytes = Converter.Base64ToBytes(base64file);
                    Stream fileContent = Converter.BytesToStream(filename, filebytes);
                    return fileContent;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
            return null;
        }

        /// <summary>
        /// Uses the same endpoint and payload as ExportMistakeListExcel plus return_type, and
        /// returns the raw response text without parsing it. Exceptions give null.
        /// </summary>
        public static async Task<string> GenerateMistakeListExcel(Models.Corrections.CorrectionMistakes.ExportExcelEntities.ExportMistakeItem[] exportMistakeItems, string filename)
        {

            var transcationId = getTranscationId();
            try
            {
                string url = GetUrl("mistakes.export");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();

                var json = JsonConvert.SerializeObject(exportMistakeItems);
                parameters.Add("data_info", json);
                parameters.Add("file_name", filename);
                parameters.Add("return_type", "1"); //json类型返回
                addParameterToken(ref parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartNewAsync(transcationId, url, parameters).Result;

                var respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);
                return respondResult;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
            return null;
        }

        /// <summary>
        /// Sends the report's summary counts and its list as one raw JSON object and returns the
        /// raw response. Failures are logged and rethrown.
        /// </summary>
        public static async Task<string> GenerateReport(Models.Services.Entities.CorrectReportEntity correctReport)
        {

            var transcationId = getTranscationId();
            try
            {
                string url = GetUrl("mistake.report");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Accept", "*/*"),
                    new KeyValuePair<string, string>("ContentType", "application/json"),
                    new KeyValuePair<string, string>("tranctionId", transcationId)
                };
               

                parameters.Add("reportName", correctReport.reportName);
                parameters.Add("fileName", correctReport.fileName);
                parameters.Add("checkTime", correctReport.checkTime);
                parameters.Add("charNum", correctReport.charNum);
                parameters.Add("imageNum", correctReport.imageNum);
                parameters.Add("textErrorNum", correctReport.textErrorNum);
                parameters.Add("symbolErrorNum", correctReport.symbolErrorNum);
                parameters.Add("formatErrorNum", correctReport.formatErrorNum);
                parameters.Add("contentRiskNum", correctReport.contentRiskNum);
                parameters.Add("knowledgeErrorNum", correctReport.knowledgeErrorNum);
                parameters.Add("tipProposalNum", correctReport.tipProposalNum);
                // The list is serialized together with the rest of the dictionary, so it is nested
                // as JSON in the body instead of being sent as a string.
                parameters.Add("list", correctReport.list);
                var requestJson = JsonConvert.SerializeObject(parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostRawAsync(transcationId, url, requestJson, headers, true).Result;
                var respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);
                return respondResult;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
                throw ex;
            }
        }

        /// <summary>
        /// 公式图片识别接口
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static async Task<List<CorrectionMistake>> FormulaPictureCorrectAsync(Models.Services.Entities.Correction.PictureFormulaCorrectionRequestEntity entity)
        {

            // Sends formula images for checking and turns recognized formulas into
            // CorrectionMistake entries. It returns a list, which may be empty, on success. It
            // returns null on a non-200 status, on an error code whose message has the marker
            // text, or on most exceptions. Other error codes throw HttpRequestException to the
            // caller.
            var transcationId = getTranscationId();
            try
            {
                string url = Service.GetUrl("mistake.correctFormulaPicture");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Accept", "*/*"),
                    new KeyValuePair<string, string>("ContentType", "application/json")
                };
                // A new request entity is built, so only the transaction id and the checked items
                // taken from the input are sent.
                Models.Services.Entities.Correction.PictureFormulaCorrectionRequestEntity uploadEntity = new Models.Services.Entities.Correction.PictureFormulaCorrectionRequestEntity();
                uploadEntity.transactionId = transcationId;
                // The Distinct call compares items by hash, so images that share a hash are sent
                // once. Each response item's hash is later stored as the mistake's Context.
                uploadEntity.listFormulaCheckItemReqDTO = entity.listFormulaCheckItemReqDTO.Distinct((a, b) => a.hash == b.hash).ToList();
                var requestJson = JsonConvert.SerializeObject(uploadEntity);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostRawAsync(transcationId, url, requestJson, headers, false).Result;
                var respondResult = await response.Content.ReadAsStringAsync();

                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Serilog.Log.Information(response.StatusCode.ToString());
                    ApiResult resultv1;
                    CheckResponse<ApiResult>(respondResult, out resultv1);
                    if (resultv1 != null && resultv1.code != QuadalorStatusCodes.OK)
                    {
                        // A message containing the text tested here shows a warning box and
                        // returns null instead of throwing.
                        if (resultv1.GetMessage().Contains("加密狗"))
                        {
                            System.Windows.Forms.MessageBox.Show("加密盘状态异常！", "连接失败",
                                                                          System.Windows.Forms.MessageBoxButtons.OK,
                                                                          System.Windows.Forms.MessageBoxIcon.Warning);
                            return null;
                        }
                        else if (string.IsNullOrEmpty(resultv1.GetMessage()))
                        {
                            Serilog.Log.Warning("服务请求异常，{0}", respondResult);
                            // Both remaining branches throw HttpRequestException. The first catch
                            // below logs it and rethrows it, so callers must handle it.
                            throw new HttpRequestException("服务器忙");
                        }
                        else
                        {
                            Serilog.Log.Warning("服务请求异常，{0}", respondResult);
                            throw new HttpRequestException("服务器忙");
                        }
                    }
                    else
                    {
                        var cresultv1 = JsonConvert.DeserializeObject<Models.Services.Entities.Correction.PictureFormulaCorrectionResponseEntity>(respondResult);
                        if (cresultv1 == null)
                        {
                            return null;
                        }


                        List<CorrectionMistake> tlist = new List<CorrectionMistake>();
                        if (cresultv1.data != null && cresultv1.data.Count > 0)
                        {
                            foreach (var item in cresultv1.data)
                            {
                                CorrectionMistake checkItem = null;

                                {
                                    if (item.resultData != null)
                                    {
                                        // Only items that have result data, come from the
                                        // FormulaImage source type and have status Normal or
                                        // Corrected become mistakes. Everything else is dropped
                                        // without a log entry.
                                        if (item.sourceImageType == ImageAnalyzedType.FormulaImage)
                                        {
                                            if (item.resultData.status == FormulaAnalyzedResult.Normal || item.resultData.status == FormulaAnalyzedResult.Corrected)
                                            {
                                                // PositionStart -1 marks a mistake that is not tied
                                                // to a text offset. Word and the suggestion each
                                                // join a text form and a base64 form with the ┃
                                                // character, so word "w" and base64 form "b" give
                                                // "w┃b". Normal maps to Low confidence and Corrected
                                                // to High, and the single suggestion carries score
                                                // 0.
                                                checkItem = new CorrectionMistake
                                                {
                                                    PositionStart = -1,
                                                    Word = string.Format("{0}┃{1}", item.resultData.word, item.resultData.base64Word),
                                                    Context = item.hash,
                                                    Type = new CommProDto { belongId = Converter.EnumToInt(MistakeTypeAbilities.FormatFormulaCheck), id = MistakeTypeAbilities.FormatFormulaCheck, name = "公式" },
                                                    Explanation = item.resultData.explanation,
                                                    Confidence = item.resultData.status == FormulaAnalyzedResult.Normal ? MistakeCategoryTypes.Low : MistakeCategoryTypes.High,
                                                    Suggestions = item.resultData.status == FormulaAnalyzedResult.Normal || item.resultData.status == FormulaAnalyzedResult.Corrected ? new List<CorrectionMistakeSuggestion>
                    {
                        new CorrectionMistakeSuggestion(string.Format("{0}┃{1}",item.resultData.suggest,item.resultData.base64Suggest),0D)
                    } : new List<CorrectionMistakeSuggestion>()
                                                };
                                            }
                                        }
                                        //公式图片，暂时只算其中的公式部分了
                                    }
                                    else
                                    {
                                        //公式图片，暂时不做其他处理
                                    }
                                    if (checkItem != null)
                                    {
                                        tlist.Add(checkItem);
                                    }
                                    checkItem = null;
                                }
                            }

                        }

                        return tlist;
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                Serilog.Log.Error(ex, transcationId);
                // HttpRequestException, including the ones thrown above, is logged and rethrown.
                // Any other exception is logged and gives null.
                throw ex;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
                return null;
            }
            // Reached when the status is not 200, so an HTTP error yields null, the same as a
            // parse failure.
            return null;
        }


        /// <summary>
        /// Makes the id that tags a request's log lines and is sent with the request. It takes the
        /// declaring type name of the calling method from the stack trace, appends the current
        /// local time as text, and passes the result through EncryptUtil.Sha128.
        /// </summary>
        public static string getTranscationId()
        {
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
            // Frame 0 is this method and frame 1 is the method that called it, so the id depends
            // on where it is called from.
            System.Reflection.MethodBase callerMethod = st.GetFrame(1).GetMethod();
            var curClassName = callerMethod.DeclaringType.Name;

            var transcationId = $"{curClassName}{DateTime.Now.ToString()}";
            transcationId = EncryptUtil.Sha128(transcationId, false);
            return transcationId;
        }

        /// <summary>
        /// Runs a format check on the text for one ability and maps the known item types onto
        /// format mistake kinds. It returns the list, which may be empty, on HTTP 200. It returns
        /// null when the status differs or anything throws, including an unparsable body.
        /// </summary>
        public static async Task<List<CorrectionMistake>> FormatCorrectAsync(string uploadText, string ability)
        {

            var transcationId = getTranscationId();
            try
            {
                string url = Service.GetUrl("mistake.correctFormat");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Accept", "*/*")
                };
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("text", uploadText);
                parameters.Add("ability", ability);
                addParameterToken(ref parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartAsync(transcationId, url, parameters, headers).Result;
                var respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Serilog.Log.Information(response.StatusCode.ToString());
                    ApiResult resultv1;
                    // The parsed result is not used. The call only makes an unparsable body throw
                    // FormatException into the catch, which gives null. A body with an error code
                    // is not rejected here and goes on to be parsed for a checklist.
                    CheckResponse<ApiResult>(respondResult, out resultv1);

                    Serilog.Log.Information(respondResult);
                    var jo = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(respondResult);
                    var cresultv1 = JsonConvert.DeserializeObject<CorrectBriefResultv1>(respondResult);
                    if (cresultv1 == null)
                    {
                        return null;
                    }
                    List<CorrectionMistake> tlist = new List<CorrectionMistake>();

                    // The null-conditional chain returns an empty list when data or checklist is
                    // missing or empty.
                    if (cresultv1?.data?.checklist?.Count > 0)
                    {
                        foreach (var item in cresultv1.data.checklist)
                        {
                            // Items without a type name are skipped before the switch.
                            if (!string.IsNullOrEmpty(item.type.name))
                            {
                                CorrectionMistake mistake = null;
                                // The item's type name chooses the mistake kind. The image, table
                                // and formula labels map to FormatImageSequence,
                                // FormatTableSequence and FormatFormulaSequence. The references
                                // label maps to FormatLiterature, the chapter label to
                                // FormatChapter, and the footnote and endnote labels to
                                // FormatFootnote and FormatEndnote. Every branch sets Normal
                                // confidence and takes belongId from the enum's integer.
                                switch (item.type.name)
                                {
                                    case "图":
                                        mistake = new CorrectionMistake();
                                        mistake.PositionStart = item.position;
                                        mistake.Word = item.word;
                                        mistake.Type = new CommProDto();
                                        mistake.Type.desc = item.type.desc;
                                        mistake.Context = item.context;
                                        mistake.WordHtml = item.wordHtml;
                                        mistake.Confidence = MistakeCategoryTypes.Normal;
                                        mistake.Type.id = MistakeTypeAbilities.FormatImageSequence;
                                        mistake.Type.belongId = Converter.EnumToInt(mistake.Type.id);
                                        mistake.Type.name = "序号";
                                        break;
                                    case "表":
                                        mistake = new CorrectionMistake();
                                        mistake.PositionStart = item.position;
                                        mistake.Word = item.word;
                                        mistake.Type = new CommProDto();
                                        mistake.Type.desc = item.type.desc;
                                        mistake.Context = item.context;
                                        mistake.WordHtml = item.wordHtml;
                                        mistake.Confidence = MistakeCategoryTypes.Normal;
                                        mistake.Type.id = MistakeTypeAbilities.FormatTableSequence;
                                        mistake.Type.belongId = Converter.EnumToInt(mistake.Type.id);
                                        mistake.Type.name = "序号";
                                        break;
                                    case "公式":
                                        mistake = new CorrectionMistake();
                                        mistake.PositionStart = item.position;
                                        mistake.Word = item.word;
                                        mistake.Type = new CommProDto();
                                        mistake.Type.desc = item.type.desc;
                                        mistake.Context = item.context;
                                        mistake.WordHtml = item.wordHtml;
                                        mistake.Confidence = MistakeCategoryTypes.Normal;
                                        mistake.Type.id = MistakeTypeAbilities.FormatFormulaSequence;
                                        mistake.Type.belongId = Converter.EnumToInt(mistake.Type.id);
                                        mistake.Type.name = "序号";
                                        break;
                                    case "参考文献":
                                        mistake = new CorrectionMistake();
                                        mistake.PositionStart = item.position;
                                        mistake.Word = item.word;
                                        mistake.Type = new CommProDto();
                                        mistake.Type.desc = item.type.desc;
                                        mistake.Context = item.context;
                                        mistake.WordHtml = item.wordHtml;
                                        mistake.Confidence = MistakeCategoryTypes.Normal;
                                        mistake.Type.id = MistakeTypeAbilities.FormatLiterature;
                                        mistake.Type.belongId = Converter.EnumToInt(mistake.Type.id);
                                        mistake.Type.name = "文献";
                                        break;
                                    // Besides this case, only the footnote and endnote cases copy
                                    // Extends from the item.
                                    case "章节":
                                        mistake = new CorrectionMistake();
                                        mistake.PositionStart = item.position;
                                        mistake.Word = item.word;
                                        mistake.Type = new CommProDto();
                                        mistake.Type.desc = item.type.desc;
                                        mistake.Context = item.context;
                                        mistake.WordHtml = item.wordHtml;
                                        //使用此字段作为章节jump的内容,2022-03-08 14:57:38
                                        mistake.Extends = item.extends;
                                        mistake.Confidence = MistakeCategoryTypes.Normal;
                                        mistake.Type.id = MistakeTypeAbilities.FormatChapter;
                                        mistake.Type.belongId = Converter.EnumToInt(mistake.Type.id);
                                        mistake.Type.name = "章节";
                                        break;
                                    // Footnotes set PositionEnd equal to PositionStart, which
                                    // gives a zero-length span.
                                    case "脚注":
                                        mistake = new CorrectionMistake();
                                        mistake.PositionStart = item.position;
                                        mistake.PositionEnd = item.position;
                                        mistake.Word = item.word;
                                        mistake.Type = new CommProDto();
                                        mistake.Type.desc = item.type.desc;
                                        mistake.Context = item.context;
                                        mistake.WordHtml = item.wordHtml;
                                        //使用此字段作为脚注jump的内容,2022-03-08 14:57:38
                                        mistake.Extends = item.extends;
                                        mistake.Confidence = MistakeCategoryTypes.Normal;
                                        mistake.Type.id = MistakeTypeAbilities.FormatFootnote;
                                        mistake.Type.belongId = Converter.EnumToInt(mistake.Type.id);
                                        mistake.Type.name = "注释";
                                        break;
                                    // Mirrors the footnote case, including the zero-length span
                                    // and the display name, but uses its own ability id.
                                    case "尾注":
                                        mistake = new CorrectionMistake();
                                        mistake.PositionStart = item.position;
                                        mistake.PositionEnd = item.position;
                                        mistake.Word = item.word;
                                        mistake.Type = new CommProDto();
                                        mistake.Type.desc = item.type.desc;
                                        mistake.Context = item.context;
                                        mistake.WordHtml = item.wordHtml;
                                        mistake.Extends = item.extends;
                                        mistake.Confidence = MistakeCategoryTypes.Normal;
                                        mistake.Type.id = MistakeTypeAbilities.FormatEndnote;
                                        mistake.Type.belongId = Converter.EnumToInt(mistake.Type.id);
                                        mistake.Type.name = "注释";
                                        break;
                                    // Type names not listed above produce no mistake and are left
                                    // out of the list.
                                    default:
                                        break;
                                }
                                if (mistake != null)
                                {
                                    tlist.Add(mistake);
                                }
                                mistake = null;
                            }
                        }
                    }

                    return tlist;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
            return null;
        }

        /// <summary>
        /// 可以读音取值的校对
        /// </summary>
        /// <param name="phoneticText"></param>
        /// <returns></returns>
        public static async Task<object> PhoneticCorrectAsync(string phoneticText)
        {


            // The object result can be a CorrectBriefResult, the ApiResult from CheckResponse when
            // the body has an error code, or null, so callers must test its runtime type. Failures
            // give a CorrectBriefResult with OtherError and a message carrying 001 for HTTP or
            // general errors, or 002 when CheckResponse cannot parse the body.
            var transcationId = getTranscationId();
            var respondResult = string.Empty;
            try
            {
                string url = Service.GetUrl("mistake.correctPhonetic");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Accept", "*/*")
                };
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("text", phoneticText);
                // addParameterToken adds none of the keys set before it, so "text" never collides.
                addParameterToken(ref parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartAsync(transcationId, url, parameters, headers).Result;
                respondResult = await response.Content.ReadAsStringAsync();

                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Serilog.Log.Information(response.StatusCode.ToString());
                    ApiResult resultv1;
                    CheckResponse<ApiResult>(respondResult, out resultv1);
                    // A body with an error code is returned as the ApiResult built by
                    // CheckResponse, which holds only the code and the message.
                    if (resultv1 != null && resultv1.code != QuadalorStatusCodes.OK)
                    {
                        return resultv1;
                    }

                    var cresultv1 = JsonConvert.DeserializeObject<CorrectBriefResultv1>(respondResult);
                    var cresult = new CorrectBriefResult();
                    cresult.quadalorTransactionId = cresultv1.quadalorTransactionId;
                    if (cresultv1 == null)
                    {
                        return null;
                    }
                    if (cresultv1 == null || cresultv1.code == QuadalorStatusCodes.OK)
                    {
                        cresult.code = QuadalorStatusCodes.OK;
                    }
                    else
                    {
                        cresult.code = QuadalorStatusCodes.OtherError;
                    }
                    if (cresultv1 != null && cresultv1.msg.Equals("success"))
                    {
                        cresult.message = "ok";
                    }
                    cresult.articleType = "html";
                    cresult.ability = "1";

                    // The body is parsed a second time as raw JSON so that each checklist entry's
                    // original text can be stored in OriginJson. IgnoreReport later sends that
                    // text back to the server.
                    Newtonsoft.Json.Linq.JObject jsonObj = Newtonsoft.Json.Linq.JObject.Parse(respondResult);
                    var checklist = jsonObj["data"]["checklist"] as Newtonsoft.Json.Linq.JArray;
                    var importantNoteJsons = jsonObj["data"]["important_note"] as Newtonsoft.Json.Linq.JArray;

                    if (cresultv1.data != null && cresultv1.data.checklist != null)
                    {
                        for (var i = 0; i < cresultv1.data.checklist.Count; i++)
                        {
                            var item = cresultv1.data.checklist[i];
                            // Typed and raw lists are paired by index: the typed item at position
                            // i takes the raw JSON object at the same position.
                            var itemJson = checklist[i].ToString();

                            // Entries with an other_index, or whose trimmed wordHtml still
                            // contains a line break, are skipped. Example: " ab\n" trims to "ab"
                            // and is kept, while "a\nb" is dropped.
                            if (string.IsNullOrEmpty(item.other_index) && !item.wordHtml.Trim().Contains('\n'))
                            {
                                // um_error_level passes through ToString and Enum.Parse, which
                                // accepts either a member name or a numeric string. A level of 2
                                // becomes "2" and then the enum value 2. A name that is not a
                                // member throws, and the general catch turns that into a 001
                                // result.
                                var checkItem = new CorrectionMistake
                                {
                                    PositionStart = item.position,
                                    //方框文字居中，需要后处理一下文本
                                    WordHtml = item.wordHtml.Trim(),
                                    Word = item.word,
                                    Context = item.context,
                                    Type = item.type,
                                    Action = item.action,
                                    OriginJson = itemJson,
                                    Reference = item.ragSentences == null ? string.Empty : string.Join($"\r\n", item.ragSentences),
                                    Description = item.referSentences == null ? string.Empty : string.Join($"\r\n", item.referSentences),
                                    RefCount = item.ragSentences == null ? 0 : item.ragSentences.Count(),
                                    ContextInfo = item.contextInfo,
                                    Confidence = (MistakeCategoryTypes)Enum.Parse(typeof(MistakeCategoryTypes), item.um_error_level.ToString()),
                                    ImportantWord = item.importantWordExplanation,
                                    IgnoreType = item.jdt_umignore
                                };


                                // Every suggestion receives the fixed score 99.8; only the polish
                                // methods use scores sent by the server.
                                item.suggest.ForEach(x => checkItem.Suggestions.Add(new CorrectionMistakeSuggestion(x, 99.8)));
                                // Any jdt_umignore other than Disabled marks the mistake as
                                // already handled, with CorrectType Ignore.
                                if (item.jdt_umignore != QuadalorStandardSwitcher.Disabled)
                                {
                                    checkItem.IsCorrect = true;
                                    checkItem.CorrectType = MistakeCorrectTypes.Ignore;
                                }
                                checkItem.SetExplanation(item.explanation, item?.method, item?.type, item?.checkModule);
                                checkItem.SetSpeechData(item.speechData, item.word, item.suggest.FirstOrDefault());
                                checkItem.SetLianghui(item.tags);
                                cresult.checklist.Add(checkItem);
                            }
                        }
                    }

                    return cresult;
                }
                else
                {
                    // A non-200 status returns an OtherError result whose message ends in "001_"
                    // followed by the transaction id, so id "abc" gives "001_abc".
                    var cresult = new CorrectBriefResult();
                    cresult.quadalorTransactionId = transcationId;
                    cresult.message = $"服务请求异常，错误代码：001_{transcationId}";
                    cresult.code = QuadalorStatusCodes.OtherError;
                    return cresult;
                }
            }
            catch (FormatException)
            {
                Serilog.Log.Error("CheckResponse failed");
                // The raw body is uploaded through UploadErrLogAsync, blocking on Result, before
                // the 002 result is returned; the returned upload id is not used.
                var uploadId = UploadErrLogAsync(respondResult).Result;
                var cresult = new CorrectBriefResult();
                cresult.quadalorTransactionId = transcationId;
                cresult.message = $"服务请求异常，错误代码：002_{transcationId}";
                cresult.code = QuadalorStatusCodes.OtherError;
                return cresult;
            }
            catch (Exception ex)
            {
                // Any other exception, including a failed mapping step, gives the same 001 result
                // as a non-200 status.
                Serilog.Log.Error(ex, transcationId);
                var cresult = new CorrectBriefResult();
                cresult.quadalorTransactionId = transcationId;
                cresult.message = $"服务请求异常，错误代码：001_{transcationId}";
                cresult.code = QuadalorStatusCodes.OtherError;
                return cresult;
            }

        }


        /// <summary>
        /// 开始校对，此处校对之前应将文本中的空格全部压成一个空格然后再调用
        /// </summary>
        /// <param name="article"></param>
        /// <param name="ability"></param>
        /// <param name="tocString">合规专用参数</param>
        /// <returns></returns>
        public static async Task<object> CorrectAsync(string article, string ability, string tocString, string taskId = "", string taskPage = "", string path = "", string filename = "", string minimalDuplicate = "")
        {
            // Main proofreading call. It posts the multipart parameters and maps checklist,
            // important_note and filter_checklist into one CorrectBriefResult, and it also updates
            // the user's remaining characters. Like PhoneticCorrectAsync, it may instead return an
            // ApiResult for an error code, null, or an OtherError result carrying 001 or 002 plus
            // the transaction id.
            var transcationId = getTranscationId();
            var respondResult = string.Empty;
            try
            {
                string url = GetUrl("mistake.correct");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("text", article);
                parameters.Add("ability", ability);
                parameters.Add("version", "20210124");
                // On the Offical branch, check_type is "1" only for a logged-in user whose version
                // is one of the two tested below, and "0" otherwise. On every other branch it is
                // "1".
                if (setting.Systemd.Publishment.UpdateBranch.GetValues<UpgradeBranches>() == UpgradeBranches.Offical)
                {
                    if (loginedUser != null && (loginedUser.Version == UserTypeEnum.图书校对正式 || loginedUser.Version == UserTypeEnum.图书校对试用))
                    {
                        parameters.Add("check_type", "1");
                    }
                    else
                    {
                        parameters.Add("check_type", "0");
                    }
                }
                else
                {
                    parameters.Add("check_type", "1");
                }
                // tocString is sent as a one-element JSON array.
                if (!string.IsNullOrEmpty(tocString)) parameters.Add("other_text", JsonConvert.SerializeObject(new[] { tocString }));
                // addParameterToken runs after text, ability, version, check_type and other_text,
                // none of which it sets, so no key collides. Without a logged-in user, no token
                // fields are sent.
                addParameterToken(ref parameters);
                if (!string.IsNullOrEmpty(minimalDuplicate)) parameters.Add("duplicate_content_number", minimalDuplicate);
                // An empty taskId throws before anything is posted; the general catch turns that
                // into an OtherError result with a 001 message.
                if (string.IsNullOrEmpty(taskId)) throw new NullReferenceException("task_id is empty");
                parameters.Add("task_id", taskId);
                // DebugHelper derives the three paragraph fields from taskPage; the format of
                // taskPage is defined there.
                parameters.Add("paragraph_last", DebugHelper.GetIsLastPage(taskPage) ? "1" : "0");
                parameters.Add("paragraph_number", DebugHelper.GetPageNumeber(taskPage));
                parameters.Add("paragraph_total_number", DebugHelper.GetTotalNumber(taskPage));
                // Only the file name part is sent: "docs\a.docx" gives "a.docx", and an empty
                // filename sends an empty string.
                parameters.Add("proof_file_name", Path.GetFileName(filename));
                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartNewAsync(transcationId, url, parameters).Result;

                using (var stream = await response.Content.ReadAsStreamAsync())
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                {
                    respondResult = await reader.ReadToEndAsync();
                    Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);
                }

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Serilog.Log.Information(response.StatusCode.ToString());
                    ApiResult resultv1;
                    CheckResponse<ApiResult>(respondResult, out resultv1);

                    if (resultv1 != null && resultv1.code != QuadalorStatusCodes.OK)
                    {
                        return resultv1;
                    }
                    else
                    {
                        // When path is given, the raw body is appended to that file, followed by a
                        // separator line, so the file accumulates every response. An I/O failure
                        // here falls into the general catch and replaces the whole result with a
                        // 001 error.
                        if (!string.IsNullOrEmpty(path)) File.AppendAllText(path, $"{respondResult}\r\r======================================================================\r");

                        var cresultv1 = JsonConvert.DeserializeObject<CorrectBriefResultv1>(respondResult);
                        var cresult = new CorrectBriefResult();
                        cresult.quadalorTransactionId = cresultv1.quadalorTransactionId;
                        if (cresultv1 == null)
                        {
                            return null;
                        }
                        if (cresultv1 == null || cresultv1.code == QuadalorStatusCodes.OK)
                        {
                            cresult.code = QuadalorStatusCodes.OK;
                        }
                        else
                        {
                            cresult.code = QuadalorStatusCodes.OtherError;
                        }
                        if (cresultv1 != null && cresultv1.msg.Equals("success"))
                        {
                            cresult.message = "ok";
                        }
                        cresult.articleType = "html";
                        cresult.ability = "1";

                        Newtonsoft.Json.Linq.JObject jsonObj = Newtonsoft.Json.Linq.JObject.Parse(respondResult);
                        var checklist = jsonObj["data"]["checklist"] as Newtonsoft.Json.Linq.JArray;
                        var importantNoteJsons = jsonObj["data"]["important_note"] as Newtonsoft.Json.Linq.JArray;

                        if (cresultv1.data != null && cresultv1.data.checklist != null)
                        {
                            for (var i = 0; i < cresultv1.data.checklist.Count; i++)
                            {
                                var item = cresultv1.data.checklist[i];
                                var itemJson = checklist[i].ToString();

                                if (string.IsNullOrEmpty(item.other_index) && !item.wordHtml.Trim().Contains('\n'))
                                {
                                    var checkItem = new CorrectionMistake
                                    {
                                        PositionStart = item.position,
                                        //方框文字居中，需要后处理一下文本
                                        WordHtml = item.wordHtml.Trim(),
                                        Word = item.word,
                                        Context = item.context,
                                        Type = item.type,
                                        Action = item.action,
                                        OriginJson = itemJson,
                                        Reference = item.ragSentences == null ? string.Empty : string.Join($"\r\n", item.ragSentences),
                                        Description = item.referSentences == null ? string.Empty : string.Join($"\r\n", item.referSentences),
                                        RefCount = item.ragSentences == null ? 0 : item.ragSentences.Count(),
                                        ContextInfo = item.contextInfo,
                                        Confidence = (MistakeCategoryTypes)Enum.Parse(typeof(MistakeCategoryTypes), item.um_error_level.ToString()),
                                        ImportantWord = item.importantWordExplanation,
                                        IgnoreType = item.jdt_umignore
                                    };


                                    item.suggest.ForEach(x => checkItem.Suggestions.Add(new CorrectionMistakeSuggestion(x, 99.8)));
                                    if (item.jdt_umignore != QuadalorStandardSwitcher.Disabled)
                                    {
                                        checkItem.IsCorrect = true;
                                        checkItem.CorrectType = MistakeCorrectTypes.Ignore;
                                    }
                                    checkItem.SetExplanation(item.explanation, item?.method, item?.type, item?.checkModule);
                                    checkItem.SetSpeechData(item.speechData, item.word, item.suggest.FirstOrDefault());
                                    checkItem.SetLianghui(item.tags);
                                    cresult.checklist.Add(checkItem);
                                }
                            }
                        }
                        // Important notes use the same filter and mapping as the checklist but go
                        // into cresult.importantnote, with fixed Low confidence and no
                        // ImportantWord.
                        if (cresultv1.data != null && cresultv1.data.important_note != null)
                        {
                            for (var i = 0; i < cresultv1.data.important_note.Count; i++)
                            {
                                var item = cresultv1.data.important_note[i];
                                var itemJson = importantNoteJsons[i].ToString();

                                if (string.IsNullOrEmpty(item.other_index) && !item.wordHtml.Trim().Contains('\n'))
                                {
                                    var checkItem = new CorrectionMistake
                                    {
                                        PositionStart = item.position,
                                        //方框文字居中，需要后处理一下文本
                                        WordHtml = item.wordHtml.Trim(),
                                        Word = item.word,
                                        Context = item.context,
                                        Type = item.type,
                                        Action = item.action,
                                        OriginJson = itemJson,
                                        Reference = item.ragSentences == null ? string.Empty : string.Join($"\r\n", item.ragSentences),
                                        Description = item.referSentences == null ? string.Empty : string.Join($"\r\n", item.referSentences),
                                        RefCount = item.ragSentences == null ? 0 : item.ragSentences.Count(),
                                        ContextInfo = item.contextInfo,
                                        Confidence = MistakeCategoryTypes.Low,
                                        IgnoreType = item.jdt_umignore
                                    };


                                    item.suggest.ForEach(x => checkItem.Suggestions.Add(new CorrectionMistakeSuggestion(x, 99.8)));
                                    if (item.jdt_umignore != QuadalorStandardSwitcher.Disabled)
                                    {
                                        checkItem.IsCorrect = true;
                                        checkItem.CorrectType = MistakeCorrectTypes.Ignore;
                                    }
                                    checkItem.SetExplanation(item.explanation, item?.method, item?.type, item?.checkModule);
                                    checkItem.SetSpeechData(item.speechData, item.word, item.suggest.FirstOrDefault());
                                    checkItem.SetLianghui(item.tags);
                                    cresult.importantnote.Add(checkItem);
                                }
                            }
                        }
                        // Each filter_checklist entry adds nums hidden placeholder mistakes,
                        // without suggestions, to the checklist. PositionStart counts down from -1
                        // across all entries, so placeholders never share an offset with each
                        // other or with real text. Entries with nums 2 and 1 give -1, -2 and then
                        // -3.
                        if (cresultv1.data.filter_checklist != null)
                        {
                            int index = -1;
                            foreach (var item in cresultv1.data.filter_checklist)
                            {
                                for (int i = 0; i < item.nums; i++)
                                {
                                    var checkItem = new CorrectionMistake
                                    {
                                        PositionStart = index,
                                        WordHtml = item.name,
                                        IsShow = false,
                                        Word = item.name,
                                        Type = new CommProDto { belongId = item.type.belongId, desc = item.type.desc, name = item.type.name },
                                        Confidence = (MistakeCategoryTypes)Enum.Parse(typeof(MistakeCategoryTypes), item.um_error_level.ToString()),
                                        Suggestions = new List<CorrectionMistakeSuggestion>()
                                    };
                                    // SetIsPremium receives the entry's total count, so every
                                    // placeholder of one entry gets the same value.
                                    checkItem.SetIsPremium(item.nums);
                                    cresult.checklist.Add(checkItem);
                                    index--;
                                }
                            }
                        }
                        // check_info becomes the result's settlement. For a logged-in user it also
                        // overwrites CharacterResidue with wordleft_nums, so the session's count
                        // follows the server after each check.
                        if (cresultv1.data.check_info != null)
                        {
                            cresult.CheckSettlement = cresultv1.data.check_info;

                            if (LoginedUser != null)
                            {
                                LoginedUser.CharacterResidue = cresultv1.data.check_info.wordleft_nums;
                            }

                        }

                        return cresult;
                    }
                }
                else
                {
                    // Only 4xx statuses upload the body as an error log before the 001 result is
                    // returned. Example: 404 lies in [400, 500) and is uploaded, while 502 is not.
                    if (Converter.EnumToInt(response.StatusCode) >= 400 && Converter.EnumToInt(response.StatusCode) < 500)
                    {
                        var uploadId = UploadErrLogAsync(respondResult).Result;
                    }
                    var cresult = new CorrectBriefResult();
                    cresult.quadalorTransactionId = transcationId;
                    cresult.message = $"服务请求异常，错误代码：001_{transcationId}";
                    cresult.code = QuadalorStatusCodes.OtherError;
                    return cresult;
                }
            }
            catch (FormatException)
            {
                Serilog.Log.Error("CheckResponse failed");
                var uploadId = UploadErrLogAsync(respondResult).Result;

                var cresult = new CorrectBriefResult();
                cresult.quadalorTransactionId = transcationId;
                cresult.message = $"服务请求异常，错误代码：002_{transcationId}";
                cresult.code = QuadalorStatusCodes.OtherError;
                return cresult;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
                var cresult = new CorrectBriefResult();
                cresult.quadalorTransactionId = transcationId;
                cresult.message = $"服务请求异常，错误代码：001_{transcationId}";
                cresult.code = QuadalorStatusCodes.OtherError;
                return cresult;
            }

        }

        /// <summary>
        /// Starts a polish run on the text. The server may answer with results at once or, with
        /// data.async true, with a task id that the caller polls through GetPolishProgressAsync and
        /// can cancel with StopPolishAsync. Return values and error codes follow CorrectAsync.
        /// </summary>
        public static async Task<object> PolishAsync(string article, string path = "")
        {
            var transcationId = getTranscationId();
            var respondResult = string.Empty;

            try
            {
                string url = GetUrl("polish.start");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("text", article);
                addParameterToken(ref parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartAsync(transcationId, url, parameters).Result;

                respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Serilog.Log.Information(response.StatusCode.ToString());
                    ApiResult resultv1;
                    CheckResponse<ApiResult>(respondResult, out resultv1);

                    if (resultv1 != null && resultv1.code != QuadalorStatusCodes.OK)
                    {
                        // A message with the marker text tested here also shows a warning box; the
                        // ApiResult is returned in both cases.
                        if (resultv1.GetMessage().Contains("加密狗"))
                        {
                            System.Windows.Forms.MessageBox.Show("加密盘状态异常！", "连接失败",
                                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                                            System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        return resultv1;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(path)) File.AppendAllText(path, $"{respondResult}\r\r======================================================================\r");

                        var jsonObj = Newtonsoft.Json.Linq.JObject.Parse(respondResult);


                        var cresultv1 = JsonConvert.DeserializeObject<CorrectBriefResultv1>(respondResult);
                        var cresult = new CorrectBriefResult { quadalorTransactionId = cresultv1.quadalorTransactionId };
                        if (cresultv1 == null)
                        {
                            return null;
                        }
                        if (cresultv1 == null || cresultv1.code == QuadalorStatusCodes.OK)
                        {
                            cresult.code = QuadalorStatusCodes.OK;
                        }
                        else
                        {
                            cresult.code = QuadalorStatusCodes.OtherError;
                        }
                        if (cresultv1 != null && cresultv1.msg.Equals("success"))
                        {
                            cresult.message = "ok";
                        }
                        cresult.articleType = "html";
                        cresult.ability = "1";
                        List<CorrectionMistake> tlist = new List<CorrectionMistake>();

                        // In the async case the result gets the async flag and the task_id, and
                        // any checklist in the same response is still mapped below.
                        if (cresultv1.data != null && cresultv1.data.async == true)
                        {
                            cresult.async = true;
                            cresult.task_id = cresultv1.data.task_id;

                        }

                        if (cresultv1.data != null && cresultv1.data.checklist != null)
                        {
                            var checklist = jsonObj["data"]["checklist"] as Newtonsoft.Json.Linq.JArray;

                            for (var i = 0; i < cresultv1.data.checklist.Count; i++)
                            {
                                var item = cresultv1.data.checklist[i];
                                var itemJson = checklist[i].ToString();

                                if (string.IsNullOrEmpty(item.other_index) && !item.wordHtml.Trim().Contains('\n'))
                                {
                                    var checkItem = new CorrectionMistake
                                    {
                                        PositionStart = item.position,
                                        //方框文字居中，需要后处理一下文本
                                        WordHtml = item.wordHtml.Trim(),
                                        Word = item.word,
                                        Context = item.context,
                                        Type = item.type,
                                        OriginJson = itemJson,
                                        ContextInfo = item.contextInfo,
                                        Confidence = (MistakeCategoryTypes)Enum.Parse(typeof(MistakeCategoryTypes), item.um_error_level.ToString()),
                                    };


                                    // Each server score is paired with the suggestion at the same
                                    // index, and WithIndex yields (score, index) tuples here.
                                    // Example: suggestScore [0.9, 0.4] and suggest ["a", "b"] give
                                    // ("a", 0.9) and ("b", 0.4). A suggest list shorter than
                                    // suggestScore throws, and the general catch returns a 001
                                    // result.
                                    foreach (var tuple in item.suggestScore.WithIndex())
                                    {
                                        var score = tuple.Item1;
                                        var index = tuple.Item2;
                                        checkItem.Suggestions.Add(new CorrectionMistakeSuggestion(item.suggest[index], score));
                                    }
                                    checkItem.SetExplanation(item.explanation, item?.method, item?.type, item?.checkModule);
                                    checkItem.SetSpeechData(item.speechData, item.word, item.suggest.FirstOrDefault());
                                    checkItem.SetLianghui(item.tags);
                                    tlist.Add(checkItem);
                                }
                            }
                        }
                        if (cresultv1.data.check_info != null)
                        {
                            cresult.CheckSettlement = cresultv1.data.check_info;
                            // It is skipped when no user is logged in.
                            if (LoginedUser != null)
                            {
                                LoginedUser.CharacterResidue = cresultv1.data.check_info.wordleft_nums;
                            }
                        }

                        // The built list replaces the result's checklist in a single assignment.
                        cresult.checklist = tlist;
                        return cresult;
                    }
                }
                else
                {
                    if (Converter.EnumToInt(response.StatusCode) >= 400 && Converter.EnumToInt(response.StatusCode) < 500)
                    {
                        var uploadId = UploadErrLogAsync(respondResult).Result;
                    }
                    var cresult = new CorrectBriefResult();
                    cresult.quadalorTransactionId = transcationId;
                    cresult.message = $"服务请求异常，错误代码：001_{transcationId}";
                    cresult.code = QuadalorStatusCodes.OtherError;
                    return cresult;
                }
            }
            catch (FormatException)
            {
                Serilog.Log.Error("CheckResponse failed");
                var uploadId = UploadErrLogAsync(respondResult).Result;
                var cresult = new CorrectBriefResult();
                cresult.quadalorTransactionId = transcationId;
                cresult.message = $"服务请求异常，错误代码：002_{transcationId}";
                cresult.code = QuadalorStatusCodes.OtherError;
                return cresult;
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
                var cresult = new CorrectBriefResult();
                cresult.quadalorTransactionId = transcationId;
                cresult.message = $"服务请求异常，错误代码：001_{transcationId}";
                cresult.code = QuadalorStatusCodes.OtherError;
                return cresult;
            }
        }

        /// <summary>
        /// Polls a polish task. It returns the percentage as text while the task runs, a
        /// CorrectBriefResult once a checklist arrives, the ApiResult when the body has an error
        /// code, and null on a non-200 status or any exception.
        /// </summary>
        public static async Task<object> GetPolishProgressAsync(string taskId)
        {
            var transcationId = getTranscationId();
            try
            {
                string url = GetUrl("polish.getProgress");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("task_id", taskId);
                // type_id and async are sent as the integer 1, and StopPolishAsync sends the same
                // async value.
                parameters.Add("type_id", 1);
                parameters.Add("async", 1);
                addParameterToken(ref parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartAsync(transcationId, url, parameters).Result;

                var respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Serilog.Log.Information(response.StatusCode.ToString());
                    ApiResult resultv1;
                    CheckResponse<ApiResult>(respondResult, out resultv1);

                    if (resultv1 != null && resultv1.code != QuadalorStatusCodes.OK)
                    {
                        if (resultv1.GetMessage().Contains("加密狗"))
                        {
                            System.Windows.Forms.MessageBox.Show("加密盘状态异常！", "连接失败",
                                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                                            System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        return resultv1;
                    }
                    else
                    {
                        var jsonObj = Newtonsoft.Json.Linq.JObject.Parse(respondResult);


                        var cresultv1 = JsonConvert.DeserializeObject<PolishResult>(respondResult);
                        var cresult = new CorrectBriefResult { quadalorTransactionId = cresultv1.quadalorTransactionId };
                        if (cresultv1 == null)
                        {
                            return null;
                        }
                        if (cresultv1 == null || cresultv1.code == QuadalorStatusCodes.OK)
                        {
                            cresult.code = QuadalorStatusCodes.OK;
                        }
                        else
                        {
                            cresult.code = QuadalorStatusCodes.OtherError;
                        }
                        if (cresultv1 != null && cresultv1.msg.Equals("success"))
                        {
                            cresult.message = "ok";
                        }
                        cresult.articleType = "html";
                        cresult.ability = "1";
                        List<CorrectionMistake> tlist = new List<CorrectionMistake>();

                        // Progress without a checklist returns the percent string with trailing
                        // '%' characters removed, so "45%" becomes "45". It stays a string for the
                        // caller to parse.
                        if (cresultv1.data != null && cresultv1.data.progress != null && cresultv1.data.checklist == null)
                        {
                            var progress = cresultv1.data.progress.percent;
                            return progress.TrimEnd('%');
                        }
                        if (cresultv1.data != null && cresultv1.data.checklist != null)
                        {
                            var checklist = jsonObj["data"]["checklist"] as Newtonsoft.Json.Linq.JArray;

                            for (var i = 0; i < cresultv1.data.checklist.Count; i++)
                            {
                                var item = cresultv1.data.checklist[i];
                                var itemJson = checklist[i].ToString();

                                if (string.IsNullOrEmpty(item.other_index) && !item.wordHtml.Trim().Contains('\n'))
                                {
                                    var checkItem = new CorrectionMistake
                                    {
                                        PositionStart = item.position,
                                        //方框文字居中，需要后处理一下文本
                                        WordHtml = item.wordHtml.Trim(),
                                        Word = item.word,
                                        Context = item.context,
                                        Type = item.type,
                                        OriginJson = itemJson,
                                        ContextInfo = item.contextInfo,
                                        Confidence = (MistakeCategoryTypes)Enum.Parse(typeof(MistakeCategoryTypes), item.um_error_level.ToString()),
                                    };

                                    foreach (var tuple in item.suggestScore.WithIndex())
                                    {
                                        var score = tuple.Item1;
                                        var index = tuple.Item2;
                                        checkItem.Suggestions.Add(new CorrectionMistakeSuggestion(item.suggest[index], score));
                                    }
                                    checkItem.SetExplanation(item.explanation, item?.method, item?.type, item?.checkModule);
                                    checkItem.SetSpeechData(item.speechData, item.word, item.suggest.FirstOrDefault());
                                    checkItem.SetLianghui(item.tags);
                                    tlist.Add(checkItem);
                                }
                            }
                        }
                        if (cresultv1.data.check_info != null)
                        {
                            cresult.CheckSettlement = cresultv1.data.check_info;
                            if (LoginedUser != null)
                            {
                                LoginedUser.CharacterResidue = cresultv1.data.check_info.wordleft_nums;
                            }
                        }

                        cresult.checklist = tlist;
                        return cresult;
                    }
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }

            return null;
        }

        /// <summary>
        /// Asks the server to stop a polish task. Nothing is returned and every failure is logged
        /// here, so callers cannot tell whether the stop succeeded.
        /// </summary>
        public static async Task StopPolishAsync(string taskId)
        {
            var transcationId = getTranscationId();
            try
            {
                string url = GetUrl("polish.stop");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("task_id", taskId);
                parameters.Add("async", 1);
                addParameterToken(ref parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartAsync(transcationId, url, parameters).Result;

                var respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Serilog.Log.Information(response.StatusCode.ToString());
                    ApiResult resultv1;
                    CheckResponse<ApiResult>(respondResult, out resultv1);

                    if (resultv1 != null && resultv1.code != QuadalorStatusCodes.OK)
                    {
                        if (resultv1.GetMessage().Contains("加密狗"))
                        {
                            System.Windows.Forms.MessageBox.Show("加密盘状态异常！", "连接失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // Other error codes show the server message in a box and throw
                            // HttpRequestException. The catch of this same method logs it, so it
                            // never reaches the caller.
                            System.Windows.Forms.MessageBox.Show(resultv1.GetMessage() ?? "", "连接失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            throw new HttpRequestException(resultv1.GetMessage());
                        }
                    }
                    var cresult = JsonConvert.DeserializeObject<PolishResult>(respondResult);
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
        }

        /// <summary>
        /// Deserializes the body into T and logs the type name with the transaction id. A new T is
        /// created first, so a failed parse still leaves a fresh instance in result and only adds a
        /// log entry.
        /// </summary>
        private static void RecordSessionId<T>(string responseJson, out T result)
        {
            var t = typeof(T);
            result = (T)t.Assembly.CreateInstance(t.FullName);
            try
            {
                result = JsonConvert.DeserializeObject<T>(responseJson);
                var apiResult = result as ApiResult;
                Serilog.Log.Information("Outer object name: {0}, RequestID: {1}", result.GetType().Name, apiResult.quadalorTransactionId);
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "Can not record session ID.");
            }
        }


        /// <summary>
        /// Turns a login response into the session. For accounts other than the version tested
        /// below, the account's industry decides the update branch. That branch later drives the
        /// industry and check_type parameters.
        /// </summary>
        private static UserAuthResult SetUser(UserAuthResultv1 userAuth)
        {
            var setting = GetSetting();
            // The session user is cleared first, so a login with a non-OK code leaves no user
            // logged in.
            loginedUser = null;
            var result = new UserAuthResult();
            // The result copies code and message in every case; only an OK code sets its account.
            result.code = userAuth.code;
            result.message = userAuth.GetMessage();
            if (userAuth.code == QuadalorStatusCodes.OK)
            {
                loginedUser = new Account();
                var bizLine = setting.Systemd.BizLine.GetValues<BizLines>();
                // The OEM business line uses data.token, and every other line uses
                // ralnolin_user_token.
                loginedUser.Token = bizLine == BizLines.JdtOem ? userAuth.data.token : userAuth.data.ralnolin_user_token;
                loginedUser.Name = userAuth.data.user_screen_name;
                loginedUser.Version = userAuth.data.version;
                loginedUser.CharacterResidue = userAuth.data.max_text_num;
                loginedUser.MaxTextNumRestrict = userAuth.data.word_num_once; ;
                loginedUser.Id = userAuth.data.ralnolin_user_id;
                if (loginedUser.Version != UserTypeEnum.演示版账户)
                {
                    // An industry equal to the PublishmentIndustry integer selects that branch;
                    // any other value, zero included, selects Offical.
                    switch (userAuth.data.Industry)
                    {
                        case (int)UpgradeBranches.PublishmentIndustry:
                            {
                                setting.Systemd.Publishment.UpdateBranch.Values = UpgradeBranches.PublishmentIndustry.ToString();
                                break;
                            }
                        default:
                            {
                                setting.Systemd.Publishment.UpdateBranch.Values = UpgradeBranches.Offical.ToString();
                                break;
                            }
                    }

                    // The changed branch is handed to SettingHelper.Save right away, before the
                    // result is returned.
                    SettingHelper.Save();
                }


                result.account = loginedUser;
            }
            return result;
        }


        /// <summary>
        /// Refreshes the session account's version and quotas from the equity endpoint. loginedUser
        /// must be set: without one, building the parameters throws, and the exception is logged
        /// and rethrown. A non-200 status gives null. An error code gives a result without an
        /// account and leaves the session unchanged.
        /// </summary>
        public static async Task<UserAuthResult> PostEquities()
        {
            var transcationId = getTranscationId();
            try
            {
                var url = GetUrl("user.getEquity");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("ralnolin_user_id", loginedUser.Id);
                parameters.Add("ralnolin_user_token", loginedUser.Token);
                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartAsync(transcationId, url, parameters).Result;
                var respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var result = new UserAuthResult();
                    CheckResponse<Models.Accounts.EquityResponseEntity>(respondResult, out Models.Accounts.EquityResponseEntity userAuth);

                    result.code = userAuth.code;
                    result.message = userAuth.GetMessage();
                    if (userAuth.code == QuadalorStatusCodes.OK)
                    {
                        // Only these four fields change, so the token, id and name from login
                        // stay. SetUserEquities is not called here, so the display flags keep
                        // their values from the last login even if the version changed.
                        loginedUser.Version = userAuth.data.user_info.version;
                        loginedUser.MaxTextNumRestrict = userAuth.data.num_info.text_once_num;
                        loginedUser.CharacterResidue = userAuth.data.num_info.text_rest_num;
                        loginedUser.LetterResidue = userAuth.data.num_info.book_rest_num;
                        result.account = loginedUser;
                    }

                    return result;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
                throw;
            }
            return null;
        }

        /// <summary>
        /// Derives display flags from the user's version. All four flags are reset first, so
        /// calling it again gives the same flags for the same version. For versions not listed,
        /// only ShowStandardButton is on. Does nothing when no user is logged in.
        /// </summary>
        public static void SetUserEquities()
        {
            if (loginedUser != null)
            {
                loginedUser.ShowEquities = false;
                loginedUser.ShowStandardButton = true;
                loginedUser.ShowLetterEquities = false;
                loginedUser.ShowLetterButton = false;
                switch (loginedUser.Version)
                {
                    case UserTypeEnum.无限制用户:
                        // This version gets MaxTextNumRestrict -999 in place of the value received
                        // from the server.
                        LoginedUser.MaxTextNumRestrict = -999;
                        break;
                    case UserTypeEnum.体验版:
                    case UserTypeEnum.试用版:
                    case UserTypeEnum.演示版账户:
                        LoginedUser.ShowEquities = true;
                        break;
                    case UserTypeEnum.图书校对试用:
                    case UserTypeEnum.图书校对正式:
                        LoginedUser.ShowLetterEquities = true;
                        break;
                    case UserTypeEnum.TrialEducationalIndustry:
                    case UserTypeEnum.OfficialEducationalIndustry:
                        LoginedUser.ShowEquities = true;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Password login. It returns the UserAuthResult from SetUser on HTTP 200, whatever the
        /// code in the body. It returns null on another status or any exception, including a
        /// missing mapping. Only the status is logged here, not the body.
        /// </summary>
        public static async Task<object> Login(string email, string password)
        {

            var transcationId = getTranscationId();
            try
            {
                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClientHelper = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                // On the JdtOem line, the product identity comes from ApplicationIdentity, or from
                // ProductEnglish when that is empty. productModule is sent only if the identity
                // parses as an OEMBranches name or number.
                if (setting.Systemd.BizLine.GetValues<BizLines>() == BizLines.JdtOem)
                {
                    var oemEnumString = string.IsNullOrEmpty(setting.Systemd.ApplicationIdentity.Values) ? setting.Systemd.ProductEnglish.Values : setting.Systemd.ApplicationIdentity.Values;
                    if (Enum.TryParse(oemEnumString, out OEMBranches branch))
                    {
                        parameters.Add("productModule", Converter.EnumToIntString(branch));
                    }
                }
                parameters.Add("user_name", email);
                parameters.Add("pass_word", password);
                parameters.Add("login_type", AppStatus.ApiFrom);
                parameters.Add("ralnolin_user_token", password);
                httpClientHelper.SetSecurityProtocol(transcationId, securityProtocol);
                var url = GetUrl("login.login");
                var response = httpClientHelper.PostMultiPartAsync(transcationId, url, parameters).Result;
                var respondResult = response.Content.ReadAsStringAsync().Result;
                Serilog.Log.Information("Transcation: {0}, status: {1}.", transcationId, response.StatusCode);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // A body that parses to null leaves userAuth null. SetUser then throws, and
                    // the catch turns that into null.
                    CheckResponse<UserAuthResultv1>(respondResult, out UserAuthResultv1 userAuth);

                    // SetUser must run before SetUserEquities, which reads the loginedUser just
                    // built. After a failed login the second call finds no user and does nothing.
                    var result = SetUser(userAuth);
                    SetUserEquities();

                    return result;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
            return null;
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        /// <returns></returns>
        public static async Task<ApiResult> LogOut()
        {
            // loginedUser must be set, since its token and id are read while the parameters are
            // built; without one, the exception is logged and null is returned. On HTTP 200 the
            // ApiResult from CheckResponse is returned, otherwise null.
            var transcationId = getTranscationId();
            try
            {
                var url = GetUrl("log.out");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClientHelper = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                if (setting.Systemd.BizLine.GetValues<BizLines>() == BizLines.JdtOem)
                {
                    var oemEnumString = string.IsNullOrEmpty(setting.Systemd.ApplicationIdentity.Values) ? setting.Systemd.ProductEnglish.Values : setting.Systemd.ApplicationIdentity.Values;
                    if (Enum.TryParse(oemEnumString, out OEMBranches branch))
                    {
                        parameters.Add("productModule", Converter.EnumToIntString(branch));
                    }
                }
                parameters.Add("token", loginedUser.Token);
                parameters.Add("login_type", AppStatus.ApiFrom);
                parameters.Add("api_from", AppStatus.ApiFrom);
                parameters.Add("ralnolin_user_token", loginedUser.Token);
                parameters.Add("ralnolin_user_id", loginedUser.Id);
                httpClientHelper.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClientHelper.PostMultiPartAsync(transcationId, url, parameters).Result;
                var respondResult = response.Content.ReadAsStringAsync().Result;
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    CheckResponse<ApiResult>(respondResult, out ApiResult userAuth);

                    return userAuth;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
            return null;
        }

        /// <summary>
        /// 微信授权登录
        /// </summary>
        /// <param name="WXCode"></param>
        /// <returns></returns>
        public static async Task<UserAuthResult> LoginByWXCode(string WXCode)
        {
            // The authorization code replaces user name and password. OEM handling, result mapping
            // and null cases match Login.
            var transcationId = getTranscationId();
            try
            {
                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClientHelper = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                if (setting.Systemd.BizLine.GetValues<BizLines>() == BizLines.JdtOem)
                {
                    var oemEnumString = string.IsNullOrEmpty(setting.Systemd.ApplicationIdentity.Values) ? setting.Systemd.ProductEnglish.Values : setting.Systemd.ApplicationIdentity.Values;
                    if (Enum.TryParse(oemEnumString, out OEMBranches branch))
                    {
                        parameters.Add("productModule", Converter.EnumToIntString(branch));
                    }
                }
                parameters.Add("code", WXCode);
                parameters.Add("api_from", AppStatus.ApiFrom);
                parameters.Add("login_type", AppStatus.ApiFrom);
                httpClientHelper.SetSecurityProtocol(transcationId, securityProtocol);
                var url = GetUrl("login.loginByWX");
                var response = httpClientHelper.PostMultiPartAsync(transcationId, url, parameters).Result;

                var respondResult = response.Content.ReadAsStringAsync().Result;
                Serilog.Log.Information("Transcation: {0}, status: {1}.", transcationId, response.StatusCode);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    CheckResponse<UserAuthResultv1>(respondResult, out UserAuthResultv1 userAuth);

                    var result = SetUser(userAuth);
                    SetUserEquities();

                    return result;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
            return null;
        }

        /// <summary>
        /// 微信未绑定手机号请求 绑定手机号
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="smsCode"></param>
        /// <returns></returns>
        public static async Task<UserAuthResult> LoginByWXCodeBindPhone(string mobile, string smsCode, string token)
        {
            // Uses the token passed by the caller, not a session token, to bind the phone, and
            // then logs that account in through SetUser and SetUserEquities.
            var transcationId = getTranscationId();
            try
            {
                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClientHelper = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                if (setting.Systemd.BizLine.GetValues<BizLines>() == BizLines.JdtOem)
                {
                    var oemEnumString = string.IsNullOrEmpty(setting.Systemd.ApplicationIdentity.Values) ? setting.Systemd.ProductEnglish.Values : setting.Systemd.ApplicationIdentity.Values;
                    if (Enum.TryParse(oemEnumString, out OEMBranches branch))
                    {
                        parameters.Add("productModule", Converter.EnumToIntString(branch));
                    }
                }
                parameters.Add("mobile", mobile);
                parameters.Add("smsCode", smsCode);
                parameters.Add("token", token);
                parameters.Add("api_from", AppStatus.ApiFrom);
                parameters.Add("login_type", AppStatus.ApiFrom);

                httpClientHelper.SetSecurityProtocol(transcationId, securityProtocol);
                var url = GetUrl("login.bindPhone");
                var response = httpClientHelper.PostMultiPartAsync(transcationId, url, parameters).Result;
                var respondResult = response.Content.ReadAsStringAsync().Result;
                Serilog.Log.Information("Transcation: {0}, status: {1}.", transcationId, response.StatusCode);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    CheckResponse<UserAuthResultv1>(respondResult, out UserAuthResultv1 userAuth);

                    var result = SetUser(userAuth);
                    SetUserEquities();
                    return result;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
            return null;
        }

        /// <summary>
        /// 短信登录
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="smsCode"></param>
        /// <returns></returns>
        public static async Task<UserAuthResult> LoginBySMSCode(string mobile, string smsCode)
        {
            // Request shape and result handling match the other login methods, with mobile and
            // smsCode as the credentials.
            var transcationId = getTranscationId();
            try
            {
                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClientHelper = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                if (setting.Systemd.BizLine.GetValues<BizLines>() == BizLines.JdtOem)
                {
                    var oemEnumString = string.IsNullOrEmpty(setting.Systemd.ApplicationIdentity.Values) ? setting.Systemd.ProductEnglish.Values : setting.Systemd.ApplicationIdentity.Values;
                    if (Enum.TryParse(oemEnumString, out OEMBranches branch))
                    {
                        parameters.Add("productModule", Converter.EnumToIntString(branch));
                    }
                }
                parameters.Add("mobile", mobile);
                parameters.Add("smsCode", smsCode);
                parameters.Add("api_from", AppStatus.ApiFrom);
                parameters.Add("login_type", AppStatus.ApiFrom);

                httpClientHelper.SetSecurityProtocol(transcationId, securityProtocol);
                var url = GetUrl("login.loginBySmsCode");
                var response = httpClientHelper.PostMultiPartAsync(transcationId, url, parameters).Result;
                var respondResult = response.Content.ReadAsStringAsync().Result;
                Serilog.Log.Information("Transcation: {0}, status: {1}.", transcationId, response.StatusCode);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    CheckResponse<UserAuthResultv1>(respondResult, out UserAuthResultv1 userAuth);

                    var result = SetUser(userAuth);
                    SetUserEquities();
                    return result;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
            return null;
        }

        /// <summary>
        /// 请求 发送短信验证码
        /// </summary>
        /// <param name="Mobile"></param>
        /// <param name="SMSType"></param>
        /// <returns></returns>
        public static async Task<UserAuthResult> GetSMSCode(string Mobile, string SMSType)
        {
            // Goes through Util.HttpClient instead of HttpClientHelper and passes 100000 as the
            // timeout argument. The method contains no await, so it finishes synchronously before
            // its Task is returned. Nothing is caught, so GetUrl and parse failures reach the
            // caller.
            HttpRequest request = new HttpRequest(GetUrl("login.getSMSCode"));
            request.Params.Add("mobile", Mobile);
            request.Params.Add("smsType", SMSType);
            request.Params.Add("api_from", AppStatus.ApiFrom);
            HttpResponse response = Util.HttpClient.Post(request, 100000);
            if (response != null && response.StatusCode == 200)
            {
                var responseJson = response.ResponseText;
                CheckResponse<UserAuthResultv1>(responseJson, out UserAuthResultv1 userAuth);

                // Only code and message are copied; the session user is not changed.
                var result = new UserAuthResult();
                result.code = userAuth.code;
                result.message = userAuth.GetMessage();

                return result;
            }

            return null;
        }

        public static async Task<ApiResult> GetEmailCode(string email)
        {
            // Same pattern as GetSMSCode for an email code. Returns the ApiResult from
            // CheckResponse, or null on a non-200 status.
            HttpRequest request = new HttpRequest(GetUrl("login.internalSendEmail"));
            request.Params.Add("email", email);
            request.Params.Add("api_from", AppStatus.ApiFrom);
            HttpResponse response = Util.HttpClient.Post(request, 100000);
            if (response != null && response.StatusCode == 200)
            {
                var responseJson = response.ResponseText;
                CheckResponse<ApiResult>(responseJson, out ApiResult userAuth);

                return userAuth;
            }
            return null;
        }


        /// <summary>
        /// 根据权限跳转对应页面
        /// </summary>
        /// <param name="type"></param>
        public static async Task<object> TokenAuthentication(TokenAuthenticationTargetTypes type)
        {
            // Asks for a login URL for the given target type. Returns the ApiTokenAuthentication
            // when it has a non-empty login_url, otherwise null. A response without data throws
            // and also ends as null.
            var transcationId = getTranscationId();
            try
            {
                string url = GetUrl("login.tokenAuthentication");

                var setting = GetSetting();
                var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

                var httpClient = WebHandler.HttpClientHelper.GetInstance();
                Dictionary<string, object> parameters = new Dictionary<string, object>();

                // href_type is the integer value of the target type enum.
                parameters.Add("href_type", Converter.EnumToInt(type));
                if (setting.Systemd.BizLine.GetValues<BizLines>() == BizLines.JdtOem)
                {
                    // appid puts "jdt-" in front of the identity, so identity "abc" gives
                    // "jdt-abc". ApplicationIdentity is read with ?. here, so a missing entry
                    // falls back to ProductEnglish.
                    var appid = $"jdt-{(string.IsNullOrEmpty(setting.Systemd.ApplicationIdentity?.Values) ? setting.Systemd.ProductEnglish.Values : setting.Systemd.ApplicationIdentity.Values)}";
                    parameters.Add("appid", appid);
                }
                addParameterToken(ref parameters);

                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartAsync(transcationId, url, parameters).Result;

                var respondResult = await response.Content.ReadAsStringAsync();
                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Serilog.Log.Information(response.StatusCode.ToString());
                    ApiResult resultv1;
                    CheckResponse<ApiResult>(respondResult, out resultv1);

                    var result = JsonConvert.DeserializeObject<Models.Accounts.ApiTokenAuthentication>(respondResult);
                    if (result != null && !string.IsNullOrEmpty(result.data.login_url))
                    {
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }
            return null;
        }


        /// <summary>
        /// 获取字账号下的敏度词列表信息
        /// </summary>
        /// <param name="wordType"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public static async Task<Models.CustomWords.CustomWordListResult> GetWordList(CustomizeWordTypes wordType, string search = "", Account tempAccount = null)
        {
            // URL, transaction id and settings are prepared outside the try, so a missing mapping
            // throws to the caller. The id hashes the URL and the time instead of coming from
            // getTranscationId.
            var requestUrl = GetUrl("customWord.get");
            var transcationId = EncryptUtil.Sha128($"{requestUrl}|{DateTime.Now.ToString()}", false);


            var setting = GetSetting();
            var securityProtocol = setting.Systemd.Network.UsingTLS.GetValues<SecurityProtocolType>();

            var httpClient = WebHandler.HttpClientHelper.GetInstance();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            try
            {
                // Paging is fixed at page "1" with totalPage "100", and only that first page is
                // requested.
                parameters.Add("page", "1");
                parameters.Add("search_word", search);
                parameters.Add("totalPage", "100");
                parameters.Add("word_type", Converter.EnumToIntString(wordType));
                // Without a session user or a tempAccount, no request is sent and null is
                // returned.
                if (!addParameterToken(ref parameters, tempAccount))
                {
                    return null;
                }
                httpClient.SetSecurityProtocol(transcationId, securityProtocol);
                var response = httpClient.PostMultiPartAsync(transcationId, requestUrl, parameters).Result;
                var respondResult = await response.Content.ReadAsStringAsync();

                Serilog.Log.Information("Transcation: {0}, response: {1}.", transcationId, respondResult);

                if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Serilog.Log.Information(response.StatusCode.ToString());
                    ApiResult resultv1;
                    CheckResponse<ApiResult>(respondResult, out resultv1);

                    var result = JsonConvert.DeserializeObject<Models.CustomWords.CustomWordListResult>(respondResult);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, transcationId);
            }


            return null;
        }

        public static async Task<List<string>> SearchOrganization(string keyWord)
        {
            // Searches organizations by keyword through Util.HttpClient. Returns data on an OK
            // code, an empty list on any other code and null on a non-200 status. Exceptions are
            // not caught.
            HttpRequest request = new HttpRequest(GetUrl("premium.searchOrg"));
            request.Params.Add("keyword", keyWord);
            HttpResponse response = Util.HttpClient.Post(request, 100000);
            if (response != null && response.StatusCode == 200)
            {
                var responseJson = response.ResponseText;
                CheckResponse<OriganizationCollectionResult>(responseJson, out OriganizationCollectionResult organizationResult);

                var result = new List<string>();
                if (organizationResult.code == QuadalorStatusCodes.OK)
                {
                    result = organizationResult.data;
                }
                return result;
            }

            return null;
        }

        /// <summary>
        /// Submits an upgrade application form-encoded with project "jdt". It succeeds when the
        /// body's code is OK. Optional fields are omitted when empty. Nothing here catches
        /// exceptions, and a new HttpClient is created per call.
        /// </summary>
        public static bool ApplyUpgradeForm(string textName, string txtMobile, string txtCompany, string demand = "", string province = "", string industry = "", string department = "", UpgradeApplyType applyType = UpgradeApplyType.Formal, UpgradeCueType cueType = UpgradeCueType.Offical)
        {
            // status becomes true only on a 200 response whose code is OK; every other outcome
            // returns false unless an exception escapes.
            bool status = false;
            List<KeyValuePair<string, string>> postData = new List<KeyValuePair<string, string>>();
            postData.Add(new KeyValuePair<string, string>("txtName", textName));
            postData.Add(new KeyValuePair<string, string>("txtMobile", txtMobile));
            postData.Add(new KeyValuePair<string, string>("txtCompany", txtCompany));
            if (!string.IsNullOrEmpty(province)) postData.Add(new KeyValuePair<string, string>("province", province));
            if (!string.IsNullOrEmpty(industry)) postData.Add(new KeyValuePair<string, string>("industry", industry));
            if (!string.IsNullOrEmpty(department)) postData.Add(new KeyValuePair<string, string>("department", department));
            if (!string.IsNullOrEmpty(demand)) postData.Add(new KeyValuePair<string, string>("demand", demand));

            // Both enums are sent as the text of their integer values.
            postData.Add(new KeyValuePair<string, string>("applyType", ((int)applyType).ToString()));
            postData.Add(new KeyValuePair<string, string>("cueType", ((int)cueType).ToString()));

            postData.Add(new KeyValuePair<string, string>("project", "jdt"));
            postData.Add(new KeyValuePair<string, string>("api_from", AppStatus.ApiFrom));

            var content = new FormUrlEncodedContent(postData);
            var client = new System.Net.Http.HttpClient();
            var url = GetUrl("premium.submit");
            // No timeout is set on this client, so the HttpClient default applies, and Result
            // blocks until the post finishes.
            HttpResponseMessage response = client.PostAsync(url, content).Result;
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                var respondResult = response.Content.ReadAsStringAsync().Result;
                CheckResponse<ApiResult>(respondResult, out ApiResult submitResult);
                // ?. covers a body that parses to null, which leaves status false.
                if (submitResult?.code == QuadalorStatusCodes.OK) status = true;
            };

            return status;
        }

        /// <summary>
        /// 开启本地校对服务器（极速）
        /// </summary>
        public static void StartLocalCorrectServer()
        {
            // GetProgramPath also writes currentWorkingDirectory itself, and assigning its return
            // value here keeps the two in step.
            currentWorkingDirectory = GetProgramPath();

            // An empty path leaves the server unstarted and writes no log entry.
            if (string.IsNullOrEmpty(currentWorkingDirectory))
            {
            }
            else
            {
                // The stored executable path is what checkServerFile tests and what controlServer
                // launches.
                corrJServerPath = Path.Combine(currentWorkingDirectory, "corr-j-server.exe");
                Serilog.Log.Information("Java程序目录：" + corrJServerPath);
                // The config path is built by plain concatenation because jserverConfigPath starts
                // with a backslash, so C:\p\program gives C:\p\program\conf\my.conf.
                var configPath = currentWorkingDirectory + jserverConfigPath;

                // Reads the port from the config under the program folder computed above. If the
                // file, the "port =" line or a digit run is missing, jServerPort keeps its previous
                // value, which defaults to "7000".
                getPortFromSettings(configPath, ref jServerPort);
                var cachePath = currentWorkingDirectory + "\\data\\cache";
                // Clears the server's cache folder, also under the program folder, before
                // launching. Any failure is only logged, so startup goes on.
                deleteFolder(cachePath);
                // controlServer returns at once and does the lookup and launch on a pool thread,
                // so the server may not be running yet when this method returns.
                controlServer(ServiceStatus.Start);
            }
        }

        /// <summary>
        /// 获取Program目录中的最近一次更新目录（用于获取服务的jar包路径）
        /// </summary>
        /// <returns></returns>
        public static string GetProgramPath()
        {
            // Finds the program folder beside the add-in's base directory. If reading the paths
            // throws, the current directory is used instead. The result is also stored in
            // currentWorkingDirectory.
            string directoryPath = string.Empty;
            try
            {
                // These candidate paths are only logged for diagnosis; BaseDirectory, read below,
                // is the only one that feeds the result.
                var pathdic = new Dictionary<string, string>();
                pathdic.Add("Type.Assembly.Location", typeof(ApiResult).Assembly.Location);
                pathdic.Add("System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName", Process.GetCurrentProcess().MainModule.FileName);
                pathdic.Add("System.Windows.Forms.Application.ExecutablePath", System.Windows.Forms.Application.ExecutablePath);
                pathdic.Add("System.Environment.CurrentDirectory", Environment.CurrentDirectory);
                pathdic.Add("System.AppDomain.CurrentDomain.BaseDirectory", AppDomain.CurrentDomain.BaseDirectory);
                pathdic.Add("System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase", AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
                pathdic.Add("System.Windows.Forms.Application.StartupPath", System.Windows.Forms.Application.StartupPath);
                pathdic.Add("System.IO.Directory.GetCurrentDirectory()", System.IO.Directory.GetCurrentDirectory());
                pathdic.Add("Assembly.GetExecutingAssembly().Location", System.Reflection.Assembly.GetExecutingAssembly().Location);
                pathdic.ToList().ForEach(x => Serilog.Log.Information($"Path: {x.Key} - {x.Value}"));

                currentWorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                Serilog.Log.Warning("vsto位置：" + currentWorkingDirectory);
                directoryPath = Path.GetDirectoryName(currentWorkingDirectory.Replace("file:///", ""));

            }
            catch (Exception e)
            {
                Serilog.Log.Error(e, "Porgram文件夹获取失败！");
                directoryPath = Environment.CurrentDirectory;
            }
            // Splitting on both slash kinds with RemoveEmptyEntries drops empty parts. The join
            // below uses backslashes, so forward slashes in the input come out as backslashes.
            var listPath = directoryPath.Split(new char[2] { '/', Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries).ToList();

            // The last segment is overwritten, not appended to, so the program folder is a sibling
            // of the base folder. Example: C:\App\v2\ becomes C:\App\v2, splits into C:, App and
            // v2, and joins back as C:\App\program.
            listPath[listPath.Count - 1] = "program";

            currentWorkingDirectory = string.Join("\\", listPath);
            Serilog.Log.Warning("工作目录：" + currentWorkingDirectory);

            return currentWorkingDirectory;
        }

        /// <summary>
        /// 关闭极速服务器。注意仅在VSTO关闭前调用此函数。
        /// </summary>
        public static void KillLoalServer()
        {
            // Stop runs on a pool thread, so this returns before the processes are killed, and the
            // stop targets every process with the jServerProcessName name.
            controlServer(ServiceStatus.Stop);
        }
        #region helpers
        /// <summary>
        /// 检查是否有服务
        /// </summary>
        /// <returns></returns>
        private static bool checkServerFile()
        {
            // File.Exists returns false for a null or empty path, so this stays false until
            // StartLocalCorrectServer has set corrJServerPath to an existing file.
            bool fileExcist = File.Exists(corrJServerPath);
            Serilog.Log.Information(fileExcist ? "Java程序存在" : "java程序不存在");
            if (!fileExcist)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 进程管理
        /// </summary>
        /// <param name="Status"></param>
        private static void controlServer(ServiceStatus Status)
        {
            // All work runs in a thread-pool task that nobody awaits, so callers neither wait for
            // it nor see its result. Exceptions outside the Start try block stay inside the task.
            Task.Run(() =>
            {

                // Processes are looked up by name only, so any javaw process counts: Start
                // launches nothing while one is running, and Stop kills each one it finds. The
                // array is stored in the shared field on every call.
                jServerProcess = Process.GetProcessesByName(jServerProcessName).Length != 0 ? Process.GetProcessesByName(jServerProcessName) : null;
                switch (Status)
                {
                    case ServiceStatus.Start:
                        // A missing executable ends Start quietly after checkServerFile has logged
                        // it.
                        if (!checkServerFile())
                        {
                            break;
                        }
                        try
                        {
                            // Presence is judged by the javaw name, while the launch uses
                            // corrJServerPath. Launch errors are logged and not rethrown.
                            if (jServerProcess == null) Process.Start(corrJServerPath);
                        }
                        catch (Exception ex)
                        {
                            Serilog.Log.Error(ex, ex.Message);
                        }

                        break;
                    case ServiceStatus.Stop:
                        if (jServerProcess != null)
                        {
                            jServerProcess.ToList().ForEach(x => x.Kill());
                        }
                        break;
                    case ServiceStatus.Restart:
                        {
                            if (jServerProcess != null)
                            {
                                jServerProcess.ToList().ForEach(x => x.Kill());
                                if (!checkServerFile())
                                {
                                    break;
                                }
                                Process.Start(corrJServerPath);
                            }
                            if (!checkServerFile())
                            {
                                break;
                            }
                            if (jServerProcess == null) Process.Start(corrJServerPath);
                        }
                        break;
                    default:
                        break;
                }
            });
        }
        /// <summary>
        /// Deletes the folder and everything in it when it exists. A missing folder is a no-op, and
        /// any failure is logged and ignored.
        /// </summary>
        private static void deleteFolder(string folderPath)
        {
            try
            {
                if (Directory.Exists(folderPath))
                {
                    Directory.Delete(folderPath, true);
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "删除java缓存目录" + ex.Message);
            }
        }
        /// <summary>
        /// 获取端口
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="port"></param>
        private static void getPortFromSettings(string filePath, ref string port)
        {
            // Reads the whole file and changes port only when every step below finds something, so
            // a missing file, an empty file or a line without digits leaves the caller's value
            // alone.
            if (File.Exists(filePath))
            {
                var contents = File.ReadAllLines(filePath).ToList();
                if (contents.Count > 0)
                {
                    // The first line containing the literal "port =" followed by at least one
                    // character is used. The spacing must be exactly one space before '=', so
                    // "port=8081" does not match.
                    var portStr = contents.Where(x => Regex.Match(x, portMatchRegexStr).Success).FirstOrDefault();
                    if (!string.IsNullOrEmpty(portStr))
                    {

                        // The first run of digits in that line becomes the port, so "port = 8081 #
                        // x" gives "8081".
                        var digitStr = Regex.Match(portStr, digitCharacterRegexStr).Value;
                        if (!string.IsNullOrEmpty(digitStr))
                        {
                            port = digitStr;
                        }

                    }
                }
            }
        }
        #endregion
    }
}
