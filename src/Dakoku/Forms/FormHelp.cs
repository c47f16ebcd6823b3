using System.Drawing;
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// 有償機能の案内画面
    /// </summary>
    public class FormHelp : Form
    {
        public FormHelp(string message, string detailInfo, string detailInfo2)
        {
            Label lblMsg = new Label() { Name = "lblMsg", Location = new Point(12, 9), Size = new Size(600, 130), Text = message, Font = new Font("MS UI Gothic", 11F) };
            TextBox txtDetail = new TextBox()
            {
                Location = new Point(12, 145), Size = new Size(600, 100), Multiline = true, ReadOnly = true,
                ScrollBars = ScrollBars.Vertical, Text = detailInfo + "\r\n" + detailInfo2,
            };
            Button btnOK = new Button() { Name = "btnOK", Text = "OK", Location = new Point(512, 255), Size = new Size(100, 30), DialogResult = DialogResult.OK };
            this.Controls.AddRange(new Control[] { lblMsg, txtDetail, btnOK });
            this.AcceptButton = btnOK;
            this.ClientSize = new Size(624, 297);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "有償機能のご案内";
        }
    }
}
