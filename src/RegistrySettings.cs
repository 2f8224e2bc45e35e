using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Data;

namespace UpDate
{
    sealed class RegistrySettings
    {
        internal static readonly byte[] childUserData;
        internal readonly int reserved;
        internal readonly int addressInstance;

        static RegistrySettings()
        {
            if (childUserData == null)
            {
                // resolve the resource name
                string resourceName = "VXBEYXRlJQ==";
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);

                // get the manifest resource stream
                System.IO.Stream tempstr = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);

                // load the required object
                childUserData = QueueScope.ConnectImage(97L, tempstr);
            }
        }

        public RegistrySettings()
        { }

        internal static int ConnectImage(int position)
        {
            return BitConverter.ToInt32(childUserData, position);
        }
        
        internal static Int64 ReadInt64(int position)
        {
            return BitConverter.ToInt64(childUserData, position);
        }

        internal static float ReadSingle(int position)
        {
            return BitConverter.ToSingle(childUserData, position);
        }

        internal static double ReadDouble(int position)
        {
            return BitConverter.ToDouble(childUserData, position);
        }

        internal static void ConnectImage(Array buffer, int position)
        {
            // get the data length
            int length = 0;
            if ((childUserData[position] & 0x80) == 0)
            {
                length = childUserData[position];
                position++;
            }
            else if ((childUserData[position] & 0x40) == 0)
            {
                length = (childUserData[position] & ~0x80) << 8;
                length |= childUserData[position + 1];
                position += 2;
            }
            else
            {
                length = (childUserData[position] & ~0xC0) << 24;
                length |= childUserData[position + 1] << 16;
                length |= childUserData[position + 2] << 8;
                length |= (childUserData[position + 3]);
                position += 4;
            }

            // check for failure
            if (length < 1)
            {
                return;
            }

            // copy the data
            System.Buffer.BlockCopy(childUserData, position, buffer, 0, length);
        }



    }
}
