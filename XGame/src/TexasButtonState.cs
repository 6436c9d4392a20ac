/**
 * 德州扑克按钮状态枚举
 */
public enum TexasButtonState
{
    /// <summary>
    /// Zero means a live action; only the two pre-setting values are checked or unchecked.
    /// </summary>
    RealSetting = 0, // 有操作
	PreSettingChecked = 1, // 预操作选中
	PreSettingUnchecked = 2 // 预操作未选中
}
