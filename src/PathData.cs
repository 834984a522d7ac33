/*
 * Shared string keys: panel names, a tag, and the event names passed to EventListener.Dispatch.
 * They are mutable static fields rather than constants, so any code can reassign them, and a
 * dispatcher and its listeners must use the same value.
 */
using UnityEngine;

public static class PathData
{
	/// <summary>
	/// Each panel key equals its panel's name.
	/// </summary>
	public static string MenuPanel_Path = "MenuPanel";
	public static string GamePanel_Path = "GamePanel";
	public static string SettingPanel_Path = "SettingPanel";
	public static string KnapsackPanel_Path = "KnapsackPanel";
	public static string PopUpPanel_Path = "PopUpPanel";
	public static string SigninPanel_path = "SigninPanel";
	public static string ShopPanel_path = "ShopPanel";
	public static string TameZooPanel_path = "TameZooPanel";
	public static string ForgePanel_path = "ForgePanel";
	public static string PickupAssetsPanel_path = "PickupAssetsPanel";
	public static string MapPanel_path = "MapPanel";
	public static string TaskPanel_path = "TaskPanel";
	public static string DebugPanel_path = "DebugPanel";
	public static string DescriptionPanel_path = "DescriptionPanel";
	public static string BedRestPanel_path = "BedRestPanel";
	public static string AutoYieldPanel_path = "AutoYieldPanel";
	
	public static string Tag_Prop = "Prop";

	/// <summary>
	/// DataManager dispatches Event_UpdatePlayerProperty after each stat change, so any listener
	/// must register this exact string.
	/// </summary>
	public static string Event_UpdateGoldText = "Event_UpdateGoldText";
	public static string Event_UpdatePlayerProperty = "Event_UpdatePlayerProperty";
	public static string Event_UpdateMountPanel = "Event_UpdateMountPanel";
	public static string Event_UpdateGoodsTabs = "Event_UpdateGoodsTabs";
	public static string Event_UpdatePickButtonUpActive = "Event_UpdatePickButtonUpActive";
	public static string Event_UpdateTameButtonUpActive = "Event_UpdateTameButtonUpActive";
	public static string Event_UpdateMoveButtonUpActive = "Event_UpdateMoveButtonUpActive";
	public static string Event_UpdateInteractiveButtonUpActive = "Event_UpdateInteractiveButtonUpActive";
	public static string Event_UpdateRotateButtonUpActive = "Event_UpdateRotateButtonUpActive";
	public static string Event_ShowHintImageAnim = "Event_ShowHintImageAnim";
	public static string Event_ShowZooHpProgress = "Event_ShowZooHpProgress";
	public static string Event_HideZooHpProgress = "Event_HideZooHpProgress";
	
	public static string Blood = "Blood";
}
