/*
 * Runs the program's entry point on an STA background thread, waits for the window's Load, then
 * drives that single window from the test thread. Every read and action is marshalled through
 * Invoke. Private controls and methods are reached by reflection, and message boxes are found
 * among the open forms by caption and answered by setting DialogResult. All tests share the one
 * window and its error count, so parallel runs are turned off. Each test picks its game by
 * clicking its label and clears the client folder it writes to.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Launcher;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program through its own Main on a UI thread and drives its one window, against the
/// stand-in server that tests/run starts.
/// </summary>
public class DownloaderTests : IClassFixture<DownloaderTests.CloseAtEnd>
{
    // Closing the window ends Main, as a user's close does.
    public class CloseAtEnd : IDisposable
    {
        public void Dispose()
        {
            // Close must run on the UI thread that owns the window, so it is marshalled through
            // Invoke.
            form.Invoke((Action)form.Close);
        }
    }

    /// <summary>
    /// Read in Start, before any test clicks a game, so the startup selection is checked whatever
    /// order the tests run in.
    /// </summary>
    static int indexAtStart;
    /// <summary>
    /// Initialized once, on first use of the class, so every test drives the same running window.
    /// </summary>
    static readonly DownloaderForm form = Start();

    static DownloaderForm Start()
    {
        ManualResetEvent loaded = new ManualResetEvent(false);
        Thread ui = new Thread(() =>
        {
            // Load handlers run in order, so this one runs once the program's own has returned.
            DownloaderForm.Instance.Load += (s, e) => loaded.Set();
            typeof(DownloaderForm).Assembly.EntryPoint.Invoke(null, null);
        });
        // Windows Forms needs a single-threaded apartment. A background thread lets the test
        // process exit even if the window never closes.
        ui.SetApartmentState(ApartmentState.STA);
        ui.IsBackground = true;
        ui.Start();
        if (!loaded.WaitOne(30000))
            throw new TimeoutException("The window did not load");
        indexAtStart = DownloaderForm.Instance.GameIndex;
        return DownloaderForm.Instance;
    }

    static T Ui<T>(Func<T> f)
    {
        // Runs f on the UI thread, blocks until it returns, and casts the boxed result back.
        return (T)form.Invoke(f);
    }

    static T Member<T>(string name)
    {
        return (T)typeof(DownloaderForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    static void ClickGame(int index)
    {
        // OnClick is protected, so reflection calls it to raise the label's Click as a user's
        // click would.
        MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
        form.Invoke((Action)(() => onClick.Invoke(form.labelGame[index], new object[] { EventArgs.Empty })));
    }

    // The click returns only when its handler does, so it is posted, not waited for.
    static void StartDownload()
    {
        form.BeginInvoke((Action)(() => Member<Button>("btnDownload").PerformClick()));
    }

    // Waits for the message box with this caption and closes it with the given answer.
    static void Answer(string caption, DialogResult answer, Action whileWaiting = null)
    {
        // Polls every 100 ms for up to 60 seconds. The open-forms list is read on the UI thread.
        for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end; Thread.Sleep(100))
        {
            Form box = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption));
            if (box != null)
            {
                // Setting DialogResult on a modally shown form closes it and makes that answer the
                // result the program sees.
                box.Invoke((Action)(() => box.DialogResult = answer));
                return;
            }
            // Runs between polls so a caller can sample progress while the download runs.
            if (whileWaiting != null)
                whileWaiting();
        }
        throw new TimeoutException("no message box " + caption);
    }

    static bool Idle()
    {
        // The form counts as idle once the download button is enabled again and the file label is
        // hidden.
        return Ui(() => Member<Button>("btnDownload").Enabled && !Member<Label>("lblFiles").Visible);
    }

    static string ClientFolder(Game game, bool clear)
    {
        // The client folder sits beside the program's executable, under the game's title and
        // client version. Clearing it makes the download start with no files present.
        string folder = Path.Combine(Path.GetDirectoryName(typeof(DownloaderForm).Assembly.Location), "SolsaNorDownloader", game.title, game.clientVersion);
        if (clear && Directory.Exists(folder))
            Directory.Delete(folder, true);
        return folder;
    }

    // The stand-in server's copy of a file: stubs/run/www plus the URL's path.
    static byte[] Served(Game game, string name)
    {
        // Four levels up from the test assembly reaches the folder holding stubs. The URL path,
        // which begins with '/', is appended as text.
        string root = Path.Combine(Path.GetDirectoryName(typeof(DownloaderTests).Assembly.Location), "..", "..", "..", "..", "stubs", "run", "www");
        return File.ReadAllBytes(root + new Uri(game.downloadPath + name).AbsolutePath);
    }

    [Fact]
    public void GameListShowsEveryGameAndTheClickedOnesDetails()
    {
        Assert.Equal(0, indexAtStart);
        Assert.Equal(new[] { "Star Harbor", "Moss Knight" }, Ui(() => form.labelGame.Select(l => l.Text).ToArray()));

        ClickGame(1);
        Game game = form.config.GameInfo[1];
        Assert.Equal(1, form.GameIndex);
        Assert.Equal(new[] { "Moss Knight", "Action RPG", game.description },
            Ui(() => new[] { Member<Label>("gameTitle").Text, Member<Label>("gameGenre").Text, Member<Label>("gameDesc").Text }));
        Assert.StartsWith("A small knight", game.description);
        Assert.Same(game.iconImage, Ui(() => Member<PictureBox>("gameIconBox").Image));
        Assert.Same(game.bgImage, Ui(() => form.BackgroundImage));
        Assert.Equal(new System.Drawing.Size(720, 320), game.bgImage.Size);
        Assert.Equal(new System.Drawing.Size(32, 32), game.iconImage.Size);
        Assert.Equal(System.Drawing.Color.White, Ui(() => form.labelGame[1].ForeColor));
        Assert.Equal(System.Drawing.Color.Transparent, Ui(() => form.labelGame[0].BackColor));
    }

    [Fact]
    public void DownloadFetchesEveryFileOfTheGameWithProgress()
    {
        ClickGame(1);
        Game game = form.config.GameInfo[1];
        string folder = ClientFolder(game, true);
        bool filePartShown = false, totalPartShown = false;

        StartDownload();
        Answer("Download complete", DialogResult.No, () =>
        {
            int[] values = Ui(() => new[] { Member<ProgressBar>("progressDownload").Value, Member<ProgressBar>("progressDownloadTotal").Value });
            // Only a value strictly between 0 and 100 proves progress was reported mid-file, since
            // 0 and 100 could come from the start and the end alone.
            filePartShown |= values[0] > 0 && values[0] < 100;
            totalPartShown |= values[1] > 0 && values[1] < 100;
        });

        Assert.True(filePartShown && totalPartShown);
        foreach (string name in game.fileNames)
            Assert.Equal(Served(game, name), File.ReadAllBytes(Path.Combine(folder, name)));
        Assert.True(Idle());
    }

    [Fact]
    public void ResumeAsksAndCompletesAShortFileFromWhereItStopped()
    {
        ClickGame(0);
        Game game = form.config.GameInfo[0];
        string folder = ClientFolder(game, true);
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, game.fileNames[0]), Served(game, game.fileNames[0]));
        // The part already there is zeros, so a fresh fetch of the whole file would show.
        File.WriteAllBytes(Path.Combine(folder, game.fileNames[1]), new byte[100000]);

        StartDownload();
        // Answering No leaves the partial file untouched, so its length stays 100000.
        Answer("File Existing", DialogResult.No);
        Assert.True(Idle());
        Assert.Equal(100000, new FileInfo(Path.Combine(folder, game.fileNames[1])).Length);

        StartDownload();
        Answer("File Existing", DialogResult.Yes);
        Answer("Download complete", DialogResult.No);

        byte[] expected = Served(game, game.fileNames[1]);
        // Resuming fetches only the bytes after offset 100000 and appends them, so the expected
        // content is the served file with its first 100000 bytes zeroed.
        Array.Clear(expected, 0, 100000);
        Assert.Equal(expected, File.ReadAllBytes(Path.Combine(folder, game.fileNames[1])));
        Assert.True(Idle());
    }

    [Fact]
    public void FailingServerIsTriedUpToTheLimitThenTheErrorShows()
    {
        // A server on this machine that closes every connection unanswered.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint below.
        listener.Start();
        int attempts = 0;
        new Thread(() =>
        {
            while (true)
            {
                // Each accepted connection is closed with no reply, so every request fails and
                // attempts grows by one per try.
                listener.AcceptTcpClient().Close();
                attempts++;
            }
        }) { IsBackground = true }.Start();

        ClickGame(1);
        Game game = form.config.GameInfo[1];
        string url = game.downloadPath;
        // Only the port changes. The URL is restored in finally so later tests reach the usual
        // server.
        game.downloadPath = new UriBuilder(url) { Port = ((IPEndPoint)listener.LocalEndpoint).Port }.ToString();
        ClientFolder(game, true);
        try
        {
            StartDownload();
            Answer("Error", DialogResult.OK);
        }
        finally
        {
            game.downloadPath = url;
        }

        // There is one connection per attempt, stopping exactly at the limit. The shared count is
        // reset to 0 after the final failure.
        Assert.Equal(DownloaderForm.MAX_ERROR_COUNT, attempts);
        Assert.Equal(0, form.ErrorCount);
        Assert.True(Idle());
    }

    [Fact]
    public void SizesAndTimesAreShownInTheirUnits()
    {
        Func<string, long, string> convert = (name, value) => (string)typeof(DownloaderForm)
            .GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { value });
        // 3725 seconds is 1 hour, 2 minutes and 5 seconds. A negative count shows as zeros.
        Assert.Equal("01:02:05", convert("ConvertSeconds", 3725));
        Assert.Equal("00:00:00", convert("ConvertSeconds", -5));
        Assert.Equal("0 Bytes", convert("ConvertBytes", 0));
        Assert.Equal("1023 Bytes", convert("ConvertBytes", 1023));
        Assert.Equal("2 KB", convert("ConvertBytes", 2048));
        // 1024000 is 1000 × 1024 bytes and is expected to read 1 MB.
        Assert.Equal("1 MB", convert("ConvertBytes", 1024000));
    }
}
