/// <summary>
/// Row IDs looked up in other config tables. The global IDs and the audio IDs are separate key
/// spaces, so equal numbers do not clash. For example, 16 is both GlobalLanguageConfigID and
/// AudioConfigID_16. The fields are static readonly, so the values are read at runtime rather than
/// copied into callers at compile time.
/// </summary>
public static class GlobalConstValue
{
    /// <summary>
    /// 全局配置表： GlobalLanguageConfig  语言选择
    /// </summary>
    public static readonly int GlobalLanguageConfigID = 16;
    /// <summary>
    /// 系统设置打开后教学
    /// </summary>
    public static readonly int GlobalTxTrainingConfigID = 14;
    /// <summary>
    /// 打赏筹码数
    /// </summary>
    public static readonly int GlobalSendChipsConfigID = 8;
    /// <summary>
    /// 打赏喜欢与自动跟注状态
    /// </summary>
    public static readonly int GlobalLikeConfigID = 17;
    /// <summary>
    /// Global config row used for reporting. Like the others, it must match an ID present in the
    /// global table.
    /// </summary>
    public static readonly int GlobalReportConfigID = 18;
	
    /// <summary>
    /// 服务器推送断开时间配置
    /// </summary>
    public static readonly int GlobalAFKTimeConfigID = 24;
	
    /// <summary>
    /// 多少手出广告提示
    /// </summary>
    public static readonly int GlobalWaitTipsConfigID = 26;
	
    /// <summary>
    /// facebook等待时间配置
    /// </summary>
    public static readonly int GlobalFacebookPerPrizeConfigID = 28;
	
    /// <summary>
    /// facebook最大领取次数配置
    /// </summary>
    public static readonly int GlobalFacebookMaxPrizeConfigID = 29;
	
    /// <summary>
    /// facebook奖励配置
    /// </summary>
    public static readonly int GlobalFacebookLoginPrizeConfigID = 30;
	
    /// <summary>
    /// 庄家说话概率
    /// </summary>
    public static readonly int GlobalDealerSpeakConfigID = 31;
	
    /// <summary>
    /// 进入免费场最小筹码限制
    /// </summary>
    public static readonly int GlobalFreePlayMinChipConfigID = 32;
	
    /// <summary>
    /// 进入免费场的房间配置
    /// </summary>
    public static readonly int GlobalFreePlayRoomIdConfigID = 33;
	
    /// <summary>
    /// 进入免费场广告两次显示间隔时间
    /// </summary>
    public static readonly int GlobalADWaitTipsLifeTimeConfigID = 35;
	
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_1 = 1;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_2 = 2;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_3 = 3;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_4 = 4;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_5 = 5;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_6 = 6;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_7 = 7;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_8 = 8;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_9 = 9;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_10 = 10;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_11 = 11;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_12 = 12;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_13 = 13;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_14 = 14;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_15 = 15;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_16 = 16;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_17 = 17;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_18 = 18;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_19 = 19;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_20 = 20;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_21 = 21;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_22 = 22;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_23 = 23;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_24 = 24;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_25 = 25;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_26 = 26;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_27 = 27;
    /// <summary>
    /// 音效配置表： (Audio)： 所有音效配置表
    /// </summary>
    public static readonly int AudioConfigID_28 = 28;
}
