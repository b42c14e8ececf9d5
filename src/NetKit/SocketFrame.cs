using System;
using System.IO;

namespace NetKit
{
    /// <summary>
    /// The frame of the game socket, both ways: a 4-byte big-endian length of what follows, a
    /// 4-byte big-endian message id (a RequestId from the client, a ResponseId from the server)
    /// and the protobuf bytes of the message.
    /// </summary>
    public static class SocketFrame
    {
        private const int HEAD_SIZE = 4;
        private const int MAX_FRAME_SIZE = 16 * 1024 * 1024;

        public static byte[] Write(int id, byte[] body)
        {
            byte[] frame = new byte[HEAD_SIZE * 2 + body.Length];
            WriteInt(frame, 0, HEAD_SIZE + body.Length);
            WriteInt(frame, HEAD_SIZE, id);
            Buffer.BlockCopy(body, 0, frame, HEAD_SIZE * 2, body.Length);
            return frame;
        }

        /// <summary>
        /// Reads one frame and gives its body; null when the stream ends cleanly before it.
        /// </summary>
        public static byte[] Read(Stream stream, out int id)
        {
            id = 0;
            byte[] head = new byte[HEAD_SIZE];
            if (!ReadFully(stream, head, true))
            {
                return null;
            }
            int length = ReadInt(head, 0);
            if (length < HEAD_SIZE || length > MAX_FRAME_SIZE)
            {
                throw new InvalidDataException("bad frame length " + length);
            }
            byte[] rest = new byte[length];
            ReadFully(stream, rest, false);
            id = ReadInt(rest, 0);
            byte[] body = new byte[length - HEAD_SIZE];
            Buffer.BlockCopy(rest, HEAD_SIZE, body, 0, body.Length);
            return body;
        }

        private static bool ReadFully(Stream stream, byte[] buffer, bool endAllowed)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    if (read == 0 && endAllowed)
                    {
                        return false;
                    }
                    throw new EndOfStreamException("frame cut short");
                }
                read += n;
            }
            return true;
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static int ReadInt(byte[] buffer, int offset)
        {
            return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
        }
    }
}
