using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace IrisMobileSync {
    public partial class AboutForm : Form {

        private Color mColor1 = Color.White;
        private Color mColor2 = SystemColors.ControlDark;
        private float mColorAngle = 90;

        public AboutForm() {

            InitializeComponent();
            imgSysLogo = pnlSysLogo.BackgroundImage;
            imgCompLogo = picCompLogo.Image;
            imgCompLogo2 = picCompLogo2.Image;

            String dateString = String.Empty;

            try {
                Assembly assembly = Assembly.GetEntryAssembly();
                String executableName = new Uri(assembly.CodeBase).LocalPath;
                dateString = File.GetLastWriteTime(executableName).ToShortDateString();
            }
            catch { }
            finally {

                lblSysName.Text = IrisMobileSync.Properties.Resources.SystemName;
                lblSysDescr.Text = IrisMobileSync.Properties.Resources.SystemDescr;

                lblVersion.Text = Application.ProductVersion + " - " + dateString;
                AssemblyCopyrightAttribute copyrigth = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
                lblCopyright.Text = copyrigth.Copyright;
            }

            // Starting with empty text hides the server and licence captions until a caller
            // supplies a value.
            this.ServerName = String.Empty;
            this.LicenseInfo = String.Empty;
        }

        /// <summary>
        /// Write-only. A value of 0 gives a borderless view with no close button, 1 gives a fixed
        /// dialog that has one, and any other value changes nothing.
        /// </summary>
        public int Role {
            set {
                switch (value) {
                    case 0:
                        cmdClose.Visible = false;
                        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                        this.BackColor = SystemColors.AppWorkspace;
                        return;
                    case 1:
                        cmdClose.Visible = true;
                        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                        return;
                    default:
                        return;
                }
            }
        }

        public String ServerName {
            get {
                return lblServer.Text;
            }
            set {
                // A space is inserted after every backslash, so "HOST\SQL" shows as "HOST\ SQL".
                // The lblServ caption is visible only for non-empty text.
                lblServer.Text = value.Replace("\\", "\\ ");
                lblServ.Visible = value.Length > 0;
            }
        }

        public String LicenseInfo {
            get {
                return lblLicense.Text;
            }
            set {
                lblLicense.Text = value;
                lblLic.Visible = value.Length > 0;
            }
        }

        /// <summary>
        /// Draws a white-to-ControlDark gradient from top to bottom in place of the base
        /// background, so BackColor is never painted. A zero-size form returns early because a
        /// gradient brush cannot be built on an empty rectangle.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent) {

	        if (this.Width == 0 || this.Height == 0) {
		        return;
	        }

            Graphics g = pevent.Graphics;
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);

            LinearGradientBrush brush = new LinearGradientBrush(rect, mColor1, mColor2, mColorAngle);
            g.FillRectangle(brush, rect);
            brush.Dispose();
        }

        private void cmdClose_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// KeyPreview is on, so Esc (character 27) closes the form even when a child control has
        /// focus.
        /// </summary>
        private void frmAbout_KeyPress(object sender, KeyPressEventArgs e) {

            const char ESC_KEY = (char)27;

            if (e.KeyChar == ESC_KEY) {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Re-enabling the panel restores the image captured in the constructor; disabling it
        /// leaves the current image in place.
        /// </summary>
        private void pnlSysLogo_EnabledChanged(object sender, EventArgs e) {
            if (pnlSysLogo.Enabled) pnlSysLogo.BackgroundImage = imgSysLogo;
        }

        private void picCompLogo_EnabledChanged(object sender, EventArgs e) {
            if (picCompLogo.Enabled) picCompLogo.Image = imgCompLogo;
        }

        private void picCompLogo2_EnabledChanged(object sender, EventArgs e) {
            if (picCompLogo2.Enabled) picCompLogo2.Image = imgCompLogo2;
        }
    }
}
