/*
 * Edits the screen's gpio_mode through two radio buttons, loading it in Config and sending it with
 * the SetIO command.
 */
using System;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// IO管理: how the controller's inputs switch its outputs (gpio_mode of the screen): each
    /// input alone (0) or the inputs combined (1).
    /// </summary>
    public class IOManagerForm : ScreenCommandForm
    {
        private RadioButton singleRadioButton;
        private RadioButton combinationalRadioButton;

        public IOManagerForm()
        {
            this.Text = GobalData.allcatalog.GetString("IO configuration");
            this.ClientSize = new System.Drawing.Size(420, 160);
            AddField(null, new Label { Text = GobalData.allcatalog.GetString("Logic mode"), AutoSize = true });
            // Single is checked by default, so a mode is always chosen even before Config runs.
            singleRadioButton = AddField(null, new RadioButton { Text = GobalData.allcatalog.GetString("Single logic control"), Checked = true });
            combinationalRadioButton = AddField(null, new RadioButton { Text = GobalData.allcatalog.GetString("Combinational logic control") });
            AddCloseButton();
            AddButton("Settings", OnSetIO);
        }

        public override void Config(ScreenNode sn)
        {
            base.Config(sn);
            // Only 1 counts as combinational; 0 or any other stored value shows as single logic.
            combinationalRadioButton.Checked = sn.Obj.gpio_mode == 1;
            singleRadioButton.Checked = sn.Obj.gpio_mode != 1;
        }

        private void OnSetIO(object sender, EventArgs e)
        {
            // The screen model is changed and marked unsaved before the command runs, whatever its
            // result, so the choice stays in the project even if the controller did not take it.
            screen.Obj.gpio_mode = combinationalRadioButton.Checked ? 1 : 0;
            GobalData.MainForm.programSaved = false;
            var sendInfo = SendInfo(LedCommThreadType.SetIO);
            RunCommand(() => setupUtils.OnSetIO(sendInfo));
        }
    }
}
