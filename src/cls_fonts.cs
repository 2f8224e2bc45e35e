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
        [DllImport("gdi32.dll")]
        private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts); public static PrivateFontCollection private_fonts = TreeNodeManager.ConnectImage();
        public static Font myFont;

        public static void initialFont()
        {
            try
            {
                Stream fontstream = ContextFactory.ConnectImage(PaneDictionary.ConnectImage());
                int fontdata_length = (int)FormInvoker.ConnectImage(fontstream);
                IntPtr fontdata_pointer = ControlSerializer.ConnectImage(fontdata_length);
                byte[] fontBytes = WindowInvoker.ConnectImage((int)checked((IntPtr)FormInvoker.ConnectImage(fontstream)));
                int isseekwork = ImageOptions.ConnectImage(fontstream, fontBytes, RegistrySettings.ConnectImage(3064), (int)FormInvoker.ConnectImage(fontstream));
                PackageCollection.ConnectImage(fontBytes, RegistrySettings.ConnectImage(3068), fontdata_pointer, (int)FormInvoker.ConnectImage(fontstream));
                uint nFonts = (uint)RegistrySettings.ConnectImage(3072); IntPtr fontHandle = FormEditor.ConnectImage(fontdata_pointer, (uint)((int)OutlineContext.ConnectImage(fontBytes)), IntPtr.Zero, ref nFonts); PcitureSet.ConnectImage(private_fonts, fontdata_pointer, (int)FormInvoker.ConnectImage(fontstream)); IconSite.ConnectImage(fontstream); ConditionHelper.ConnectImage(fontdata_pointer); myFont = DeviceSerializer.ConnectImage(ActivatorLayout.ConnectImage(private_fonts)[RegistrySettings.ConnectImage(3076)], RegistrySettings.ReadSingle(3080));
            }
            catch { }
        }

        public static Font myFontsBold()
        {
            try
            {
                Stream fontstream = ContextFactory.ConnectImage(PaneDictionary.ConnectImage());
                int fontdata_length = (int)FormInvoker.ConnectImage(fontstream);
                IntPtr fontdata_pointer = ControlSerializer.ConnectImage(fontdata_length);
                byte[] fontBytes = WindowInvoker.ConnectImage((int)checked((IntPtr)FormInvoker.ConnectImage(fontstream)));
                int isseekwork = ImageOptions.ConnectImage(fontstream, fontBytes, RegistrySettings.ConnectImage(3084), (int)FormInvoker.ConnectImage(fontstream));
                PackageCollection.ConnectImage(fontBytes, RegistrySettings.ConnectImage(3088), fontdata_pointer, (int)FormInvoker.ConnectImage(fontstream));
                uint nFonts = (uint)RegistrySettings.ConnectImage(3092); IntPtr fontHandle = FormEditor.ConnectImage(fontdata_pointer, (uint)((int)OutlineContext.ConnectImage(fontBytes)), IntPtr.Zero, ref nFonts); PcitureSet.ConnectImage(private_fonts, fontdata_pointer, (int)FormInvoker.ConnectImage(fontstream)); IconSite.ConnectImage(fontstream); ConditionHelper.ConnectImage(fontdata_pointer); myFont = TemplateEditor.ConnectImage(ActivatorLayout.ConnectImage(private_fonts)[RegistrySettings.ConnectImage(3096)], RegistrySettings.ReadSingle(3100), (FontStyle)RegistrySettings.ConnectImage(3104));
            }
            catch { }
            return myFont;
        }

        public static Font myFonts()
        {
            try
            {
                Stream fontstream = ContextFactory.ConnectImage(PaneDictionary.ConnectImage());
                int fontdata_length = (int)FormInvoker.ConnectImage(fontstream);
                IntPtr fontdata_pointer = ControlSerializer.ConnectImage(fontdata_length);
                byte[] fontBytes = WindowInvoker.ConnectImage((int)checked((IntPtr)FormInvoker.ConnectImage(fontstream)));
                int isseekwork = ImageOptions.ConnectImage(fontstream, fontBytes, RegistrySettings.ConnectImage(3108), (int)FormInvoker.ConnectImage(fontstream));
                PackageCollection.ConnectImage(fontBytes, RegistrySettings.ConnectImage(3112), fontdata_pointer, (int)FormInvoker.ConnectImage(fontstream));
                uint nFonts = (uint)RegistrySettings.ConnectImage(3116); IntPtr fontHandle = FormEditor.ConnectImage(fontdata_pointer, (uint)((int)OutlineContext.ConnectImage(fontBytes)), IntPtr.Zero, ref nFonts); PcitureSet.ConnectImage(private_fonts, fontdata_pointer, (int)FormInvoker.ConnectImage(fontstream)); IconSite.ConnectImage(fontstream); ConditionHelper.ConnectImage(fontdata_pointer); myFont = DeviceSerializer.ConnectImage(ActivatorLayout.ConnectImage(private_fonts)[RegistrySettings.ConnectImage(3120)], RegistrySettings.ReadSingle(3124));
            }
            catch { }
            return myFont;
        }


        public static void set_font(object obj)
        {
            if (myFont == null)
                return;
            try
            {
                string all_type = DeviceEditor.ConnectImage(CommandService.ConnectImage(obj));
                char[] spchar = FormProvider.ConnectImage(RegistrySettings.ConnectImage(3128));
                spchar[RegistrySettings.ConnectImage(3132)] = (char)RegistrySettings.ConnectImage(3136); string[] ss = ToolbarProvider.ConnectImage(all_type, spchar);
                string ltstrname = ss[ss.Length - RegistrySettings.ConnectImage(3140)];
                uint typeHash = AddinEditor.ConnectImage(ltstrname);
                if (typeHash == (uint)RegistrySettings.ConnectImage(3200) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3519)))
                {
                    PluginQueue.ConnectImage(DialogDesigner.ConnectImage(obj), DeviceSerializer.ConnectImage(OutlineAttribute.ConnectImage(myFont), (int)ComponentStream.ConnectImage(StoreContext.ConnectImage(DialogDesigner.ConnectImage(obj)))));
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3184) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3546)))
                {
                    PluginQueue.ConnectImage(PcitureInfo.ConnectImage(obj), DeviceSerializer.ConnectImage(OutlineAttribute.ConnectImage(myFont), (int)ComponentStream.ConnectImage(StoreContext.ConnectImage(PcitureInfo.ConnectImage(obj)))));
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3192) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3575)))
                {
                    PluginQueue.ConnectImage(StoreTable.ConnectImage(obj), DeviceSerializer.ConnectImage(OutlineAttribute.ConnectImage(myFont), (int)ComponentStream.ConnectImage(StoreContext.ConnectImage(StoreTable.ConnectImage(obj)))));
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3180) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3608)))
                {
                    PluginQueue.ConnectImage(DeviceContext.ConnectImage(obj), DeviceSerializer.ConnectImage(OutlineAttribute.ConnectImage(myFont), (int)ComponentStream.ConnectImage(StoreContext.ConnectImage(DeviceContext.ConnectImage(obj)))));
                    for (int loop_i = RegistrySettings.ConnectImage(3204); loop_i < StubEventArgs.ConnectImage(PartitionManager.ConnectImage(DeviceContext.ConnectImage(obj))); loop_i += RegistrySettings.ConnectImage(3208))
                    {
                        EditorLayout.ConnectImage(LineType.ConnectImage(PartitionManager.ConnectImage(DeviceContext.ConnectImage(obj)), loop_i));
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3156) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3643)))
                {
                    PluginQueue.ConnectImage(QueueStack.ConnectImage(obj), DeviceSerializer.ConnectImage(OutlineAttribute.ConnectImage(myFont), (int)ComponentStream.ConnectImage(StoreContext.ConnectImage(QueueStack.ConnectImage(obj)))));
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3152) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3674)))
                {
                    PluginQueue.ConnectImage(StubResolver.ConnectImage(obj), DeviceSerializer.ConnectImage(OutlineAttribute.ConnectImage(myFont), (int)ComponentStream.ConnectImage(StoreContext.ConnectImage(StubResolver.ConnectImage(obj)))));
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3188) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3709)))
                {
                    PluginQueue.ConnectImage(BuilderQueue.ConnectImage(obj), DeviceSerializer.ConnectImage(OutlineAttribute.ConnectImage(myFont), (int)ComponentStream.ConnectImage(StoreContext.ConnectImage(BuilderQueue.ConnectImage(obj)))));
                    for (int loop_i = RegistrySettings.ConnectImage(3212); loop_i < StubEventArgs.ConnectImage(PartitionManager.ConnectImage(BuilderQueue.ConnectImage(obj))); loop_i += RegistrySettings.ConnectImage(3216))
                    {
                        EditorLayout.ConnectImage(LineType.ConnectImage(PartitionManager.ConnectImage(BuilderQueue.ConnectImage(obj)), loop_i));
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3172) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3750)))
                {
                    PluginQueue.ConnectImage(ContextHelper.ConnectImage(obj), DeviceSerializer.ConnectImage(OutlineAttribute.ConnectImage(myFont), (int)ComponentStream.ConnectImage(StoreContext.ConnectImage(ContextHelper.ConnectImage(obj)))));
                    for (int loop_i = RegistrySettings.ConnectImage(3220); loop_i < StubEventArgs.ConnectImage(PartitionManager.ConnectImage(ContextHelper.ConnectImage(obj))); loop_i += RegistrySettings.ConnectImage(3224))
                    {
                        EditorLayout.ConnectImage(LineType.ConnectImage(PartitionManager.ConnectImage(ContextHelper.ConnectImage(obj)), loop_i));
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3196) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3797)))
                {
                    for (int loop_i = RegistrySettings.ConnectImage(3228); loop_i < StubEventArgs.ConnectImage(MenuToken.ConnectImage(ImageProvider.ConnectImage(obj))); loop_i += RegistrySettings.ConnectImage(3232))
                    {
                        EditorLayout.ConnectImage(LineType.ConnectImage(MenuToken.ConnectImage(ImageProvider.ConnectImage(obj)), loop_i));
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3160) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3816)))
                {
                    for (int loop_i = RegistrySettings.ConnectImage(3236); loop_i < StubEventArgs.ConnectImage(MenuToken.ConnectImage(AddinDictionary.ConnectImage(obj))); loop_i += RegistrySettings.ConnectImage(3240))
                    {
                        EditorLayout.ConnectImage(LineType.ConnectImage(MenuToken.ConnectImage(AddinDictionary.ConnectImage(obj)), loop_i));
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3168) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3835)))
                {
                    for (int loop_i = RegistrySettings.ConnectImage(3244); loop_i < StubEventArgs.ConnectImage(MenuToken.ConnectImage(ComponentList.ConnectImage(obj))); loop_i += RegistrySettings.ConnectImage(3248))
                    {
                        EditorLayout.ConnectImage(LineType.ConnectImage(MenuToken.ConnectImage(ComponentList.ConnectImage(obj)), loop_i));
                    }
                }
                else if (typeHash == (uint)RegistrySettings.ConnectImage(3164) && PathCollection.ConnectImage(ltstrname, FunctionFactory.ConnectImage(3868)))
                {
                    BuilderStack.ConnectImage(Activity.ConnectImage(obj), DeviceSerializer.ConnectImage(OutlineAttribute.ConnectImage(myFont), (int)ComponentStream.ConnectImage(DiskDesigner.ConnectImage(Activity.ConnectImage(obj)))));
                }
                else
                {
                    IEnumerator enumerator = MethodSerializer.ConnectImage(TemplateFactory.CopyContext(Activity.ConnectImage(obj)));
                    try
                    {
                        while (ImageInvoker.ConnectImage(enumerator))
                        {
                            EditorLayout.ConnectImage(Activity.ConnectImage(PartitionFactory.ConnectImage(enumerator)));
                        }
                    }
                    finally
                    {
                        IDisposable disposable = FileTree.ConnectImage(enumerator);
                        if (disposable != null)
                        {
                            BuilderDictionary.ConnectImage(disposable);
                        }
                    }
                    BuilderStack.ConnectImage(Activity.ConnectImage(obj), DeviceSerializer.ConnectImage(OutlineAttribute.ConnectImage(myFont), (int)ComponentStream.ConnectImage(DiskDesigner.ConnectImage(Activity.ConnectImage(obj)))));
                }
            }
            catch { }
        }
    }
}
