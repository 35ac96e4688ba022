namespace ElvaTo.Definitions
{
    /// <summary>
    /// Configuration keys, local file names and the dotted call names sent to the proofreading
    /// service. The call names must match the service exactly.
    /// </summary>
    public class APPSettingsKey
    {
        /// <summary>
        /// Settings key read from the config file. It is a key, not a display text, so its spelling
        /// has to stay as stored.
        /// </summary>
        public const string APIPricisionSetting = "api.prisisionSetting";

        /// <summary>
        /// Name of the add-in settings file. Renaming it leaves previously saved settings unread.
        /// </summary>
        public const string ConfigFileName = "Addin.setting";

        public const string PowerPointBasePath = "PowerPoint";

        /// <summary>
        /// 错误类型
        /// </summary>
        public const string MistakeTypeFileName = "mistakeTypes.json";

        /// <summary>
        /// Cache of mistakes from the last run. It is kept apart from the saved history file.
        /// </summary>
        public const string CorrectionMistakeTemporaryFileName = "correctionMistakeTemporary.json";
        public const string CorrectionHistoryFileName = "correctionHistory.json";

        #region API

        /// <summary>
        /// 获取短信验证码
        /// </summary>
        public const string ApiGetSMSCode = "login.getSMSCode";
        /// <summary>
        /// 退出登录
        /// </summary>
        public const string ApiLogOut = "log.out";
        /// <summary>
        /// 登录
        /// </summary>
        public const string ApiLoginByPassword = "login.login";
        /// <summary>
        /// 查询当前用户的权益接口
        /// </summary>
        public const string ApiUserGetEquity = "user.getEquity";
        /// <summary>
        /// 微信登录
        /// </summary>
        public const string ApiLoginByWechat = "login.loginByWX";
        /// <summary>
        /// 绑定手机号
        /// </summary>
        public const string ApiLoginBySmsCodeBindPhone = "login.bindPhone";
        /// <summary>
        /// 手机验证码登录
        /// </summary>
        public const string ApiLoginBySmsCode = "login.loginBySmsCode";
        /// <summary>
        /// 邮箱登录
        /// </summary>
        public const string ApiLoginByEmailCode = "login.internalSendEmail";
        /// <summary>
        /// 登录Token有效性认证
        /// </summary>
        public const string ApiLoginTokenAuthentication = "login.tokenAuthentication";
        /// <summary>
        /// 通用版本标准校对
        /// </summary>
        public const string ApiCorrectStandard = "mistake.correct";
        /// <summary>
        /// 启动AI润色
        /// </summary>
        public const string ApiPolishStart = "polish.start";
        /// <summary>
        /// 获取AI润色进度
        /// </summary>
        public const string ApiPolishGetProgress = "polish.getProgress";
        /// <summary>
        /// 停止AI润色
        /// </summary>
        public const string ApiPolishStop = "polish.stop";
        /// <summary>
        /// 公式校对
        /// </summary>
        public const string ApiCorrectFormulaPicture = "mistake.correctFormulaPicture";
        /// <summary>
        /// 出版行业版本标准校对
        /// </summary>
        public const string ApiCorrectFormat = "mistake.correctFormat";
        /// <summary>
        /// 拼音校对
        /// </summary>
        public const string ApiCorrectPhonetic = "mistake.correctPhonetic";
        /// <summary>
        /// 查询当前用户启用的错误类型
        /// </summary>
        public const string ApiCorrectionGetMistakeType = "mistake.getMistakeType";
        /// <summary>
        /// 上报忽略操作
        /// </summary>
        public const string ApiCorrectionIgnoreReport = "correction.mistake.ignore.Report";
        /// <summary>
        /// 恢复为用户默认能力
        /// </summary>
        public const string ApiCorrectionAbilitySetDefault = "correction.ability.setDefault";
        /// <summary>
        /// 错误结果Excel导出
        /// </summary>
        public const string ApiMistakeExport = "mistakes.export";
        /// <summary>
        /// 科技科研校对报告生成
        /// </summary>
        public const string ApiReportGenerate = "mistake.report";
        /// <summary>
        /// 日志发送请求
        /// </summary>
        public const string ApiLogSend = "log.send";
        /// <summary>
        /// 安装日志
        /// </summary>
        public const string ApiInstallLogSend = "log.install";
        /// <summary>
        /// 重要提及切换接口
        /// </summary>
        public const string ApiImportantNoteSwitch = "importantNote.switch";
        /// <summary>
        /// 保存历史结果
        /// </summary>
        public const string ApiHistorySave = "history.save";
        /// <summary>
        ///  获取单条检查历史记录
        /// </summary>
        public const string ApiHistoryGet = "history.getOne";
        /// <summary>
        /// 查询行业列表
        /// </summary>
        public const string ApiPremiumSearchOrg = "premium.searchOrg";
        /// <summary>
        /// 申请行业切换
        /// </summary>
        public const string ApiPremiumSubmit = "premium.submit";
        /// <summary>
        /// 获取自定义词库
        /// </summary>
        public const string ApiCustomWordGet = "customWord.get";
        /// <summary>
        /// 编辑字母分类
        /// </summary>
        public const string ApiCustomWordSaveAlphaSort = "customWord.saveLeaderSort";

        /// <summary>
        /// 修改首字母分类名
        /// </summary>
        public const string ApiCustomWordSaveAlpha = "customWord.saveLeader";

        /// <summary>
        /// 修改词汇
        /// </summary>
        public const string ApiCustomWordSaveWord = "customWord.saveWord";

        /// <summary>
        /// 添加字母分类排序
        /// </summary>
        public const string ApiCustomWordAddAlphaSort_ = "customWord.addLeaderSort";

        /// <summary>
        /// 添加首字母分类
        /// </summary>
        public const string ApiCustomWordAddAlpha = "customWord.addLeader";

        /// <summary>
        /// 添加词汇
        /// </summary>
        public const string ApiCustomWordAddWord = "customWord.addWord";

        /// <summary>
        /// 批量添加首字母分类
        /// </summary>
        public const string ApiCustomWordAddBatchAlpha = "customWord.addBatchLeader";
        /// <summary>
        /// 批量添加词
        /// </summary>
        public const string ApiCustomWordAddBatchWord = "customWord.addBatchWord";
        /// <summary>
        /// 删除区分启用禁用
        /// </summary>
        public const string ApiCustomWordHandleWord = "customWord.handleWord";
        /// <summary>
        /// /获取负责人选项
        /// </summary>
        public const string ApiCustomWordGetLeaderSelections = "customWord.getLeaderSelections";
        /// <summary>
        /// 获取首字母和排序
        /// </summary>
        public const string ApiCustomWordGetLeaders = "customWord.getLeaders";
        /// <summary>
        /// 批量词文件
        /// </summary>
        public const string ApiCustomWordAddBatchFile = "customWord.addBatchFile";

        #endregion
        /// <summary>
        /// 启动校对服务EXE名字
        /// </summary>
        public const string LOCAL_SERVER_FILENAME = "corr-j-server.exe";
    }
}
