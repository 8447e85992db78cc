/*
 * Loads a byte table once from an embedded assembly resource and decodes length-prefixed UTF-16
 * strings from it at given offsets.
 */
namespace AdSupport
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;
    
    internal class StringDecoder
    {
        internal static byte[] stringTable;

        /// <summary>
        /// Runs before the first DecodeString call. It turns the Base64 resource name into UTF-8
        /// text, opens that manifest resource and passes it to PayloadReader.ReadPayload to fill
        /// the table.
        /// </summary>
        static StringDecoder()
        {
            if (stringTable == null)
            {
                string resourceName = "VFYgM0wgUEMk";
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                stringTable = PayloadReader.ReadPayload(97L, stream);
            }
        }

        public StringDecoder()
        {
        }

        /// <summary>
        /// The index is a byte offset into the table, not a string ordinal. The length prefix can
        /// be one, two or four bytes, and it counts bytes of UTF-16LE text rather than characters.
        /// </summary>
        internal static string DecodeString(int index)
        {
            int length = 0;
            if ((stringTable[index] & 0x80) == 0)
            {
                length = stringTable[index];
                index++;
            }
            else if ((stringTable[index] & 0x40) == 0)
            {
                length = (stringTable[index] & ~0x80) << 8;
                length |= stringTable[index + 1];
                index += 2;
            }
            else
            {
                length = (stringTable[index] & ~0xc0) << 24;
                length |= stringTable[index + 1] << 16;
                length |= stringTable[index + 2] << 8;
                length |= stringTable[index + 3];
                index += 4;
            }
            
            if (length < 1)
            {
                return string.Empty;
            }
            
            string result = Encoding.Unicode.GetString(stringTable, index, length);
            return result;
        }
    }
}
