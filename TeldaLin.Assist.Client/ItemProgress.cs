/*
 * Displays a single progress row with an item title and a status text. SetStatus maps a status to
 * its text and either starts or stops the busy indicator. While running, the title is bold, the
 * bar is shown and the row is 40 pixels high; otherwise the bar is hidden and the row shrinks to
 * 20. On OS version 5.0 the bar uses the continuous style and is stepped by a timer, and elsewhere
 * the marquee style animates on its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TeldaLin.Assist.Client.Utilities;

namespace TeldaLin.Assist.Client
{
    public partial class ItemProgress : UserControl
    {
        private StatusTypes status;

        /// <summary>
        /// A Windows Forms timer, so its ticks arrive on the UI thread. It is started only when the
        /// bar is not in marquee style.
        /// </summary>
        Timer animationTimer = new Timer();

        public ItemProgress()
        {
            this.InitializeComponent();

            this.lblStatusHeader.Text = Texts.ProgressStatus;

            this.SetWinXpCompatibilityMode();
        }

        private void SetWinXpCompatibilityMode()
        {
            // Only major 5 with minor 0 gets the continuous style. Every other version, 5.1
            // included, keeps marquee.
            if (Environment.OSVersion.Version.Major == 5 &&
                Environment.OSVersion.Version.Minor == 0)
            {
                this.prgAnimation.Style = ProgressBarStyle.Continuous;
            }
            else
            {
                this.prgAnimation.Style = ProgressBarStyle.Marquee;
            }
        }

        public StatusTypes Status
        {
            get { return this.status; }
            // Status changes only through SetStatus, which keeps it in step with the label and the
            // animation.
            private set { this.status = value; }
        }

        public string ItemTitle
        {
            get { return this.lblName.Text; }
            set
            {
                if (this.lblName.Text != value)
                {
                    this.lblName.Text = value;
                }
            }
        }

        public void SetStatus(StatusTypes statusType)
        {
            // Running is the only status that animates; Pending shows the waiting text. A value
            // not listed here leaves the text and animation unchanged but is still stored.
            switch (statusType)
            {
                case StatusTypes.Completed:
                    this.lblStatusText.Text = Texts.ProgressCompleted;
                    this.StopAnimation();
                    break;
                case StatusTypes.Failed:
                    this.lblStatusText.Text = Texts.ProgressFailed;
                    this.StopAnimation();
                    break;
                case StatusTypes.Running:
                    this.lblStatusText.Text = Texts.ProgressRunning;
                    this.StartAnimation();
                    break;
                case StatusTypes.Skipped:
                    this.lblStatusText.Text = Texts.ProgressSkipped;
                    this.StopAnimation();
                    break;
                case StatusTypes.Pending:
                    this.lblStatusText.Text = Texts.ProgressWaiting;
                    this.StopAnimation();
                    break;
                case StatusTypes.Warning:
                    this.lblStatusText.Text = Texts.ProgressWarning;
                    this.StopAnimation();
                    break;
            }

            this.Status = statusType;
        }

        private void StartAnimation()
        {
            if (this.prgAnimation.Style != ProgressBarStyle.Marquee)
            {
                // With Step 1 from the designer and the default range of 0 to 100, a 50 ms tick
                // takes about five seconds to sweep the bar.
                this.animationTimer.Interval = 50;
                this.animationTimer.Tick -= new EventHandler(AnimationTimer_Tick);
                this.animationTimer.Tick += new EventHandler(AnimationTimer_Tick);
                this.animationTimer.Enabled = true;
            }

            this.lblName.Font = new Font(this.lblName.Font, FontStyle.Bold);
            this.prgAnimation.Visible = true;
            this.Height = 40;
        }

        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            this.prgAnimation.PerformStep();
            // Resets to Minimum on reaching Maximum, so the continuous bar loops instead of
            // stopping when full.
            if (this.prgAnimation.Value >= this.prgAnimation.Maximum)
            {
                this.prgAnimation.Value = this.prgAnimation.Minimum;
            }
        }

        private void StopAnimation()
        {
            this.lblName.Font = new Font(this.lblName.Font, FontStyle.Regular);
            this.prgAnimation.Visible = false;
            this.Height = 20;

            if (this.animationTimer.Enabled)
            {
                this.animationTimer.Enabled = false;
            }
        }
    }
}
