/*
 * Loads an embedded TrueType font into GDI and a shared PrivateFontCollection, keeps the resulting
 * Font in the static myFont, and applies that font's family to WinForms controls and tool strip
 * items. initialFont, myFontsBold and myFonts each repeat the same load and differ only in the
 * style they give myFont; the last two return it. set_font does nothing until one of them has
 * succeeded. It then walks a control or strip tree, matching each object's short type name against
 * names from the string table. Every method swallows exceptions, so a failure leaves earlier state
 * in place.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
namespace UpDate
{
    sealed class cls_fonts
    {
        /// <summary>
        /// GDI entry point that installs font data from memory for this process; pcFonts receives
        /// the number of fonts installed. private_fonts, declared on the same line, gets the font
        /// data added again by each load call.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts); public static PrivateFontCollection private_fonts = new PrivateFontCollection();
        /// <summary>
        /// Shared by every method here and overwritten by the latest successful load, so calling
        /// myFontsBold changes the font set_font applies afterwards.
        /// </summary>
        public static Font myFont;
        private const string FontResource = "UpDate.nazli.ttf";

        /// <summary>
        /// The resource is copied into a managed array and then into unmanaged CoTaskMem, because
        /// AddFontMemResourceEx and AddMemoryFont both take a pointer. The memory is freed once
        /// both calls return. The family index and point size come from the table.
        /// </summary>
        public static void initialFont()
        {
            try
            {
                Stream fontstream = typeof(cls_fonts).Assembly.GetManifestResourceStream(FontResource);
                int fontdata_length = (int)fontstream.Length;
                IntPtr fontdata_pointer = Marshal.AllocCoTaskMem(fontdata_length);
                byte[] fontBytes = new byte[fontstream.Length];
                fontstream.Read(fontBytes, RegistrySettings.ReadInt32(3064), (int)fontstream.Length);
                Marshal.Copy(fontBytes, RegistrySettings.ReadInt32(3068), fontdata_pointer, (int)fontstream.Length);
                uint nFonts = (uint)RegistrySettings.ReadInt32(3072); AddFontMemResourceEx(fontdata_pointer, (uint)fontBytes.Length, IntPtr.Zero, ref nFonts); private_fonts.AddMemoryFont(fontdata_pointer, (int)fontstream.Length); fontstream.Close(); Marshal.FreeCoTaskMem(fontdata_pointer); myFont = new Font(private_fonts.Families[RegistrySettings.ReadInt32(3076)], RegistrySettings.ReadSingle(3080));
            }
            catch { }
        }

        /// <summary>
        /// Same steps as initialFont, but the Font also gets a stored FontStyle; if anything
        /// throws, the previous myFont is returned, which may be null.
        /// </summary>
        public static Font myFontsBold()
        {
            try
            {
                Stream fontstream = typeof(cls_fonts).Assembly.GetManifestResourceStream(FontResource);
                int fontdata_length = (int)fontstream.Length;
                IntPtr fontdata_pointer = Marshal.AllocCoTaskMem(fontdata_length);
                byte[] fontBytes = new byte[fontstream.Length];
                fontstream.Read(fontBytes, RegistrySettings.ReadInt32(3084), (int)fontstream.Length);
                Marshal.Copy(fontBytes, RegistrySettings.ReadInt32(3088), fontdata_pointer, (int)fontstream.Length);
                uint nFonts = (uint)RegistrySettings.ReadInt32(3092); AddFontMemResourceEx(fontdata_pointer, (uint)fontBytes.Length, IntPtr.Zero, ref nFonts); private_fonts.AddMemoryFont(fontdata_pointer, (int)fontstream.Length); fontstream.Close(); Marshal.FreeCoTaskMem(fontdata_pointer); myFont = new Font(private_fonts.Families[RegistrySettings.ReadInt32(3096)], RegistrySettings.ReadSingle(3100), (FontStyle)RegistrySettings.ReadInt32(3104));
            }
            catch { }
            return myFont;
        }

        /// <summary>
        /// Same load with no style; InputBox calls it once per control, so each call reloads the
        /// resource and replaces myFont.
        /// </summary>
        public static Font myFonts()
        {
            try
            {
                Stream fontstream = typeof(cls_fonts).Assembly.GetManifestResourceStream(FontResource);
                int fontdata_length = (int)fontstream.Length;
                IntPtr fontdata_pointer = Marshal.AllocCoTaskMem(fontdata_length);
                byte[] fontBytes = new byte[fontstream.Length];
                fontstream.Read(fontBytes, RegistrySettings.ReadInt32(3108), (int)fontstream.Length);
                Marshal.Copy(fontBytes, RegistrySettings.ReadInt32(3112), fontdata_pointer, (int)fontstream.Length);
                uint nFonts = (uint)RegistrySettings.ReadInt32(3116); AddFontMemResourceEx(fontdata_pointer, (uint)fontBytes.Length, IntPtr.Zero, ref nFonts); private_fonts.AddMemoryFont(fontdata_pointer, (int)fontstream.Length); fontstream.Close(); Marshal.FreeCoTaskMem(fontdata_pointer); myFont = new Font(private_fonts.Families[RegistrySettings.ReadInt32(3120)], RegistrySettings.ReadSingle(3124));
            }
            catch { }
            return myFont;
        }


        /// <summary>
        /// obj may be a Control, a ToolStrip or a ToolStripItem, and the branch is chosen by type
        /// name rather than by type tests.
        /// </summary>
        public static void set_font(object obj)
        {
            // With no font loaded, nothing changes, so one of the load methods must have succeeded
            // before this is called.
            if (myFont == null)
                return;
            try
            {
                // ToString gives the namespace-qualified type name. Splitting it on the stored
                // separator and counting back from the end by a stored amount picks the segment
                // compared below.
                string all_type = obj.GetType().ToString();
                char[] spchar = new char[RegistrySettings.ReadInt32(3128)];
                spchar[RegistrySettings.ReadInt32(3132)] = (char)RegistrySettings.ReadInt32(3136); string[] ss = all_type.Split(spchar);
                string ltstrname = ss[ss.Length - RegistrySettings.ReadInt32(3140)];
                uint typeHash = ComputeStringHash(ltstrname);
                // Each branch checks the cheap hash first and then the exact name, so a hash
                // collision cannot pick the wrong branch. The size is cut to an int, so 8.25
                // points becomes 8.
                if (typeHash == (uint)RegistrySettings.ReadInt32(3200) && ltstrname == FunctionFactory.ReadString(3519))
                {
                    ((ToolStripItem)obj).Font = new Font(myFont.FontFamily, (int)((ToolStripItem)obj).Font.Size);
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3184) && ltstrname == FunctionFactory.ReadString(3546))
                {
                    ((ToolStripItem)obj).Font = new Font(myFont.FontFamily, (int)((ToolStripItem)obj).Font.Size);
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3192) && ltstrname == FunctionFactory.ReadString(3575))
                {
                    ((ToolStripItem)obj).Font = new Font(myFont.FontFamily, (int)((ToolStripItem)obj).Font.Size);
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3180) && ltstrname == FunctionFactory.ReadString(3608))
                {
                    ((ToolStripDropDownItem)obj).Font = new Font(myFont.FontFamily, (int)((ToolStripDropDownItem)obj).Font.Size);
                    // Drop-down items get their own font and then recurse into DropDownItems, so
                    // nested menus of any depth are covered.
                    for (int loop_i = RegistrySettings.ReadInt32(3204); loop_i < ((ToolStripDropDownItem)obj).DropDownItems.Count; loop_i += RegistrySettings.ReadInt32(3208))
                    {
                        // Each recursive call has its own try/catch, so a child that fails does
                        // not stop its siblings.
                        set_font(((ToolStripDropDownItem)obj).DropDownItems[loop_i]);
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3156) && ltstrname == FunctionFactory.ReadString(3643))
                {
                    ((ToolStripItem)obj).Font = new Font(myFont.FontFamily, (int)((ToolStripItem)obj).Font.Size);
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3152) && ltstrname == FunctionFactory.ReadString(3674))
                {
                    ((ToolStripItem)obj).Font = new Font(myFont.FontFamily, (int)((ToolStripItem)obj).Font.Size);
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3188) && ltstrname == FunctionFactory.ReadString(3709))
                {
                    ((ToolStripDropDownItem)obj).Font = new Font(myFont.FontFamily, (int)((ToolStripDropDownItem)obj).Font.Size);
                    for (int loop_i = RegistrySettings.ReadInt32(3212); loop_i < ((ToolStripDropDownItem)obj).DropDownItems.Count; loop_i += RegistrySettings.ReadInt32(3216))
                    {
                        set_font(((ToolStripDropDownItem)obj).DropDownItems[loop_i]);
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3172) && ltstrname == FunctionFactory.ReadString(3750))
                {
                    ((ToolStripDropDownItem)obj).Font = new Font(myFont.FontFamily, (int)((ToolStripDropDownItem)obj).Font.Size);
                    for (int loop_i = RegistrySettings.ReadInt32(3220); loop_i < ((ToolStripDropDownItem)obj).DropDownItems.Count; loop_i += RegistrySettings.ReadInt32(3224))
                    {
                        set_font(((ToolStripDropDownItem)obj).DropDownItems[loop_i]);
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3196) && ltstrname == FunctionFactory.ReadString(3797))
                {
                    // Strip branches recurse into Items but leave the strip's own Font as it was.
                    for (int loop_i = RegistrySettings.ReadInt32(3228); loop_i < ((ToolStrip)obj).Items.Count; loop_i += RegistrySettings.ReadInt32(3232))
                    {
                        set_font(((ToolStrip)obj).Items[loop_i]);
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3160) && ltstrname == FunctionFactory.ReadString(3816))
                {
                    for (int loop_i = RegistrySettings.ReadInt32(3236); loop_i < ((ToolStrip)obj).Items.Count; loop_i += RegistrySettings.ReadInt32(3240))
                    {
                        set_font(((ToolStrip)obj).Items[loop_i]);
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3168) && ltstrname == FunctionFactory.ReadString(3835))
                {
                    for (int loop_i = RegistrySettings.ReadInt32(3244); loop_i < ((ToolStrip)obj).Items.Count; loop_i += RegistrySettings.ReadInt32(3248))
                    {
                        set_font(((ToolStrip)obj).Items[loop_i]);
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ReadInt32(3164) && ltstrname == FunctionFactory.ReadString(3868))
                {
                    ((Control)obj).Font = new Font(myFont.FontFamily, (int)((Control)obj).Font.Size);
                }
                else
                {
                    // An unmatched object is treated as a Control: its children are done first,
                    // then its own font. A non-Control fails the cast and is skipped by the catch.
                    // The earlier Control branch, unlike this one, sets only the font and does not
                    // descend.
                    IEnumerator enumerator = ((Control)obj).Controls.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            set_font((Control)enumerator.Current);
                        }
                    }
                    finally
                    {
                        // Matches what foreach does: the enumerator is disposed even if MoveNext
                        // throws.
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                    ((Control)obj).Font = new Font(myFont.FontFamily, (int)((Control)obj).Font.Size);
                }
            }
            catch { }
        }

        // The hash that a switch on a string compiles to (32-bit FNV-1a over its UTF-16 chars); set_font compares it
        // with the numbers it reads for each type name.
        private static uint ComputeStringHash(string text)
        {
            // 2166136261 is the 32-bit FNV offset basis, and 16777619 below is the FNV prime.
            uint hash = 2166136261;
            foreach (char c in text)
            {
                // Each UTF-16 unit is XORed in before the multiply, which is the 1a order. The
                // uint product wraps modulo 2^32 in an unchecked context, so long names do not
                // throw.
                hash = (c ^ hash) * 16777619;
            }
            return hash;
        }
    }
}
