using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace UpDate
{
    sealed class InputBox
    {
        public InputBox()
        {
        }

        public static DialogResult InputBoxs(string title, string promptText, ref string value)
        {
            return BuilderLayout.ConnectImage(title, promptText, ref value, RegistrySettings.ConnectImage(3252) != 0);
        }

        public static DialogResult InputBoxs(string title, string promptText, ref string value, bool isPasswordCharSTAR)
        {
            Form form = ActionInfo.ConnectImage();
            Label label = PathDictionary.ConnectImage();
            TextBox textBox = ActivityOptions.ConnectImage();
            Button buttonOk = ConfigList.ConnectImage();
            Button buttonCancel = ConfigList.ConnectImage();

            BookmarkEditor.ConnectImage(form, title);
            BookmarkEditor.ConnectImage(label, promptText);
            BookmarkEditor.ConnectImage(textBox, value);
            if (isPasswordCharSTAR)
                ImageDictionary.ConnectImage(textBox, (char)RegistrySettings.ConnectImage(3256));

            BookmarkEditor.ConnectImage(buttonOk, FunctionFactory.ConnectImage(3875)); BookmarkEditor.ConnectImage(buttonCancel, FunctionFactory.ConnectImage(3269));

            BuilderStack.ConnectImage(buttonOk, ImageAttribute.ConnectImage());
            BuilderStack.ConnectImage(buttonCancel, ImageAttribute.ConnectImage());
            BuilderStack.ConnectImage(label, ImageAttribute.ConnectImage());
            WindowDesigner.ConnectImage(buttonOk, (DialogResult)RegistrySettings.ConnectImage(3260));
            WindowDesigner.ConnectImage(buttonCancel, (DialogResult)RegistrySettings.ConnectImage(3264));
            QueueConverter.CopyContext(label, RegistrySettings.ConnectImage(3268), RegistrySettings.ConnectImage(3272), RegistrySettings.ConnectImage(3276), RegistrySettings.ConnectImage(3280));

            QueueConverter.CopyContext(textBox, RegistrySettings.ConnectImage(3284), RegistrySettings.ConnectImage(3288), RegistrySettings.ConnectImage(3292), RegistrySettings.ConnectImage(3296));
            QueueConverter.CopyContext(buttonOk, RegistrySettings.ConnectImage(3300), RegistrySettings.ConnectImage(3304), RegistrySettings.ConnectImage(3308), RegistrySettings.ConnectImage(3312));
            QueueConverter.CopyContext(buttonCancel, RegistrySettings.ConnectImage(3316), RegistrySettings.ConnectImage(3320), RegistrySettings.ConnectImage(3324), RegistrySettings.ConnectImage(3328));

            PaneService.ConnectImage(label, RegistrySettings.ConnectImage(3332) != 0);
            PaneAttribute.ConnectImage(textBox, PackageHelper.ConnectImage(textBox) | (AnchorStyles)RegistrySettings.ConnectImage(3336));
            PaneAttribute.ConnectImage(buttonOk, (AnchorStyles)RegistrySettings.ConnectImage(3340));
            PaneAttribute.ConnectImage(buttonCancel, (AnchorStyles)RegistrySettings.ConnectImage(3344));
            PaneAttribute.ConnectImage(label, PackageHelper.ConnectImage(form) | (AnchorStyles)RegistrySettings.ConnectImage(3348));
            PcitureHelper.ConnectImage(label, (ContentAlignment)RegistrySettings.ConnectImage(3352));
            WindowEventArgs.ConnectImage(label, (RightToLeft)RegistrySettings.ConnectImage(3356));

            IconEventArgs.CopyContext(form,
              new System.Drawing.Size(RegistrySettings.ConnectImage(3360), RegistrySettings.ConnectImage(3364)));
            Control.ControlCollection formControls = TemplateFactory.CopyContext(form);
            Control[] dialogControls = OutlineSet.ConnectImage(RegistrySettings.ConnectImage(3368));
            dialogControls[RegistrySettings.ConnectImage(3372)] = label;
            dialogControls[RegistrySettings.ConnectImage(3376)] = textBox;
            dialogControls[RegistrySettings.ConnectImage(3380)] = buttonOk;
            dialogControls[RegistrySettings.ConnectImage(3384)] = buttonCancel;
            ProcessConverter.ConnectImage(formControls, dialogControls);
            int formWidth = ControlQueue.ConnectImage(RegistrySettings.ConnectImage(3388), QueueDictionary.ConnectImage(label) + RegistrySettings.ConnectImage(3392));
            Size clientSize = Options.ConnectImage(form);
            IconEventArgs.CopyContext(form, new Size(formWidth, ToolboxOptions.ConnectImage(ref clientSize)));
            ComponentContext.CopyContext(form, (FormBorderStyle)RegistrySettings.ConnectImage(3396));
            CommandType.CopyContext(form, (FormStartPosition)RegistrySettings.ConnectImage(3400));
            MemoryDesigner.CopyContext(form, RegistrySettings.ConnectImage(3404) != 0);
            MenuQueue.CopyContext(form, RegistrySettings.ConnectImage(3408) != 0);
            ControlDictionary.CopyContext(form, buttonOk);
            StoreAttribute.ConnectImage(form, buttonCancel);
            BuilderStack.ConnectImage(form, MemoryList.ConnectImage(FunctionFactory.ConnectImage(3886), RegistrySettings.ReadSingle(3412), (FontStyle)RegistrySettings.ConnectImage(3416), (GraphicsUnit)RegistrySettings.ConnectImage(3420), (byte)RegistrySettings.ConnectImage(3424)));
            DialogResult dialogResult = FunctionInfo.CopyContext(form);
            value = DockingPaneStream.ConnectImage(textBox);
            BuilderDictionary.ConnectImage(form);

            return dialogResult;
        }
    }
}
