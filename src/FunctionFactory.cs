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
        internal static readonly byte[] childUserData;

        #region Constructor
        static FunctionFactory()
        {
            if (childUserData == null)
            {
                // resolve the resource name
                string resourceName = "VXBEYXRlJA==";
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);

                // get the manifest resource stream
                System.IO.Stream tempstr = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);

                // load the required object
                childUserData = QueueScope.ConnectImage(97L, tempstr);
            }
        }

        public FunctionFactory()
        { }
        #endregion

        #region ConnectImage
        internal static string ConnectImage(int offset)
        {
            // get the data length
            int length = 0;
            if ((childUserData[offset] & 0x80) == 0)
            {
                length = childUserData[offset];
                offset++;
            }
            else if ((childUserData[offset] & 0x40) == 0)
            {
                length = (childUserData[offset] & ~0x80) << 8;
                length |= childUserData[offset + 1];
                offset += 2;
            }
            else
            {
                length = (childUserData[offset] & ~0xC0) << 24;
                length |= childUserData[offset + 1] << 16;
                length |= childUserData[offset + 2] << 8;
                length |= (childUserData[offset + 3]);
                offset += 4;
            }

            // check for failure
            if (length < 1)
            {
                return String.Empty;
            }

            // create the resulting string
            string result = System.Text.Encoding.Unicode.GetString(childUserData, offset, length);
            return String.Intern(result);
        }
        #endregion
    }
}
