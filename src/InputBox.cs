/*
 * Builds and shows a modal text-entry dialog in code. Nearly every size, position, caption, flag
 * and enum value comes from the RegistrySettings and FunctionFactory tables at fixed offsets, not
 * from literals. The short overload reads from the table whether to mask input and forwards to the
 * full one. The full one creates the form, shows it, copies the typed text back through the ref
 * parameter and disposes the form. Changing a stored value moves or restyles the dialog for every
 * caller.
 */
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
            // Masking is on when the int32 stored at this offset is nonzero.
            return InputBoxs(title, promptText, ref value, RegistrySettings.ReadInt32(3252) != 0);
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
            // The mask character is a stored int32 cast to char, so only its low 16 bits count.
            if (isPasswordCharSTAR)
                textBox.PasswordChar = (char)RegistrySettings.ReadInt32(3256);

            buttonOk.Text = FunctionFactory.ReadString(3875); buttonCancel.Text = FunctionFactory.ReadString(3269);

            // Each myFonts call reloads the embedded font and replaces the shared
            // cls_fonts.myFont, so this block loads it three times; if loading fails, the call
            // returns whatever myFont already held.
            buttonOk.Font = cls_fonts.myFonts();
            buttonCancel.Font = cls_fonts.myFonts();
            label.Font = cls_fonts.myFonts();
            buttonOk.DialogResult = (DialogResult)RegistrySettings.ReadInt32(3260);
            buttonCancel.DialogResult = (DialogResult)RegistrySettings.ReadInt32(3264);
            label.SetBounds(RegistrySettings.ReadInt32(3268), RegistrySettings.ReadInt32(3272), RegistrySettings.ReadInt32(3276), RegistrySettings.ReadInt32(3280));

            textBox.SetBounds(RegistrySettings.ReadInt32(3284), RegistrySettings.ReadInt32(3288), RegistrySettings.ReadInt32(3292), RegistrySettings.ReadInt32(3296));
            buttonOk.SetBounds(RegistrySettings.ReadInt32(3300), RegistrySettings.ReadInt32(3304), RegistrySettings.ReadInt32(3308), RegistrySettings.ReadInt32(3312));
            buttonCancel.SetBounds(RegistrySettings.ReadInt32(3316), RegistrySettings.ReadInt32(3320), RegistrySettings.ReadInt32(3324), RegistrySettings.ReadInt32(3328));

            label.AutoSize = RegistrySettings.ReadInt32(3332) != 0;
            textBox.Anchor = textBox.Anchor | (AnchorStyles)RegistrySettings.ReadInt32(3336);
            buttonOk.Anchor = (AnchorStyles)RegistrySettings.ReadInt32(3340);
            buttonCancel.Anchor = (AnchorStyles)RegistrySettings.ReadInt32(3344);
            label.Anchor = form.Anchor | (AnchorStyles)RegistrySettings.ReadInt32(3348);
            label.TextAlign = (ContentAlignment)RegistrySettings.ReadInt32(3352);
            label.RightToLeft = (RightToLeft)RegistrySettings.ReadInt32(3356);

            form.ClientSize =
              new System.Drawing.Size(RegistrySettings.ReadInt32(3360), RegistrySettings.ReadInt32(3364));
            // The array size and each control's slot both come from the table, so each stored
            // index must be below the stored size or the assignment throws.
            Control[] dialogControls = new Control[RegistrySettings.ReadInt32(3368)];
            dialogControls[RegistrySettings.ReadInt32(3372)] = label;
            dialogControls[RegistrySettings.ReadInt32(3376)] = textBox;
            dialogControls[RegistrySettings.ReadInt32(3380)] = buttonOk;
            dialogControls[RegistrySettings.ReadInt32(3384)] = buttonCancel;
            form.Controls.AddRange(dialogControls);
            // The width is read after AddRange and AutoSize, so a long prompt widens the form.
            // With a stored minimum of 300 and label.Right plus the stored margin at 420, the
            // client width becomes 420.
            int formWidth = Math.Max(RegistrySettings.ReadInt32(3388), label.Right + RegistrySettings.ReadInt32(3392));
            form.ClientSize = new Size(formWidth, form.ClientSize.Height);
            form.FormBorderStyle = (FormBorderStyle)RegistrySettings.ReadInt32(3396);
            form.StartPosition = (FormStartPosition)RegistrySettings.ReadInt32(3400);
            form.MinimizeBox = RegistrySettings.ReadInt32(3404) != 0;
            form.MaximizeBox = RegistrySettings.ReadInt32(3408) != 0;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.Font = new Font(FunctionFactory.ReadString(3886), RegistrySettings.ReadSingle(3412), (FontStyle)RegistrySettings.ReadInt32(3416), (GraphicsUnit)RegistrySettings.ReadInt32(3420), (byte)RegistrySettings.ReadInt32(3424));
            // ShowDialog blocks until the form closes. Enter and Escape press the accept and
            // cancel buttons, whose stored DialogResult values become the return value.
            DialogResult dialogResult = form.ShowDialog();
            // The text is copied back whichever button closed the dialog, so callers must check
            // the result before using value.
            value = textBox.Text;
            form.Dispose();

            return dialogResult;
        }
    }
}
