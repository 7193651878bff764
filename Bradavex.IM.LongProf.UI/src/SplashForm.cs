/*
 * Shows a borderless white window centred on the screen, with the application name and version in
 * large bold type above a fixed loading message. It has no buttons, so the caller must show and
 * close it.
 */
using System.Drawing;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Úvodní okno zobrazené při inicializaci projektu.
    /// </summary>
    public class SplashForm : Form
    {
        #region FIELDS

        private System.Windows.Forms.Label labAppName;
        private System.Windows.Forms.Label labMessage;

        #endregion FIELDS

        #region KONSTRUKTOR

        public SplashForm()
        {
            InitializeComponent();
            labAppName.Text = CommonData.AppName + " " + CommonData.AppVersion;
        }

        #endregion KONSTRUKTOR

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labAppName = new System.Windows.Forms.Label();
            this.labMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labAppName
            // 
            this.labAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.labAppName.Location = new System.Drawing.Point(12, 30);
            this.labAppName.Name = "labAppName";
            this.labAppName.Size = new System.Drawing.Size(356, 30);
            this.labAppName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labMessage
            // 
            this.labMessage.Location = new System.Drawing.Point(12, 80);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(356, 20);
            this.labMessage.Text = "Načítání programu...";
            this.labMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SplashForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(380, 130);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.labAppName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashForm";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
