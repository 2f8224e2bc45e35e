using System;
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
            return InputBoxs(title, promptText, ref value, RegistrySettings.ConnectImage(3252) != 0);
        }

        public static DialogResult InputBoxs(string title, string promptText, ref string value, bool isPasswordCharSTAR)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            if (isPasswordCharSTAR)
                textBox.PasswordChar = (char)RegistrySettings.ConnectImage(3256);

            buttonOk.Text = FunctionFactory.ConnectImage(3875); buttonCancel.Text = FunctionFactory.ConnectImage(3269);

            buttonOk.Font = cls_fonts.myFonts();
            buttonCancel.Font = cls_fonts.myFonts();
            label.Font = cls_fonts.myFonts();
            buttonOk.DialogResult = (DialogResult)RegistrySettings.ConnectImage(3260);
            buttonCancel.DialogResult = (DialogResult)RegistrySettings.ConnectImage(3264);
            label.SetBounds(RegistrySettings.ConnectImage(3268), RegistrySettings.ConnectImage(3272), RegistrySettings.ConnectImage(3276), RegistrySettings.ConnectImage(3280));

            textBox.SetBounds(RegistrySettings.ConnectImage(3284), RegistrySettings.ConnectImage(3288), RegistrySettings.ConnectImage(3292), RegistrySettings.ConnectImage(3296));
            buttonOk.SetBounds(RegistrySettings.ConnectImage(3300), RegistrySettings.ConnectImage(3304), RegistrySettings.ConnectImage(3308), RegistrySettings.ConnectImage(3312));
            buttonCancel.SetBounds(RegistrySettings.ConnectImage(3316), RegistrySettings.ConnectImage(3320), RegistrySettings.ConnectImage(3324), RegistrySettings.ConnectImage(3328));

            label.AutoSize = RegistrySettings.ConnectImage(3332) != 0;
            textBox.Anchor = textBox.Anchor | (AnchorStyles)RegistrySettings.ConnectImage(3336);
            buttonOk.Anchor = (AnchorStyles)RegistrySettings.ConnectImage(3340);
            buttonCancel.Anchor = (AnchorStyles)RegistrySettings.ConnectImage(3344);
            label.Anchor = form.Anchor | (AnchorStyles)RegistrySettings.ConnectImage(3348);
            label.TextAlign = (ContentAlignment)RegistrySettings.ConnectImage(3352);
            label.RightToLeft = (RightToLeft)RegistrySettings.ConnectImage(3356);

            form.ClientSize =
              new System.Drawing.Size(RegistrySettings.ConnectImage(3360), RegistrySettings.ConnectImage(3364));
            Control[] dialogControls = new Control[RegistrySettings.ConnectImage(3368)];
            dialogControls[RegistrySettings.ConnectImage(3372)] = label;
            dialogControls[RegistrySettings.ConnectImage(3376)] = textBox;
            dialogControls[RegistrySettings.ConnectImage(3380)] = buttonOk;
            dialogControls[RegistrySettings.ConnectImage(3384)] = buttonCancel;
            form.Controls.AddRange(dialogControls);
            int formWidth = Math.Max(RegistrySettings.ConnectImage(3388), label.Right + RegistrySettings.ConnectImage(3392));
            form.ClientSize = new Size(formWidth, form.ClientSize.Height);
            form.FormBorderStyle = (FormBorderStyle)RegistrySettings.ConnectImage(3396);
            form.StartPosition = (FormStartPosition)RegistrySettings.ConnectImage(3400);
            form.MinimizeBox = RegistrySettings.ConnectImage(3404) != 0;
            form.MaximizeBox = RegistrySettings.ConnectImage(3408) != 0;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.Font = new Font(FunctionFactory.ConnectImage(3886), RegistrySettings.ReadSingle(3412), (FontStyle)RegistrySettings.ConnectImage(3416), (GraphicsUnit)RegistrySettings.ConnectImage(3420), (byte)RegistrySettings.ConnectImage(3424));
            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            form.Dispose();

            return dialogResult;
        }
    }
}
