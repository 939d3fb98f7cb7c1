/*
 * Groups string constants naming asset bundle version, manifest and config files, plus size
 * labels; AssetsBundleConfigPath is empty.
 */
using UnityEngine;

/// <summary>
/// Assets bundle downLoad.
/// </summary>
namespace GM
{
	class Assets_BundleDownLoad
	{
		public const string AssetsBundleVer = "AssetsBundleVerion.json";//本地源文件
		public const string GameResVer = "gameResVersion.manifest";//服务器端的版本
		public const string ABConfig = "AssetsBundleConfig.json";
		public const string Max_Size_Desc = "15M";
		public const string Min_Size_Desc = "5M";
		public const string AssetsBundleConfigPath = "";
	}

}
