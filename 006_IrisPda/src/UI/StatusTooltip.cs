/*
 * Status tip shown over a form: a caption and a message, split at the first '!' of the text
 * ("Searching...!Accession(s) found"), coloured by type as FormHelper.ShowStatusMessage colours
 * its label. Info, Warning and Error tips hide themselves after a few seconds; None stays until
 * HideNow or the next message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IrisPda.UI
{
    public class StatusTooltip : Label
    {
        private Timer m_Timer;

        public StatusTooltip()
        {
            this.Visible = false;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.TextAlign = ContentAlignment.MiddleCenter;
            m_Timer = new Timer();
            m_Timer.Interval = 3000;
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
        }

        public void ShowMessage(Form owner, string text, StatusType type)
        {
            ShowMessage(owner, text, type, StatusTipLocation.MiddleCenter);
        }

        public void ShowMessage(Form owner, string text, StatusType type, StatusTipLocation location)
        {
            m_Timer.Enabled = false;
            int split = text.IndexOf('!');
            this.Text = split < 0 ? text : text.Substring(0, split) + Environment.NewLine + text.Substring(split + 1).Trim();

            switch (type)
            {
                case StatusType.Info:
                    this.BackColor = Color.Honeydew;
                    break;
                case StatusType.Warning:
                    this.BackColor = Color.LightYellow;
                    break;
                case StatusType.Error:
                    this.BackColor = Color.MistyRose;
                    break;
                default:
                    this.BackColor = SystemColors.Info;
                    break;
            }

            Size client = owner.ClientSize;
            this.Size = new Size(client.Width * 9 / 10, 60);
            // a bottom tip sits above the toolbar docked at the bottom (below it would scroll the form)
            int bottom = client.Height;
            foreach (Control control in owner.Controls)
                if (control.Dock == DockStyle.Bottom && control.Visible)
                    bottom -= control.Height;
            int top = location == StatusTipLocation.TopCenter ? 4
                : location == StatusTipLocation.BottomCenter ? bottom - this.Height - 4
                : (client.Height - this.Height) / 2;
            this.Location = new Point((client.Width - this.Width) / 2, top);
            if (this.Parent != owner)
            {
                owner.Controls.Add(this);
            }
            this.Visible = true;
            this.BringToFront();
            this.Refresh();
            m_Timer.Enabled = type != StatusType.None;
        }

        public void HideNow()
        {
            m_Timer.Enabled = false;
            this.Visible = false;
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            HideNow();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
