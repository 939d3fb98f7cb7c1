using System;

/// <summary>
/// chatinput 公共接口的一些基础定义
/// 这里充分考虑了今后聊天信息类型的拓展，包含文字信息，语音信息，位置信息等，
/// 但新拓展类型，一定不能影响注册和解注册和名称，这样所有向外发送出去输入信息（聊天语音位置信息）的地方
/// 无须知道到底信息类型有哪些的情况下，就仍然可以直接使用这里的注册和解注册接口。
/// </summary>
public class ChatInputBase
{
    /// <summary>
    /// 总输入类型
    /// 所有输入聊天信息的方式，文本，语音；
    /// 如果今后有其他方式，比如场景中加入TTS朗读聊天内容等，都可以在这里添加
    /// </summary>
    public enum InputType
    {
        /// <summary>
        /// Zero is the default of any InputType field, so an unset input type reads as TEXT.
        /// </summary>
        TEXT = 0,
        VOICE = 1,
        /// <summary>
        /// Values 2 to 9 are unused; a new type must take an unused value.
        /// </summary>
        POS = 10
    }

	/// <summary>
	/// 最后一次世界聊天时间
	/// </summary>
    public static long m_lastWorldChtSendTime = 0;

	/// <summary>
	/// 最后一次家族聊天时间
	/// </summary>
    public static long m_lastHostChtSendTime = 0;

	/// <summary>
	/// 当前时间(毫秒数)
	/// </summary>
    protected static long curTime = DateTime.Now.Ticks / 10000;
}
