/*
 * A one-window game downloader: it lists the configured games as clickable labels, shows the
 * selected game's details, and downloads that game's files one at a time into a per-game,
 * per-version folder beside the executable. Selection sets GameIndex, the download button builds
 * the folder and file queue, and each completed file starts the next until the queue is exhausted.
 * Totals and progress are kept in instance fields that both the queue and the progress handler
 * update. The form is a single process-wide instance reached through Instance, which the static
 * control toggles also use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Downloader.Properties;
using System.Reflection;

namespace Launcher
{
    public partial class DownloaderForm : Form
    {
        #region Static Field
        /// <summary>
        /// Volatile so the double-checked read in Instance sees a fully constructed form.
        /// </summary>
        private static volatile DownloaderForm form = null;
        private static Object syncRoot = new Object();
        public static int MAX_ERROR_COUNT = 12;
        #endregion

        #region Member Field
        /// <summary>
        /// Stays -1 until a game label is selected; the download button ignores clicks while it is
        /// negative.
        /// </summary>
        public int GameIndex = -1;
        public config config = new config();
        private int _error_count;
        private List<string> _items = new List<string>();
        /// <summary>
        /// Position in _items of the file being downloaded; reset to 0 before each run.
        /// </summary>
        private int _item_index = -1;
        /// <summary>
        /// Sum of the declared sizes of every file in the current run, used as the denominator for
        /// overall progress.
        /// </summary>
        private long totalBytes;
        private long receivedBytes;
        #endregion

        #region Necessary Method
        /// <summary>
        /// Ends the whole process if another process with the same name is already running, so the
        /// form is built only by the first copy.
        /// </summary>
        public DownloaderForm()
        {
            string procName = Process.GetCurrentProcess().ProcessName;
            if (Process.GetProcessesByName(procName).Length > 1)
            {
                MessageBox.Show(procName + " already running");
                System.Environment.Exit(0);
                return;
            }
            InitializeComponent();
            InitValues();
        }

        /// <summary>
        /// Must run before a new queue is built, otherwise files and totals from a previous run
        /// would accumulate.
        /// </summary>
        private void InitValues()
        {
            totalBytes = 0;
            receivedBytes = 0;
            _items.Clear();
            _item_index = 0;
        }

        /// <summary>
        /// Double-checked locking: the outer test avoids locking once the form exists, the inner
        /// test stops two threads that both saw null from each creating a form.
        /// </summary>
        public static DownloaderForm Instance
        {
            get
            {
                    if (form == null)
                    {
                        lock (syncRoot)
			            {
                            if (form == null)
                            {
                                form = new DownloaderForm();
                            }
                        }
                    }
                return form;
            }
        }

        public int ErrorCount
        {
            get { return _error_count; }
            set { _error_count = value; }
        }

        public long TotalBytes
        {
            get { return totalBytes; }
            set { totalBytes = value; }
        }

        public long ReceivedBytes
        {
            get { return receivedBytes; }
            set { receivedBytes = value; }
        }
        #endregion

        /// <summary>
        /// Builds one label per game, stacked 20 pixels apart from y=15, so the third game's label
        /// sits at y=55.
        /// </summary>
        private void DownloaderForm_Load(object sender, EventArgs e)
        {
            config.InitializeApplication();

            List<Game> games = config.GameInfo;
            int cnt = 0;
            labelGame = new Label[games.Count];

            foreach (Game g in config.GameInfo)
            {
                string lblName = "lblGame" + cnt.ToString();
                labelGame[cnt] = new Label();
                labelGame[cnt].AutoSize = false;
                labelGame[cnt].Location = new System.Drawing.Point(10, 20 * cnt + 15);
                labelGame[cnt].BackColor = System.Drawing.Color.Transparent;
                labelGame[cnt].ForeColor = System.Drawing.Color.FromArgb(128,128,128);
                labelGame[cnt].Padding = new System.Windows.Forms.Padding(3);
                labelGame[cnt].Name = lblName;
                labelGame[cnt].Size = new System.Drawing.Size(150, 20);
                labelGame[cnt].TabIndex = cnt + 1;
                labelGame[cnt].Text = config.GameInfo[cnt].title;

                // lblName is declared inside the loop, so each handler captures its own label's
                // name.
                labelGame[cnt].Click += (s, args) =>
                {
                    labelClick(lblName);
                };
                Controls.Add(labelGame[cnt]);
                cnt++;
            }
            // Selects the first game by default; with no games nothing matches and GameIndex stays
            // -1.
            labelClick("lblGame0");
        }

        /// <summary>
        /// Resets every label to the unselected colours, then highlights the one whose Name matches
        /// and loads that game's background and details.
        /// </summary>
        private void labelClick(string lblName)
        {
            for (int i = 0; i < labelGame.Length; i++)
            {
                labelGame[i].BackColor = System.Drawing.Color.Transparent;
                labelGame[i].ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
                if (labelGame[i].Name == lblName)
                {
                    GameIndex = i;
                    labelGame[i].BackColor = System.Drawing.Color.FromArgb(53, 79, 104);
                    labelGame[i].ForeColor = System.Drawing.Color.White;
                    this.BackgroundImage = config.GameInfo[i].bgImage;
                    setGameInfo(i);
                }
            }
        }

        private void setGameInfo(int lblIndex)
        {
            Game tempGame = config.GameInfo[lblIndex];
            gameTitle.Text = tempGame.title;
            gameIconBox.Image = tempGame.iconImage;
            gameGenre.Text = tempGame.genre;
            gameDesc.Text = tempGame.description;
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (GameIndex < 0)
                return;
            // Files go under a fixed subfolder of the executable's directory, then the game title,
            // then its client version.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string clientPath = path + "\\SolsaNorDownloader\\" + config.GameInfo[GameIndex].title + "\\" + config.GameInfo[GameIndex].clientVersion;
            if (!Directory.Exists(clientPath))
            {
                Directory.CreateDirectory(clientPath);
            }
            // The trailing separator matters because file names are appended directly to this
            // path.
            config.downloadPath = clientPath + "\\";

            StartDownload();
        }

        private void StartDownload()
        {
            InitValues();

            bool fileExisting = false;

            // fileNames and fileSize are read by the same index, so both lists are expected to
            // have matching order and length.
            string[] arrFileNames = config.GameInfo[GameIndex].fileNames;

            for (int i = 0; i < arrFileNames.Length; i++)
            {
                _items.Add(config.GameInfo[GameIndex].downloadPath + arrFileNames[i]);
                // Sizes come from configuration as strings and are parsed here; the total reflects
                // declared sizes, not what is on disk.
                TotalBytes += Convert.ToInt64(config.GameInfo[GameIndex].fileSize[i]);
                FileInfo f = new FileInfo(config.downloadPath + arrFileNames[i]);
                if (f.Exists)
                    fileExisting = true;
            }

            if (fileExisting)
            {
                // Answering No returns before the controls are disabled, leaving the form ready
                // for another attempt.
                if (MessageBox.Show("Already have downloaded file.\nDo you want to download file continuous?"
                    , "File Existing", MessageBoxButtons.YesNo)
                    != DialogResult.Yes)
                    return;
            }

            DeactivFormControl();
            // Later callbacks read the game from DownloadInfo, so progress text and file sizes
            // keep referring to this game even if another label is clicked mid-download.
            DownloadInfo.gameIndex = GameIndex;

            DownloadFile();
        }

        /*
         * FileDownload
         */
        public void DownloadFile()
        {
            // Recomputed from disk on every call, so completed and partially downloaded files all
            // count toward overall progress.
            ReceivedBytes = 0;
            for (int i = 0; i < _items.Count; i++)
            {
                string url = _items[i];
                // Takes the text after the last '/', so "dir/game.zip" is saved as "game.zip".
                string outputFileName = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);
                FileInfo f = new FileInfo(config.downloadPath + outputFileName);
                if (f.Exists)
                    ReceivedBytes += f.Length;
            }

            // Starts only the current file; the next one is started from DownloadCompleted, which
            // makes the downloads strictly sequential.
            if (_item_index < _items.Count)
            {
                DownloadInfo.fileSize = Convert.ToInt64(config.GameInfo[DownloadInfo.gameIndex].fileSize[_item_index]);

                string url = _items[_item_index];
                string outputFileName = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);
                DownloadFileAsync download = new DownloadFileAsync();
                download.DownloadProgressChanged += DownloadProgressChanged;
                download.DownloadCompleted += DownloadCompleted;
                download.SynchronizingObject = this;
                download.ProgressUpdateFrequency = DownloadFileAsync.UpdateFrequency.Second;
                download.DowloadFileAsync(url, config.downloadPath + outputFileName, null);
            }
        }

        private void DownloadProgressChanged(object sender, FileDownloadProgressChangedEventArgs e)
        {
            // Bytes of the current file fetched in this session; once the file is complete they
            // are folded into ReceivedBytes and no longer added separately.
            long existingLength = e.BytesReceived - e.BytesAlreadyReceived;
            if (e.BytesReceived >= e.TotalBytesToReceive)
            {
                ReceivedBytes += (existingLength);
                existingLength = 0;
            }

            float currFilePercentage = (float)e.BytesReceived / e.TotalBytesToReceive;
            progressDownload.Value = (int)(currFilePercentage * 100);

            // For example, 50 bytes already counted plus 30 in progress out of 200 total gives
            // 0.4, shown as 40.
            float totalPercentage = (float)(ReceivedBytes + existingLength) / TotalBytes;
            progressDownloadTotal.Value = (int)(totalPercentage * 100);

            string netSpeed = ConvertBytes(e.DownloadSpeedBytesPerSec) + "/s";
            // Time left is remaining bytes divided by current speed, with zero speed reported as
            // 00:00:00.
            string restTime = ConvertSeconds(e.DownloadSpeedBytesPerSec == 0 ? 0 : (TotalBytes - ReceivedBytes - existingLength) / e.DownloadSpeedBytesPerSec);

            Instance.lblFiles.Text = string.Format("{0}, {1} / {2}", config.GameInfo[DownloadInfo.gameIndex].title, _item_index + 1, _items.Count);
            Instance.lblPercentage.Text = string.Format("{0} / {1}({2:D}%)",
                ConvertBytes(ReceivedBytes + existingLength), ConvertBytes(TotalBytes), (int)(totalPercentage * 100));
            Instance.lblNetSpeed.Text = string.Format("Time Left: {0}  /  Speed: {1}", restTime, netSpeed);
        }

        private void DownloadCompleted(object sender, FileDownloadCompletedEventArgs e)
        {
            // An error stops the chain: the message is shown and the controls are restored without
            // moving to the next file.
            if (e.ErrorMessage != null)
            {
                MessageBox.Show(e.ErrorMessage, "Error", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ActiveFormControl();
                return;
            }

            if (e.Cancelled)
            {
                _item_index++;
            }
            else
            {
                _item_index++;
            }

            // When the index passes the last file the run is finished; otherwise the next file is
            // started.
            if (_item_index >= _items.Count)
            {
                OpenExecuteFile();
                ActiveFormControl();
            }
            else
                DownloadFile();

        }

        public void OpenExecuteFile()
        {
            // The prompt runs on its own thread, so DownloadCompleted can restore the controls
            // without waiting for the answer.
            System.Threading.Thread t1 = new System.Threading.Thread(delegate()
            {
                if (MessageBox.Show("Download complete!\nShow in folder?", "Download complete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    Process.Start(config.downloadPath);
            });
            t1.Start();

        }

        private string ConvertSeconds(long Seconds)
        {
            if (Seconds <= 0)
                Seconds = 0;

            // For 3725 seconds this yields "01:02:05"; negative input shows as zero.
            return string.Format("{0}:{1}:{2}", (Seconds / 3600).ToString("00"), (Seconds % 3600 / 60).ToString("00"), (Seconds % 60).ToString("00"));
        }

        private string ConvertBytes(long Bytes)
        {
            string result = "0 Bytes";
            // Each unit starts at 1000 of the smaller unit, so 2,000,000 bytes falls in the MB
            // branch and prints as 2 MB after rounding 1.91.
            if (Bytes >= 1000d * (Math.Pow(1024d, 2)))
                result = string.Format("{0:N2}", Bytes / (Math.Pow(1024d, 3))) + " GB";
            else if (Bytes >= 1000d * (Math.Pow(1024d, 1)))
                result = string.Format("{0:N0}", Bytes / (Math.Pow(1024d, 2))) + " MB";
            else if (Bytes >= (Math.Pow(1024d, 1)))
                result = string.Format("{0:N0}", Bytes / (Math.Pow(1024d, 1))) + " KB";
            else if (Bytes > 0 && Bytes < 1024d)
                result = Bytes.ToString() + " Bytes";

            return result;
        }

        /// <summary>
        /// Restores the idle state after a run ends or fails: button enabled, progress widgets
        /// cleared and hidden.
        /// </summary>
        public static void ActiveFormControl()
        {
            Instance.btnDownload.Enabled = true;
            Instance.btnDownload.Text = "Start Download";
            Instance.lblFiles.Text = "";
            Instance.lblFiles.Visible = false;
            Instance.lblPercentage.Text = "";
            Instance.lblPercentage.Visible = false;
            Instance.progressDownload.Value = 0;
            Instance.progressDownload.Visible = false;
            Instance.progressDownloadTotal.Value = 0;
            Instance.progressDownloadTotal.Visible = false;
            Instance.lblNetSpeed.Visible = false;
        }

        /// <summary>
        /// Only the button is disabled; the game labels stay clickable during a download.
        /// </summary>
        public static void DeactivFormControl()
        {
            Instance.btnDownload.Enabled = false;
            Instance.btnDownload.Text = "Downloading ...";
            Instance.btnDownload.ForeColor = System.Drawing.Color.White;
            Instance.lblFiles.Visible = true;
            Instance.lblPercentage.Visible = true;
            Instance.progressDownload.Visible = true;
            Instance.progressDownloadTotal.Visible = true;
            Instance.lblNetSpeed.Visible = true;
        }
    }

    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Reading Instance here builds the form, so the duplicate-process check runs before
            // any window appears.
            Application.Run(DownloaderForm.Instance);
        }
    }
}
