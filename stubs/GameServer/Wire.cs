// Stand-in of the game's servers: the wire format of the client's connections, the server's side.
// Each frame is a 2-byte big-endian body length, then the body. The client's first frame on a
// connection is the handshake: byte 0, or byte 1 and its token (u64 uid, u32 ts, u16 ver,
// u16 token index, u16 length + token bytes). Every other body is one protobuf message: its 2-byte
// big-endian plain length, then AES-128-CBC (zero IV, zero padding) under the session key; the
// login connection uses the all-zero key.
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using ProtoBuf;

namespace GameServer
{
    public static class Wire
    {
        public static byte[] ReadFrame(Stream s)
        {
            byte[] head = ReadN(s, 2);
            if (head == null)
            {
                return null;
            }
            int len = (head[0] << 8) | head[1];
            return ReadN(s, len);
        }

        static byte[] ReadN(Stream s, int n)
        {
            byte[] b = new byte[n];
            int r = 0;
            while (r < n)
            {
                int k = s.Read(b, r, n - r);
                if (k <= 0)
                {
                    return null;
                }
                r += k;
            }
            return b;
        }

        static Aes NewAes(byte[] key)
        {
            Aes a = Aes.Create();
            a.Key = key;
            a.IV = new byte[16];
            a.Mode = CipherMode.CBC;
            a.Padding = PaddingMode.Zeros;
            return a;
        }

        /// <summary>The plain message of a frame body sealed under key.</summary>
        public static byte[] Open(byte[] body, byte[] key)
        {
            int len = (body[0] << 8) | body[1];
            using (Aes a = NewAes(key))
            {
                byte[] plain = a.CreateDecryptor().TransformFinalBlock(body, 2, body.Length - 2);
                Array.Resize(ref plain, len);
                return plain;
            }
        }

        /// <summary>The whole frame (length, plain length, cipher) of a message under key.</summary>
        public static byte[] Seal(byte[] plain, byte[] key)
        {
            using (Aes a = NewAes(key))
            {
                byte[] c = a.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                int bodyLen = c.Length + 2;
                byte[] frame = new byte[bodyLen + 2];
                frame[0] = (byte)(bodyLen >> 8);
                frame[1] = (byte)bodyLen;
                frame[2] = (byte)(plain.Length >> 8);
                frame[3] = (byte)plain.Length;
                c.CopyTo(frame, 4);
                return frame;
            }
        }

        public static T Read<T>(byte[] plain)
        {
            return Serializer.Deserialize<T>(new MemoryStream(plain));
        }

        public static byte[] Write<T>(T msg)
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, msg);
            return ms.ToArray();
        }

        /// <summary>
        /// The token of a handshake body, as the hex string the login server gave out, or null for
        /// a connection without one (byte 0).
        /// </summary>
        public static string HandshakeToken(byte[] hello, out ulong uid)
        {
            uid = 0;
            if (hello == null || hello.Length == 0 || hello[0] != 1)
            {
                return null;
            }
            int p = 1;
            for (int i = 0; i < 8; ++i)
            {
                uid = (uid << 8) | hello[p++];
            }
            p += 4 + 2 + 2;
            int len = (hello[p] << 8) | hello[p + 1];
            p += 2;
            return Convert.ToHexString(hello, p, len).ToLowerInvariant();
        }
    }
}
