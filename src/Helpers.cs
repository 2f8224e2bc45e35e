// The one-call helpers that InputBox and cls_fonts call: each hands on to one framework call.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace UpDate
{
    sealed class BuilderStack
    {
        internal static void ConnectImage(Control control, Font font)
        {
            control.Font = font;
        }
    }

    sealed class TemplateFactory
    {
        internal static Control.ControlCollection CopyContext(Control control)
        {
            return control.Controls;
        }
    }

    sealed class TreeNodeManager
    {
        internal static PrivateFontCollection ConnectImage()
        {
            return new PrivateFontCollection();
        }
    }

    sealed class PaneDictionary
    {
        internal static byte[] ConnectImage()
        {
            using (Stream stream = typeof(PaneDictionary).Assembly.GetManifestResourceStream("UpDate.nazli.ttf"))
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }

    sealed class ContextFactory
    {
        internal static Stream ConnectImage(byte[] data)
        {
            return new MemoryStream(data);
        }
    }

    sealed class FormInvoker
    {
        internal static long ConnectImage(Stream stream)
        {
            return stream.Length;
        }
    }

    sealed class ControlSerializer
    {
        internal static IntPtr ConnectImage(int size)
        {
            return Marshal.AllocCoTaskMem(size);
        }
    }

    sealed class WindowInvoker
    {
        internal static byte[] ConnectImage(int size)
        {
            return new byte[size];
        }
    }

    sealed class ImageOptions
    {
        internal static int ConnectImage(Stream stream, byte[] buffer, int offset, int count)
        {
            return stream.Read(buffer, offset, count);
        }
    }

    sealed class PackageCollection
    {
        internal static void ConnectImage(byte[] source, int startIndex, IntPtr destination, int length)
        {
            Marshal.Copy(source, startIndex, destination, length);
        }
    }

    sealed class FormEditor
    {
        [DllImport("gdi32.dll", EntryPoint = "AddFontMemResourceEx")]
        internal static extern IntPtr ConnectImage(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts);
    }

    sealed class OutlineContext
    {
        internal static int ConnectImage(byte[] data)
        {
            return data.Length;
        }
    }

    sealed class PcitureSet
    {
        internal static void ConnectImage(PrivateFontCollection fonts, IntPtr memory, int length)
        {
            fonts.AddMemoryFont(memory, length);
        }
    }

    sealed class IconSite
    {
        internal static void ConnectImage(Stream stream)
        {
            stream.Close();
        }
    }

    sealed class ConditionHelper
    {
        internal static void ConnectImage(IntPtr memory)
        {
            Marshal.FreeCoTaskMem(memory);
        }
    }

    sealed class ActivatorLayout
    {
        internal static FontFamily[] ConnectImage(FontCollection fonts)
        {
            return fonts.Families;
        }
    }

    sealed class DeviceSerializer
    {
        internal static Font ConnectImage(FontFamily family, float emSize)
        {
            return new Font(family, emSize);
        }
    }

    sealed class TemplateEditor
    {
        internal static Font ConnectImage(FontFamily family, float emSize, FontStyle style)
        {
            return new Font(family, emSize, style);
        }
    }

    sealed class CommandService
    {
        internal static Type ConnectImage(object obj)
        {
            return obj.GetType();
        }
    }

    sealed class DeviceEditor
    {
        internal static string ConnectImage(Type type)
        {
            return type.ToString();
        }
    }

    sealed class FormProvider
    {
        internal static char[] ConnectImage(int count)
        {
            return new char[count];
        }
    }

    sealed class ToolbarProvider
    {
        internal static string[] ConnectImage(string text, char[] separator)
        {
            return text.Split(separator);
        }
    }

    sealed class AddinEditor
    {
        internal static uint ConnectImage(string text)
        {
            uint hash = 2166136261;
            foreach (char c in text)
            {
                hash = (c ^ hash) * 16777619;
            }
            return hash;
        }
    }

    sealed class PathCollection
    {
        internal static bool ConnectImage(string a, string b)
        {
            return a == b;
        }
    }

    sealed class DialogDesigner
    {
        internal static ToolStripItem ConnectImage(object obj)
        {
            return (ToolStripItem)obj;
        }
    }

    sealed class PcitureInfo
    {
        internal static ToolStripItem ConnectImage(object obj)
        {
            return (ToolStripItem)obj;
        }
    }

    sealed class StoreTable
    {
        internal static ToolStripItem ConnectImage(object obj)
        {
            return (ToolStripItem)obj;
        }
    }

    sealed class DeviceContext
    {
        internal static ToolStripDropDownItem ConnectImage(object obj)
        {
            return (ToolStripDropDownItem)obj;
        }
    }

    sealed class QueueStack
    {
        internal static ToolStripItem ConnectImage(object obj)
        {
            return (ToolStripItem)obj;
        }
    }

    sealed class StubResolver
    {
        internal static ToolStripItem ConnectImage(object obj)
        {
            return (ToolStripItem)obj;
        }
    }

    sealed class BuilderQueue
    {
        internal static ToolStripDropDownItem ConnectImage(object obj)
        {
            return (ToolStripDropDownItem)obj;
        }
    }

    sealed class ContextHelper
    {
        internal static ToolStripDropDownItem ConnectImage(object obj)
        {
            return (ToolStripDropDownItem)obj;
        }
    }

    sealed class ImageProvider
    {
        internal static ToolStrip ConnectImage(object obj)
        {
            return (ToolStrip)obj;
        }
    }

    sealed class AddinDictionary
    {
        internal static ToolStrip ConnectImage(object obj)
        {
            return (ToolStrip)obj;
        }
    }

    sealed class ComponentList
    {
        internal static ToolStrip ConnectImage(object obj)
        {
            return (ToolStrip)obj;
        }
    }

    sealed class Activity
    {
        internal static Control ConnectImage(object obj)
        {
            return (Control)obj;
        }
    }

    sealed class PluginQueue
    {
        internal static void ConnectImage(ToolStripItem item, Font font)
        {
            item.Font = font;
        }
    }

    sealed class StoreContext
    {
        internal static Font ConnectImage(ToolStripItem item)
        {
            return item.Font;
        }
    }

    sealed class OutlineAttribute
    {
        internal static FontFamily ConnectImage(Font font)
        {
            return font.FontFamily;
        }
    }

    sealed class ComponentStream
    {
        internal static float ConnectImage(Font font)
        {
            return font.Size;
        }
    }

    sealed class DiskDesigner
    {
        internal static Font ConnectImage(Control control)
        {
            return control.Font;
        }
    }

    sealed class PartitionManager
    {
        internal static ToolStripItemCollection ConnectImage(ToolStripDropDownItem item)
        {
            return item.DropDownItems;
        }
    }

    sealed class StubEventArgs
    {
        internal static int ConnectImage(ToolStripItemCollection items)
        {
            return items.Count;
        }
    }

    sealed class LineType
    {
        internal static ToolStripItem ConnectImage(ToolStripItemCollection items, int index)
        {
            return items[index];
        }
    }

    sealed class EditorLayout
    {
        internal static void ConnectImage(object obj)
        {
            cls_fonts.set_font(obj);
        }
    }

    sealed class MenuToken
    {
        internal static ToolStripItemCollection ConnectImage(ToolStrip toolStrip)
        {
            return toolStrip.Items;
        }
    }

    sealed class MethodSerializer
    {
        internal static IEnumerator ConnectImage(Control.ControlCollection controls)
        {
            return controls.GetEnumerator();
        }
    }

    sealed class ImageInvoker
    {
        internal static bool ConnectImage(IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    sealed class PartitionFactory
    {
        internal static object ConnectImage(IEnumerator enumerator)
        {
            return enumerator.Current;
        }
    }

    sealed class FileTree
    {
        internal static IDisposable ConnectImage(IEnumerator enumerator)
        {
            return enumerator as IDisposable;
        }
    }

    sealed class BuilderDictionary
    {
        internal static void ConnectImage(IDisposable disposable)
        {
            disposable.Dispose();
        }
    }
}
