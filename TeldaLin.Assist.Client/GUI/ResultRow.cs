/*
 * The summary page's count row and the window that shows this run's log.
 */
using System.Drawing;
using System.Windows.Forms;
using TeldaLin.Assist.Client.Properties;
using TeldaLin.Assist.Client.Utilities;

namespace TeldaLin.Assist.Client.GUI
{
    /// <summary>
    /// One count row of the summary page: the severity's icon, the count and the severity's name.
    /// </summary>
    public class ResultRow : UserControl
    {
        public ResultRow(IssueSeverity severity, int count)
        {
            var icon = new PictureBox { Location = new Point(3, 3), Size = new Size(16, 16) };
            var text = new Label { Location = new Point(25, 4), AutoSize = true, Name = "lblCount" };
            switch (severity)
            {
                case IssueSeverity.Error:
                    icon.Image = Resources.error16gif;
                    text.Text = count + " " + Texts.SeverityErrorSingular;
                    break;
                case IssueSeverity.Warning:
                    icon.Image = Resources.warning16gif;
                    text.Text = count + " " + Texts.SeverityWarningSingular;
                    break;
                case IssueSeverity.Skipped:
                    icon.Image = Resources.repair16gif;
                    text.Text = count + " " + Texts.ProgressSkipped;
                    break;
                default:
                    icon.Image = Resources.information16gif;
                    text.Text = count + " " + Texts.SeverityInformationSingular;
                    break;
            }
            this.Size = new Size(300, 22);
            this.Controls.Add(icon);
            this.Controls.Add(text);
        }
    }

    /// <summary>
    /// Shows the Logger's entries of this run.
    /// </summary>
    public class LogWindow : Form
    {
        public LogWindow()
        {
            this.Text = Texts.TechnicalDetailsLink;
            this.Size = new Size(640, 480);
            this.StartPosition = FormStartPosition.CenterParent;
            var box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Name = "txtLog" };
            box.Text = TeldaLin.Assist.Core.Logger.Instance.ToString();
            this.Controls.Add(box);
        }
    }
}
