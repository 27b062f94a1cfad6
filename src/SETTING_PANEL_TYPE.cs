/// <summary>
/// Type of Setting_Phone_Panel.settingType. No value of it is used anywhere in the tree.
/// </summary>
public enum SETTING_PANEL_TYPE
{
}
