/*
 * Defines the protobuf-net record ResText: an int ID in an EvalueInit holder plus two required
 * strings, text and constantText.
 */
using System;
using ProtoBuf;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResText")]
	public class ResText : IExtensible
	{
        private EvalueInit _ID = new EvalueInit(0);
		/// <summary>
		/// ID reads 0 until set because its holder starts from EvalueInit(0).
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// Plain string fields with no default, so they stay null until set or read from the
        /// stream.
        /// </summary>
        private string _text;
		[ProtoMember(2, IsRequired = true, Name=@"text", DataFormat = DataFormat.Default)]
		public string text
		{
			get { return _text; }
			set { _text = value; }
		}
        private string _constantText;
		[ProtoMember(3, IsRequired = true, Name=@"constantText", DataFormat = DataFormat.Default)]
		public string constantText
		{
			get { return _constantText; }
			set { _constantText = value; }
		}
        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
    }
    
}
