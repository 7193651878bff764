using System;
using System.Text;
using System.Windows.Forms;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.WpEditor
{
    /// <summary>
    /// Shown modally while the controller's worker runs; then closes and reports the result.
    /// </summary>
    public partial class WaitForm : Form
    {
        #region Constructor

        public WaitForm(Controller controller)
        {
            InitializeComponent();
            _controller = controller;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Polling starts each time the form is shown; the controller reuses the form across runs.
        /// </summary>
        private void WaitForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) timer.Start();
        }

        /// <summary>
        /// Polls the worker; when it has finished, closes the form and shows the end message.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (_controller.IsBusy) return;
            timer.Stop();
            DialogResult = DialogResult.OK;

            if (_controller.Error != null)
            {
                MessageBox.Show(_controller.Error.Message, CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_controller.ShowEndMessage)
            {
                MessageBox.Show("Měřítko podélných profilů bylo nastaveno.  ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (_controller.Messages.Count == 0)
            {
                MessageBox.Show("Sklony všech úseků jsou v povolených mezích.  ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                StringBuilder sb = new StringBuilder("Sklony mimo povolené meze:" + Environment.NewLine);
                foreach (string[] message in _controller.Messages)
                {
                    sb.AppendLine(string.Format("{1}: {2} ‰   ({0})", message[0], message[1], message[2]));
                }
                MessageBox.Show(sb.ToString(), CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region Variables

        private Controller _controller;

        #endregion
    }
}
