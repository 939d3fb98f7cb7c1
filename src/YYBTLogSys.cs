/*
 * Builds two kinds of game-event reports: a player snapshot with event id 1 and a guide-step
 * result with event id 2. Each is serialized as JSON and posted over HTTP with an HMAC-SHA1
 * signature in the Authorization header. Both methods follow the same steps. They choose the app
 * id by login type, fill the common identity and zone fields, and add their event-specific fields.
 * They then replace '|' in the JSON, encode, sign, send through the shared loader and log any
 * reply text.
 */
using System;
using System.Collections.Generic;

using tortador;
using LitJson;

using UnityEngine;

public class YYBTLogSys : MonoBehaviour 
{
	/// <summary>
	/// Reads current values from the account, network zone, combat, equipment and VIP singletons,
	/// so all of them must be populated when this runs; a null zone node would throw at zone_name.
	/// </summary>
	static public void Report1()
	{
		string url = "http://gamelog.3g.qq.com/game/log";
		string appId = "";
		if (CSDKData.IsQQLogin()) {
			appId = "YOUR_QQ_APP_ID";
		} else {
			appId = "YOUR_WECHAT_APP_ID";
		}

		Dictionary<string,string> reportDataDict = new Dictionary<string, string>();
		reportDataDict.Add("event_id","1");              //同一时间动作合并后写入本字段。例如同一秒内发生多个任务开始事件，可以合并写入event_id=101|102|103
		reportDataDict.Add("event_time",TortaDorTools.GetNowUnixTime().ToString());          //游戏事件发生时间，unix_timestamp 格式，单位为秒
		reportDataDict.Add("appid",appId);        //应用ID
		reportDataDict.Add("openid",CSDKData.m_MSDKData.m_openID);      //手游openid
		reportDataDict.Add("zone_id",CAccMgr.Instance.ZID.ToString());       //区服编号
		reportDataDict.Add("zone_name",CNetSys.Instance.getCurZoneNode().name);     //区服名称
		reportDataDict.Add("platform","1");       //用户平台(1=iOS,2=安卓,3=WP,4=其他)
		reportDataDict.Add("Imei",PlatformSettings.GetIMEI());
		reportDataDict.Add("level",CAccMgr.Instance.Level.ToString());           //玩家当前等级
		reportDataDict.Add("name", CAccMgr.Instance.Name);         //角色名称
		reportDataDict.Add("fight_value", CombatValue.GetCurrentTotalAttackCombat().ToString());     //战力
		reportDataDict.Add("profession", EquipSys.Instance.GetCurMainWeaponSet().ToString());     //职业
		reportDataDict.Add("pay_total",CAccMgr.Instance.m_sumPay.ToString());       //玩家当前累充总金额
		reportDataDict.Add("vip_level",VipSys.Instance.GetVipLv().ToString());        //VIP等级

		// The '|' replacement happens before encoding and signing, so the body, its length and the
		// signature all cover the same replaced text.
		string jsonDict = JsonMapper.ToJson(reportDataDict);
		jsonDict = jsonDict.Replace ("|", "?");
		byte[] bytes = System.Text.Encoding.Default.GetBytes(jsonDict);
		string updApiKey = "YOUR_LOG_API_KEY";

		string hmac = TortaDorTools.GenHmacSha1Sign(jsonDict,updApiKey);
		Dictionary<string,string> headDict = new Dictionary<string, string>();
		headDict.Add("Authorization",hmac);
		// Length is the encoded byte count, not the character count, so role or zone names outside
		// ASCII can make it differ from jsonDict.Length.
		headDict.Add("Content-Length",bytes.Length.ToString());
		// The header is sent under the name "Content-Type".
		headDict.Add("Content-Type","text/json");

		WWW www = new WWW(url,bytes,headDict);
		// A null reply ends the callback silently; any other reply text is written to the window
		// manager's log.
		CABLoadSys.Instance.StartWWW(www,(string txt) =>{
			if ( txt == null )
				return;
			TortaDorWindowMgr.Instance.Log(txt);
		});
	}

	static public void Report2(string taskID , string taskName , bool status = true)
	{
		string url = "http://gamelog.3g.qq.com/game/log";
		string appId = "";
		if (CSDKData.IsQQLogin()) {
			appId = "YOUR_QQ_APP_ID";
		} else {
			appId = "YOUR_WECHAT_APP_ID";
		}
		
		Dictionary<string,string> reportDataDict = new Dictionary<string, string>();
		reportDataDict.Add("event_id","2");              //同一时间动作合并后写入本字段。例如同一秒内发生多个任务开始事件，可以合并写入event_id=101|102|103
		reportDataDict.Add("event_time",TortaDorTools.GetNowUnixTime().ToString());          //游戏事件发生时间，unix_timestamp 格式，单位为秒
		reportDataDict.Add("appid",appId);        //应用ID
		reportDataDict.Add("openid",CSDKData.m_MSDKData.m_openID);      //手游openid
		reportDataDict.Add("zone_id",CAccMgr.Instance.ZID.ToString());       //区服编号
		reportDataDict.Add("zone_name",CNetSys.Instance.getCurZoneNode().name);     //区服名称
		reportDataDict.Add("platform","1");       //用户平台(1=iOS,2=安卓,3=WP,4=其他)
		reportDataDict.Add("Imei",PlatformSettings.GetIMEI());
		reportDataDict.Add("task_id",taskID);        //引导步骤ID
		reportDataDict.Add("task_name",taskName);    //引导步骤名称
		// true maps to "1" and false to "2"; with the default argument the step is recorded as
		// done.
		reportDataDict.Add("status",status ? "1" : "2");      //1=完成/2=未完成
		reportDataDict.Add("task_detail","");   //保留字段，自定义写入需要的参数

		string jsonDict = JsonMapper.ToJson(reportDataDict);
		jsonDict = jsonDict.Replace ("|", "?");
		byte[] bytes = System.Text.Encoding.Default.GetBytes(jsonDict);
		string updApiKey = "YOUR_LOG_API_KEY";
		
		string hmac = TortaDorTools.GenHmacSha1Sign(jsonDict,updApiKey);
		Dictionary<string,string> headDict = new Dictionary<string, string>();
		headDict.Add("Authorization",hmac);
		headDict.Add("Content-Length",bytes.Length.ToString());
		headDict.Add("Content-Type","text/json");
		
		WWW www = new WWW(url,bytes,headDict);
		CABLoadSys.Instance.StartWWW(www,(string txt) =>{
			if ( txt == null )
				return;
			TortaDorWindowMgr.Instance.Log(txt);
		});
	}
}
