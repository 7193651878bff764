/*
 * Runs one of two batch operations over the longitudinal profile files in a folder: setting a
 * drawing scale or checking pipe slopes. Each public entry point shows a dialog for its
 * parameters, then starts a BackgroundWorker whose DoWork hands a per-file callback to the file
 * list's Run method. It then blocks on a modal WaitForm that is given this controller.
 * Worker_Completed records any exception, and the properties expose the busy state, the collected
 * rows, the error and whether a closing message applies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.WpEditor
{
    public class Controller
    {

        /// <summary>
        /// Only Sewer and Water project types get a file list; any other type leaves _wpList
        /// null, so SetMeasure and CheckSlope would then fail on first access.
        /// </summary>
        public Controller(ProjectType projectType, string folder)
        {
            switch (projectType)
            {
                case ProjectType.Sewer:
                    _wpList = new WpLpSewerList(folder);
                    break;
                case ProjectType.Water:
                    _wpList = new WpLpWatterlist(folder);
                    break;
                default:
                    _wpList = null;
                    break;
            }
        }

        #region Set the measure

        /// <summary>
        /// The form's entries are passed as the worker argument, so the worker thread reads only
        /// that array and not the form.
        /// </summary>
        public void SetMeasure()
        {
            if (_wpList.WpFiles.Length == 0)
            {
                MessageBox.Show("V cílové složce nejsou žádné podélné profily  ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MeasureForm form = new MeasureForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The measure run asks for a closing message; the slope check clears this flag and
                // fills _messages instead.
                _showEndMessage = true;
                _worker = new BackgroundWorker();
                _worker.DoWork += new DoWorkEventHandler(Worker_DoMeasure);
                _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_Completed);
                // The worker is started before the wait form is shown because ShowDialog blocks
                // this thread until that form closes.
                _worker.RunWorkerAsync(form.Entries);
                // One wait form is created on first use and reused by later runs of either
                // operation.
                if (_waitForm == null) _waitForm = new WaitForm(this);
                _waitForm.ShowDialog();
            }
        }
        private void Worker_DoMeasure(object sender, DoWorkEventArgs e)
        {
            MeasureForm.Entry[] entry = (MeasureForm.Entry[])e.Argument;
            _wpList.Run(new WpLpListHandler(SetMeasure), new object[] { entry });
        }
        /// <summary>
        /// MeasureForm sorts the entries by ascending length and appends one entry with length -1.
        /// The first entry whose length is at least the profile's maximum stationing wins, and -1
        /// matches anything. Example with 10/100, 20/200, 50/500 and -1/1000: a profile of 35 gets
        /// 500, and one of 60 falls through to 1000.
        /// </summary>
        private void SetMeasure(string wpFile, params object[] args)
        {
            double lenght = _wpList.GetMaxStationing(wpFile);
            int value = 0;
            foreach (MeasureForm.Entry entry in (MeasureForm.Entry[])args[0])
            {
                if (entry.Lenght == -1)
                {
                    value = entry.Value;
                    break;
                }
                else if (lenght <= entry.Lenght)
                {
                    value = entry.Value;
                    break;
                }
            }
            _wpList.WriteStationing(wpFile, value);
        }
        #endregion

        #region Check slope

        public void CheckSlope()
        {
            if (_wpList.WpFiles.Length == 0)
            {
                MessageBox.Show("V cílové složce nejsou žádné podélné profily  ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SlopeDictionary dic = new SlopeDictionary();
            SlopeForm form = new SlopeForm(dic);
            if (form.ShowDialog() == DialogResult.OK)
            {
                _showEndMessage = false;
                // Rows from an earlier check are dropped, so Messages holds only this run's
                // findings.
                _messages.Clear();
                _worker = new BackgroundWorker();
                _worker.DoWork += new DoWorkEventHandler(Worker_DoSlopeCheck);
                _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_Completed);
                _worker.RunWorkerAsync(dic);
                if (_waitForm == null) _waitForm = new WaitForm(this);
                _waitForm.ShowDialog();
            }
        }
        private void Worker_DoSlopeCheck(object sender, DoWorkEventArgs e)
        {
            SlopeDictionary dic = (SlopeDictionary)e.Argument;
            _wpList.Run(new WpLpListHandler(CheckSlope), new object[] { dic });
        }
        /// <summary>
        /// Adds one row per reported slope: the full path, the file name without its extension, and
        /// the slope to two decimals in the current culture (12.345 gives "12.35"). A null result
        /// adds nothing.
        /// </summary>
        private void CheckSlope(string wpFile, params object[] args)
        {
            double[] slope = _wpList.CheckSlope(wpFile, (SlopeDictionary)args[0]);
            if (slope != null)
            {
                string name = Path.GetFileNameWithoutExtension(wpFile);
                foreach (double slp in slope)
                {
                    string[] message = new string[] { wpFile, name, slp.ToString("0.00") };
                    _messages.Add(message);
                }
            }
        }
        #endregion

        /// <summary>
        /// Keeps the worker's failure (for example a water profile, which the slope check does
        /// not handle) so the wait form can show it.
        /// </summary>
        private void Worker_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // Assigned on every completion, and e.Error is null after a successful run, so Error
            // reflects the latest run.
            _error = e.Error;
        }

        #region Properties
        public bool IsBusy { get { return _worker.IsBusy; } }
        public bool ShowEndMessage { get { return _showEndMessage; } }
        public List<string[]> Messages { get { return _messages; } }
        public Exception Error { get { return _error; } }
        #endregion

        #region Variables

        private WpLpList _wpList;
        private BackgroundWorker _worker;
        private WaitForm _waitForm;
        private bool _showEndMessage;
        /// <summary>
        /// Filled on the worker thread during a slope check and read through Messages afterwards.
        /// </summary>
        private List<string[]> _messages = new List<string[]>();
        private Exception _error;

        #endregion
    }
}
