/*
 * Reads a byte payload from a stream. It skips a three-byte header, reads one flag byte and
 * returns the rest of the stream. The returned bytes are inverted when the flag calls for it.
 */
namespace AdSupport
{
    using System.IO;
    
    internal class PayloadReader
    {
        public PayloadReader()
        {
        }

        internal static byte[] ReadPayload(long key, Stream stream)
        {
            int i;
            for(i = 1; i < 4; i++)
            {
                stream.ReadByte();
            }

            // The flag byte is complemented, so bit 0x20 tests true when that bit is clear in the
            // stored byte. In that case every payload byte is inverted back.
            ushort flags = (ushort)stream.ReadByte();
            flags = (ushort)~flags;
            byte[] data = new byte[stream.Length - stream.Position];
            stream.Read(data, 0, data.Length);
            if ((flags & 0x20) != 0)
            {
                for(int j = 0; j < data.Length; j++)
                {
                    data[j] = (byte)~data[j];
                }
            }
            
            return data;
        }
    }
}
