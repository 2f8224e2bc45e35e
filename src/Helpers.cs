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
    sealed class BuilderLayout
    {
        internal static DialogResult ConnectImage(string title, string promptText, ref string value, bool isPasswordCharSTAR)
        {
            return InputBox.InputBoxs(title, promptText, ref value, isPasswordCharSTAR);
        }
    }

    sealed class ActionInfo
    {
        internal static Form ConnectImage()
        {
            return new Form();
        }
    }

    sealed class PathDictionary
    {
        internal static Label ConnectImage()
        {
            return new Label();
        }
    }

    sealed class ActivityOptions
    {
        internal static TextBox ConnectImage()
        {
            return new TextBox();
        }
    }

    sealed class ConfigList
    {
        internal static Button ConnectImage()
        {
            return new Button();
        }
    }

    sealed class BookmarkEditor
    {
        internal static void ConnectImage(Control control, string text)
        {
            control.Text = text;
        }
    }

    sealed class ImageDictionary
    {
        internal static void ConnectImage(TextBox textBox, char passwordChar)
        {
            textBox.PasswordChar = passwordChar;
        }
    }

    sealed class BuilderStack
    {
        internal static void ConnectImage(Control control, Font font)
        {
            control.Font = font;
        }
    }

    sealed class ImageAttribute
    {
        internal static Font ConnectImage()
        {
            return cls_fonts.myFonts();
        }
    }

    sealed class WindowDesigner
    {
        internal static void ConnectImage(Button button, DialogResult result)
        {
            button.DialogResult = result;
        }
    }

    sealed class QueueConverter
    {
        internal static void CopyContext(Control control, int x, int y, int width, int height)
        {
            control.SetBounds(x, y, width, height);
        }
    }

    sealed class PaneService
    {
        internal static void ConnectImage(Label label, bool autoSize)
        {
            label.AutoSize = autoSize;
        }
    }

    sealed class PaneAttribute
    {
        internal static void ConnectImage(Control control, AnchorStyles anchor)
        {
            control.Anchor = anchor;
        }
    }

    sealed class PackageHelper
    {
        internal static AnchorStyles ConnectImage(Control control)
        {
            return control.Anchor;
        }
    }

    sealed class PcitureHelper
    {
        internal static void ConnectImage(Label label, ContentAlignment alignment)
        {
            label.TextAlign = alignment;
        }
    }

    sealed class WindowEventArgs
    {
        internal static void ConnectImage(Control control, RightToLeft rightToLeft)
        {
            control.RightToLeft = rightToLeft;
        }
    }

    sealed class IconEventArgs
    {
        internal static void CopyContext(Form form, Size size)
        {
            form.ClientSize = size;
        }
    }

    sealed class TemplateFactory
    {
        internal static Control.ControlCollection CopyContext(Control control)
        {
            return control.Controls;
        }
    }

    sealed class OutlineSet
    {
        internal static Control[] ConnectImage(int count)
        {
            return new Control[count];
        }
    }

    sealed class ProcessConverter
    {
        internal static void ConnectImage(Control.ControlCollection controls, Control[] items)
        {
            controls.AddRange(items);
        }
    }

    sealed class ControlQueue
    {
        internal static int ConnectImage(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    sealed class QueueDictionary
    {
        internal static int ConnectImage(Control control)
        {
            return control.Right;
        }
    }

    sealed class Options
    {
        internal static Size ConnectImage(Form form)
        {
            return form.ClientSize;
        }
    }

    sealed class ToolboxOptions
    {
        internal static int ConnectImage(ref Size size)
        {
            return size.Height;
        }
    }

    sealed class ComponentContext
    {
        internal static void CopyContext(Form form, FormBorderStyle style)
        {
            form.FormBorderStyle = style;
        }
    }

    sealed class CommandType
    {
        internal static void CopyContext(Form form, FormStartPosition position)
        {
            form.StartPosition = position;
        }
    }

    sealed class MemoryDesigner
    {
        internal static void CopyContext(Form form, bool minimizeBox)
        {
            form.MinimizeBox = minimizeBox;
        }
    }

    sealed class MenuQueue
    {
        internal static void CopyContext(Form form, bool maximizeBox)
        {
            form.MaximizeBox = maximizeBox;
        }
    }

    sealed class ControlDictionary
    {
        internal static void CopyContext(Form form, IButtonControl button)
        {
            form.AcceptButton = button;
        }
    }

    sealed class StoreAttribute
    {
        internal static void ConnectImage(Form form, IButtonControl button)
        {
            form.CancelButton = button;
        }
    }

    sealed class FunctionInfo
    {
        internal static DialogResult CopyContext(Form form)
        {
            return form.ShowDialog();
        }
    }

    sealed class DockingPaneStream
    {
        internal static string ConnectImage(Control control)
        {
            return control.Text;
        }
    }

    sealed class MemoryList
    {
        internal static Font ConnectImage(string familyName, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet)
        {
            return new Font(familyName, emSize, style, unit, gdiCharSet);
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
