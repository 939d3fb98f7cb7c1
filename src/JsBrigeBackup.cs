/*
 * Bridges a web page and the game through JSON text. C# pushes results into page functions by
 * evaluating script, escaping the JSON before it is embedded in a single-quoted argument.
 * CallCSharpFunc parses page messages and either forwards each entry to SendRequestAward or runs
 * client actions: closing the notice window, opening a ranking, reporting an item count or showing
 * rewards.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Text;
using zenrelin;
using tortador;

using LitJson;

public class JsBrigeBackup
{
	//主动调用js函数
	public static void CallJSFunc()
	{
		string json_str = GenActivityInfoJson();
		// Each backslash-quote becomes three backslashes and a quote so the script literal decodes
		// back to valid JSON: "a\"b" is written as "a\\\"b" and the page receives "a\"b".
		json_str = json_str.Replace("\\\"", "\\\\\\\"");
		WebViewBehavior.EvaluateJS("SetActivityInfo('" + json_str + "')");
	}

	//主动调用js函数
	public static void CallJSFunc(int id,int type,string ret,string context)
	{
		string json_str = GenRequestResult(id, type, ret, context);
		json_str = json_str.Replace("\\\"", "\\\\\\\"");
		WebViewBehavior.EvaluateJS("SetRequestResult('" + json_str + "')");
	}

	//为webview提供回调
	public static void CallBackJS(string data)
	{
		// Unlike the two CallJSFunc overloads, data is inserted between the quotes without
		// escaping.
		WebViewBehavior.EvaluateJS("CallBackJS('" + data + "')");
	}

	//生成活动更新的json文本
	static string GenRequestResult(int id,int type,string ret,string context)
	{
		// Produces a one-element JSON array such as [{"id":1,"type":2,"ret":"ok","context":"c"}].
		StringBuilder json = new StringBuilder();
		JsonWriter jw = new JsonWriter(json);

		jw.WriteArrayStart();

		WriteRequestResult(ref jw, id, type, ret, context);

		jw.WriteArrayEnd();

		return json.ToString();
	}

	static void WriteRequestResult(ref JsonWriter jw, int id, int type,string ret, string context)
	{
		jw.WriteObjectStart();

		jw.WritePropertyName("id");
		jw.Write(id);

		jw.WritePropertyName("type");
		jw.Write(type);

		jw.WritePropertyName("ret");
		jw.Write(ret);

		jw.WritePropertyName("context");
		jw.Write(context);

		jw.WriteObjectEnd();
	}

	//生成活动更新的json文本
	static string GenActivityInfoJson()
	{
		return "";
	}

	static void WriteActivity(ref JsonWriter jw,int id,int type, string context, string url, string name)
	{
		jw.WriteObjectStart();

		jw.WritePropertyName("id");
		jw.Write(id);

		jw.WritePropertyName("type");
		jw.Write(type);

		jw.WritePropertyName("data");
		jw.Write(context);

		jw.WritePropertyName("url");
		jw.Write(url);

		jw.WritePropertyName("name");
		jw.Write(name);

		jw.WriteObjectEnd();
	}

	/// <summary>
	/// Writes fixed values, all as JSON strings: id "10001" and a data object with progress "5" and
	/// max_progress "10".
	/// </summary>
	static void WriteActivity10001(ref JsonWriter jw)
	{
		jw.WriteObjectStart();

		jw.WritePropertyName("id");
		jw.Write("10001");

		jw.WritePropertyName("data");

		jw.WriteObjectStart();

		jw.WritePropertyName("progress");
		jw.Write("5");

		jw.WritePropertyName("max_progress");
		jw.Write("10");

		jw.WriteObjectEnd();

		jw.WriteObjectEnd();
	}

	//接收来自js的调用
	public static void CallCSharpFunc(string json_str)
	{
		// Only the text after the first '#' and before any second one is parsed; input without '#'
		// throws IndexOutOfRangeException.
		json_str = json_str.Split('#')[1];

		JsonData jd = JsonMapper.ToObject(json_str);

		JsonData jd_array = jd["data"];
		int id = 0;
		int type = 0;
		string func = "";
		JsonData argc = null;

		// The to field picks the branch; values other than server or client are ignored, as are
		// func names the switch does not list.
		string to = (string)jd["to"];
		if (to == "server")
		{
			for (int i = 0; i < jd_array.Count; ++i)
			{
				JsonData jd_data = jd_array[i];
				id = (int)jd_data["id"];
				type = (int)jd_data["type"];

				func = (string)jd_data["func"];
				argc = jd_data["argc"];

				// argc is serialized back to JSON text and forwarded once per array entry.
				SendRequestAward(id, type, func, argc.ToJson());
			}
		}
		else if (to == "client")
		{
			for (int i = 0; i < jd_array.Count; ++i)
			{
				JsonData jd_data = jd_array[i];

				func = (string)jd_data["func"];
				argc = jd_data["argc"];

				switch(func)
				{
				case "exit":
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, false);
					break;
				case "openRankWindow":
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, false);
					RankSys.Instance.OpenRankWindow((tortador.RankEnum)(int)argc["argc1"]);
					break;
				case "GetItemNumById":
					int itemCount = PackSys.CreateInstance().GetItemByID((int)argc["argc1"]).num;
					CallBackJS(itemCount.ToString());
					break;
				case "ShowRewardWindow":
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, false);

					List<RewardItem> lristReward = new List<RewardItem>();
					// Here argc is an array of objects with integer id and num, each becoming a
					// RewardItem with third argument 0.
					for(int j = 0; j < argc.Count; ++j)
					{
						lristReward.Add(new RewardItem((int)argc[j]["id"],(int)argc[j]["num"],0));  
					}

					CCardSys.Instance.PushRewardData(lristReward);
					break;
				}
			}
		}
	}

	static void SendRequestAward(int id, int type, string deal,string argc)
	{
	}
}
