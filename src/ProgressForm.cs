using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AldaNo.Upload
{
    /// <summary>
    /// Small dialog that runs its DoWork handlers on a background worker once it is shown and shows
    /// what they report through SetProgress. It closes itself when the work ends: OK, Cancel when
    /// a handler set e.Cancel, or Abort with Result.Error set when a handler threw.
    /// </summary>
    public class ProgressForm : Form
    {
        public delegate void DoWorkEventHandler(ProgressForm sender, DoWorkEventArgs e);
        public event DoWorkEventHandler DoWork;
        public RunWorkerCompletedEventArgs Result { get; private set; }
        private BackgroundWorker worker = new BackgroundWorker();
        private Label labelStatus = new Label();
        private ProgressBar progressBar = new ProgressBar();

        public ProgressForm()
        {
            this.Text = "Please wait";
            this.ClientSize = new Size(420, 70);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.labelStatus.SetBounds(12, 10, 396, 20);
            this.progressBar.SetBounds(12, 36, 396, 20);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar);
            this.worker.DoWork += (sender, e) => { if (DoWork != null) DoWork(this, e); };
            this.worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            worker.RunWorkerAsync();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Result = e;
            if (e.Error != null)
                this.DialogResult = DialogResult.Abort;
            else if (e.Cancelled)
                this.DialogResult = DialogResult.Cancel;
            else
                this.DialogResult = DialogResult.OK;
        }

        public void SetProgress(string message)
        {
            if (this.labelStatus.InvokeRequired)
                this.labelStatus.Invoke(new MethodInvoker(() => { labelStatus.Text = message; }));
            else
                labelStatus.Text = message;
        }

        /// <summary>
        /// Shows the count of entries done so far before the entry's text.
        /// </summary>
        public void SetProgress(int progress, string message)
        {
            SetProgress(progress.ToString() + " : " + message);
        }
    }
}
