/*
 * Config loads the serial protocol, port rate and device address from the screen, and the user can
 * change them. Settings writes them back to the screen, marks the project unsaved and sends the
 * SetSerial command.
 */
using System;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 串口调试: the serial protocol, rate and device address the controller's serial port uses.
    /// They are kept on the screen (jtc_protocol, jtc_porter_rate, jtc_device_addr), where the
    /// serial command reads them.
    /// </summary>
    public class SerialForm : ScreenCommandForm
    {
        private ComboBox typeComboBox;
        private ComboBox rateComboBox;
        private TextBox addressTextBox;

        public SerialForm()
        {
            this.Text = GobalData.allcatalog.GetString("Serial debugging");
            this.ClientSize = new System.Drawing.Size(420, 180);
            // The box stays in the editable drop-down style, so a protocol name that is not in the
            // list can be typed.
            typeComboBox = AddField("Serial type", new ComboBox());
            rateComboBox = AddField("Porter Rate", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            rateComboBox.Items.AddRange(new object[] { "4800", "9600", "19200", "38400", "57600", "115200", "230400" });
            addressTextBox = AddField("Address", new TextBox());
            AddCloseButton();
            AddButton("Settings", OnSetSerial);
        }

        public override void Config(ScreenNode sn)
        {
            base.Config(sn);
            typeComboBox.Text = sn.Obj.jtc_protocol;
            // A stored protocol not yet in the list is added, so it can be picked again from the
            // drop-down.
            if (!string.IsNullOrEmpty(sn.Obj.jtc_protocol) && !typeComboBox.Items.Contains(sn.Obj.jtc_protocol))
            {
                typeComboBox.Items.Add(sn.Obj.jtc_protocol);
            }
            rateComboBox.SelectedItem = sn.Obj.jtc_porter_rate;
            // A stored rate that is not one of the listed strings, such as 2400 or an empty value,
            // leaves no selection and falls back to 115200.
            if (rateComboBox.SelectedIndex < 0)
            {
                rateComboBox.SelectedItem = "115200";
            }
            addressTextBox.Text = sn.Obj.jtc_device_addr;
        }

        private void OnSetSerial(object sender, EventArgs e)
        {
            screen.Obj.jtc_protocol = typeComboBox.Text.Trim();
            // The rate is always one of the listed strings, because the list is a DropDownList.
            screen.Obj.jtc_porter_rate = (string)rateComboBox.SelectedItem;
            screen.Obj.jtc_device_addr = addressTextBox.Text.Trim();
            GobalData.MainForm.programSaved = false;
            var sendInfo = SendInfo(LedCommThreadType.SetSerial);
            RunCommand(() => setupUtils.OnSetSerial(sendInfo));
        }
    }
}
