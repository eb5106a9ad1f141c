/*
 * Task selection page with a fixed title and description. AddTaskButtons then adds one button per
 * task, each wired to the owning MainForm's task click handler.
 */
using System.Windows.Forms;
using TeldaLin.Assist.Core;

namespace TeldaLin.Assist.Client
{
    public partial class TaskChooser : UserControl
    {
        public TaskChooser()
        {
            this.InitializeComponent();

            this.ctrlTitle.Text = Texts.TaskChooseTitle;
            this.ctrlDescription.Text = Texts.TaskChooseDescription;
        }

        public void AddTaskButtons(System.Collections.Generic.List<Utilities.ITask> tasks)
        {
            int topMargin = 8;
            int height = 50;
            // top starts one slot above 95, so the first button lands at 95 and each next one 58
            // pixels lower: 95, 153, 211.
            int top = 95 - (height + topMargin);

            foreach (Utilities.ITask task in tasks)
            {
                Button btn = new Button();
                btn.Visible = true;
                btn.Width = 200;
                btn.Height = height;
                btn.Left = 40;
                btn.Top = top + (height + topMargin);
                btn.Name = task.Name;
                btn.Text = task.Name;
                // Parent must already be a MainForm when this runs; otherwise the cast throws.
                btn.Click += new System.EventHandler(((MainForm)this.Parent).Button_Click_Task);
                this.Controls.Add(btn);
                Logger.LogDebug("Added task {0} to menu.", task.Name);
                top += (height + topMargin);
            }
        }
    }
}
