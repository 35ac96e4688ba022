/*
 * Turns an ErrorMaps value into a numeric code or a message. GetErrorCode casts the enum to int;
 * GetErrorText uses reflection to find the ErrorText constant whose field name equals the enum
 * member's name, and falls back to the E100001 text when none matches. ErrorText and InfoText only
 * hold message constants; those with {0}, {1} or {2} are templates the caller must fill with
 * string.Format, since GetErrorText returns them as stored. The lookup works only while ErrorMaps
 * member names and ErrorText field names are spelled the same.
 */
using System.Linq;

namespace ElvaTo.Definitions
{

    /// <summary>
    /// 报错对应关系表
    /// </summary>
    public class ErrorMap
    {


        /// <summary>
        /// 获取错误代码。
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public static int GetErrorCode(ErrorMaps error)
        {
            // The code is the enum member's underlying integer, so renumbering an ErrorMaps member
            // changes the code reported for it.
            return (int)error;
        }

        /// <summary>
        /// 获取错误文本。
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public static string GetErrorText(ErrorMaps error)
        {
            // Enum ToString gives the member name, such as E14000004; a value with no named member
            // gives its number as text instead, which matches no field and ends in the fallback.
            var errorTitle = error.ToString();
            // Type.GetFields() with no arguments returns the public static and instance fields,
            // which includes every const in ErrorText.
            var errors = typeof(ErrorText).GetFields();
            var fi = errors.FirstOrDefault(c => c.Name == errorTitle);
            // GetRawConstantValue reads the literal value of a const field; for E14000004 the
            // message is 校对文本为空.
            var message = fi?.GetRawConstantValue()?.ToString();
            if (message == null)
            {
                // Falls back to the generic E100001 text; this relies on ErrorText keeping a
                // constant named E100001, since FirstOrDefault would otherwise yield null here and
                // the call would throw.
                message = (errors.FirstOrDefault(c => c.Name == ErrorMaps.E100001.ToString()).GetRawConstantValue().ToString());
            }
            return message;
        }

    }

    /// <summary>
    /// 错误状态文本
    /// </summary>
    public class ErrorText
    {
        /// <summary>
        /// Field names here are the lookup keys for GetErrorText: renaming one makes its ErrorMaps
        /// member fall back to the E100001 text, with no compile error.
        /// </summary>
        public const string E100001 = "操作失败，请稍后重试";
        public const string E101001 = "您当前版本为体验版，升级后可使用自定义词库";
        public const string E14000001 = "蜜度账号不能为空！";
        public const string E14000002 = "请输入正确格式的邮箱账号！";
        public const string E14000003 = "请输入登录密码";
        public const string E14000004 = "校对文本为空";
        public const string E19000001 = "Network error or token expired.";
        /// <summary>
        /// 类名
        /// </summary>
        public const string E19000002 = "Not implemented at {0}.";
        /// <summary>
        /// 文档内含有隐藏字符,暂时无法校对
        /// </summary>
        public const string E19000003 = "文档内含有隐藏字符,暂时无法校对";
        /// <summary>
        /// GetErrorText leaves {0} unfilled; the caller formats it, so string.Format(E19000004,
        /// "x") gives 服务请求异常，x.
        /// </summary>
        public const string E19000004 = "服务请求异常，{0}";
        public const string E19000005 = "User interrupted correction processions.";
        public const string E19000006 = "校对异常，错误代码：003_{0}";
        public const string E19000007 = "Api map {0} is not exists.";
        public const string E19000008 = "CorrectionMistake {0} abandoned, location failed.";
        public const string E19000009 = "Pattern: {0} do not match any result in string: {1}.";
        public const string E19000010 = "服务请求异常，错误代码：002_{0}";
        public const string E19000011 = "服务请求异常，错误代码：001_{0}";
        /// <summary>
        /// 人工智能润色
        /// </summary>
        public const string E19000012 = "润色异常，错误代码：003_{0}";

    }

    /// <summary>
    /// 提示state文本。10000000-10009999
    /// </summary>
    public class InfoText
    {
        /// <summary>
        /// 插件更新提示
        /// </summary>
        public const string INFO10000001 = "请更新到最新版本，以确保产品的正常使用\r\n本次更新：优化插件安装及使用安全稳定性，并优化WPS兼容性\r\n点击确定立即升级";
        /// <summary>
        /// 插件更新文字兼容性
        /// </summary>
        public const string INFO10000002 = "更新包已下载完成，点击确定以更新此版本";
        /// <summary>
        /// \r\n splits the message into two lines and \" puts literal quotation marks around 开始校对.
        /// </summary>
        public const string INFO10000003 = "当前结果为历史校对结果\r\n修改原文内容会导致部分结果无法还原，若体验最新能力请点击\"开始校对\"";

        /// <summary>
        /// 请输入蜜度账号
        /// </summary>
        public const string INFO14000001 = "请输入蜜度账号";
        /// <summary>
        /// Same text as INFO14000001.
        /// </summary>
        public const string INFO14000002 = "请输入蜜度账号";

        /// <summary>
        /// 请选择导出勘误表位置
        /// </summary>
        public const string INFO14000003 = "请选择导出勘误表位置";


        public const string INFO19000001 = "Formula request json: {0}";
        public const string INFO19000002 = "Formula response json: {0}";
        public const string INFO19000003 = "Format request json: {0}";
        public const string INFO19000004 = "Format response json: {0}";
        public const string INFO19000005 = "Format correction service invoked.";
        public const string INFO19000006 = "Standard correction service invoked.";
        public const string INFO19000007 = "Standard correction request parameters: {0}";
        public const string INFO19000008 = "Standard correction reponse json: {0}";
        public const string INFO19000009 = "RemoveUnuseSection";
        public const string INFO19000010 = "Formula {0} calculating.";
        public const string INFO19000011 = "Formula position is between {0} and {1}.";
        public const string INFO19000012 = "{0} is a formula? {1}";
        public const string INFO19000013 = "Login json: {0}";
        public const string INFO19000014 = "String Contains 'PAGEREF _TOC' Struct.";
        public const string INFO19000015 = "Generating the characters' dictionary of {0}.";
        public const string INFO19000016 = "File hash is {0}.";
        public const string INFO19000017 = "Screen pixels per x direction is {0}, and per y direction is {1}.";
        public const string INFO19000018 = "String Contains 'TOC' Struct.";


        /// <summary>
        /// Takes three arguments: {0} the transaction, then {1} and {2} the header key and value.
        /// </summary>
        public const string INFO20000012 = "Transcation: {0}, header key: {1}, header value: {2}.";
        public const string INFO20000013 = "Transcation: {0}, content type is multipart/form-data.";
        public const string INFO20000014 = "Transcation: {0}, Get invoke.";
        public const string INFO20000015 = "Transcation: {0}, Post invoke.";
        public const string INFO20000016 = "Transcation: {0}, Security protocol is: {1}.";
        public const string INFO20000017 = "Transcation: {0}, request:{1}.";
        public const string INFO20000018 = "Transcation: {0}, response: {1}.";
        public const string INFO20000019 = "Transcation: {0}, Uri: {1}.";
        public const string INFO20000020 = "Transcation: {0}, content type is application/json.";
        public const string INFO20000021 = "Transcation: {0}, Header:{1}.";
        /// <summary>
        /// Takes three arguments in order: the mistake, its start value and its type.
        /// </summary>
        public const string INFO20000022 = "Format check position failed, mistake is {0}, orgin start at {1}, type is {2}.";

    }
}
