/*
 * Holds a byte table loaded from an embedded resource and decodes length-prefixed UTF-16 strings
 * from it at fixed offsets; other classes use these strings for button captions, font names and
 * type names. The static constructor fills the table before the first ReadString call, so every
 * read goes against the same array, and strings come back interned.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Data;

namespace UpDate
{
    sealed class FunctionFactory
    {
        internal readonly int reserved;
        internal static readonly byte[] table;

        #region Constructor
        /// <summary>
        /// Runs once before the class is first used: the resource name is decoded from Base64, its
        /// stream is passed with 97 to QueueScope.Load, and the returned bytes become table.
        /// </summary>
        static FunctionFactory()
        {
            if (table == null)
            {
                // resolve the resource name
                string resourceName = "VXBEYXRlJA==";
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);

                // get the manifest resource stream
                System.IO.Stream tempstr = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);

                // load the required object
                table = QueueScope.Load(97L, tempstr);
            }
        }

        public FunctionFactory()
        { }
        #endregion

        #region ReadString
        internal static string ReadString(int offset)
        {
            // get the data length
            int length = 0;
            // The first byte sets the prefix size. A clear high bit means one byte holding 0-127.
            // Top bits 10 mean two bytes with 14 length bits, so 0x81 0x00 gives 256. Top bits 11
            // mean four bytes with 30 bits.
            if ((table[offset] & 0x80) == 0)
            {
                length = table[offset];
                offset++;
            }
            else if ((table[offset] & 0x40) == 0)
            {
                length = (table[offset] & ~0x80) << 8;
                length |= table[offset + 1];
                offset += 2;
            }
            else
            {
                length = (table[offset] & ~0xC0) << 24;
                length |= table[offset + 1] << 16;
                length |= table[offset + 2] << 8;
                length |= (table[offset + 3]);
                offset += 4;
            }

            // check for failure
            if (length < 1)
            {
                return String.Empty;
            }

            // create the resulting string
            string result = System.Text.Encoding.Unicode.GetString(table, offset, length);
            // The length counts bytes of UTF-16 text, so 10 bytes give 5 chars; interning makes
            // equal strings share one instance.
            return String.Intern(result);
        }
        #endregion
    }
}
