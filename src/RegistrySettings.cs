/*
 * Loads a second embedded byte table and reads typed values from it at byte offsets the caller
 * gives; InputBox and cls_fonts use these for sizes, flags, indices and enum values. As in
 * FunctionFactory, the static constructor fills the table once before the first read, and the
 * readers only index into it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Data;

namespace UpDate
{
    sealed class RegistrySettings
    {
        internal static readonly byte[] table;
        internal readonly int reserved;
        internal readonly int addressInstance;

        /// <summary>
        /// Same loading steps as FunctionFactory, but from a different resource name, so the two
        /// tables are separate arrays.
        /// </summary>
        static RegistrySettings()
        {
            if (table == null)
            {
                // resolve the resource name
                string resourceName = "VXBEYXRlJQ==";
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);

                // get the manifest resource stream
                System.IO.Stream tempstr = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);

                // load the required object
                table = QueueScope.Load(97L, tempstr);
            }
        }

        public RegistrySettings()
        { }

        /// <summary>
        /// Offsets are byte positions, so consecutive int32 values sit 4 apart. BitConverter uses
        /// the machine's byte order and throws if too few bytes remain after position.
        /// </summary>
        internal static int ReadInt32(int position)
        {
            return BitConverter.ToInt32(table, position);
        }
        
        internal static Int64 ReadInt64(int position)
        {
            return BitConverter.ToInt64(table, position);
        }

        internal static float ReadSingle(int position)
        {
            return BitConverter.ToSingle(table, position);
        }

        internal static double ReadDouble(int position)
        {
            return BitConverter.ToDouble(table, position);
        }

        /// <summary>
        /// The decoded length is a byte count, not an element count: a length of 8 fills two ints
        /// of an int[] buffer, starting at element 0. buffer must be a primitive array with room
        /// for that many bytes, or BlockCopy throws.
        /// </summary>
        internal static void ReadArray(Array buffer, int position)
        {
            // get the data length
            int length = 0;
            // Same length prefix as FunctionFactory.ReadString; a zero length returns and leaves
            // buffer unchanged.
            if ((table[position] & 0x80) == 0)
            {
                length = table[position];
                position++;
            }
            else if ((table[position] & 0x40) == 0)
            {
                length = (table[position] & ~0x80) << 8;
                length |= table[position + 1];
                position += 2;
            }
            else
            {
                length = (table[position] & ~0xC0) << 24;
                length |= table[position + 1] << 16;
                length |= table[position + 2] << 8;
                length |= (table[position + 3]);
                position += 4;
            }

            // check for failure
            if (length < 1)
            {
                return;
            }

            // copy the data
            System.Buffer.BlockCopy(table, position, buffer, 0, length);
        }



    }
}
