/*
 * Exercises MainForm through reflection against a local HttpListener that records every request
 * and replies with a JSON body, status code and delay that each test can change. Each test builds
 * a form with two signal mappings, calls private members by name, then checks the CSV files
 * written to a fresh temporary folder, the recorded requests or the status log. The constructor
 * starts the listener and points the persisted Settings at it and the folder, and Dispose closes
 * the listener and deletes the folder. Settings.Default and the listener fields are shared
 * process-wide, which is why the assembly disables parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Exporter.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Exporter.Tests
{
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Default reply: two columns over three times. The test expecting this reply shows the
        /// "NaN" entry written as an empty cell.
        /// </summary>
        private const string Answer = "{\"names\":[\"signal1\",\"signal2\"],\"times\":[\"2026-12-13T10:07:30\",\"2026-12-13T10:07:40\",\"2026-12-13T10:07:50\"],\"columns\":[[1450,1460,1470],[2450,\"NaN\",2470]]}";

        private readonly HttpListener server = new HttpListener();
        private readonly string baseUrl;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<string> requests = new List<string>();
        /// <summary>
        /// The listener loop reads answer, status and delay on each request, so a test sets them
        /// before the call whose reply they should shape.
        /// </summary>
        private string answer = Answer;
        private int status = 200;
        private int delay;

        public MainFormTests()
        {
            // Binding to port 0 lets the OS pick a free loopback port. The probe is stopped so
            // that HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = $"http://127.0.0.1:{port}";
            server.Prefixes.Add(baseUrl + "/");
            server.Start();
            // Runs on a pool thread. GetContext blocks until a request arrives, so the loop ends
            // only once Dispose closes the listener.
            Task.Run(() =>
            {
                while (server.IsListening)
                {
                    var context = server.GetContext();
                    lock (requests)
                    {
                        // Stores the unescaped path and query together with the Authorization
                        // header, so assertions can compare readable text such as ids=1;2 and the
                        // Basic credentials. The lock is there because the loop and the tests
                        // reach the list from different threads.
                        requests.Add(Uri.UnescapeDataString(context.Request.RawUrl) + " " + context.Request.Headers["Authorization"]);
                    }
                    Thread.Sleep(delay);
                    var body = Encoding.UTF8.GetBytes(answer);
                    context.Response.StatusCode = status;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            Directory.CreateDirectory(folder);
            // Settings.Default persists between tests, so every value a test may change is reset
            // here. The test that reloads settings shows a new MainForm reads these values into
            // its fields.
            Settings.Default.CurrentDirectory = folder;
            Settings.Default.BasePath = baseUrl;
            Settings.Default.Company = "ExampleCompany";
            Settings.Default.Username = "demo-user";
            Settings.Default.Password = "<password>";
            // The value 15 gives the 15-second grid that the snapping and catch-up tests expect.
            Settings.Default.FileGenerateMinutes = 15;
            Settings.Default.UnmodifiedSenseTime = true;
            Settings.Default.Interval = 30000;
            Settings.Default.StartFromDate = DateTime.Now;
        }

        public void Dispose()
        {
            server.Close();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Replaces the form's mapping list, so every request asks for ids 1 and 2 and every header
        /// reads Pressure;Temperature.
        /// </summary>
        private static MainForm NewForm(params string[] args)
        {
            var form = new MainForm(args);
            Set(form, "signalMappings", new List<SignalMapping>
            {
                new SignalMapping { Id = 1, ColumnName = "Pressure" },
                new SignalMapping { Id = 2, ColumnName = "Temperature" }
            });
            return form;
        }

        /// <summary>
        /// If a private member is renamed, the lookup returns null and the test fails with a
        /// NullReferenceException rather than an assertion.
        /// </summary>
        private static FieldInfo Field(string name) =>
            typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);

        private static void Set(MainForm form, string name, object value) => Field(name).SetValue(form, value);

        private static T Get<T>(MainForm form, string name) => (T)Field(name).GetValue(form);

        private static object Call(MainForm form, string name, params object[] args) =>
            typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        /// <summary>
        /// Pumps the WinForms message queue on the test thread, so that timer ticks and work posted
        /// back to the form run. It gives up silently after 20 seconds and leaves the failure to
        /// the assertion that follows.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static void PumpFor(double seconds)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            PumpUntil(() => DateTime.Now > until);
        }

        private string[] Csv(string name) => File.ReadAllLines(Path.Combine(folder, name));

        private string[] CsvNames() =>
            Directory.GetFiles(folder, "*.csv").Select(Path.GetFileName).OrderBy(n => n).ToArray();

        /// <summary>
        /// Equals the first time in the default reply, so the first file is named after this window
        /// start.
        /// </summary>
        private static readonly DateTime Window = new DateTime(2026, 12, 13, 10, 7, 30);

        [Fact]
        public void UnmodifiedTimeWritesServerRowsAndAsksForTheWindow()
        {
            var form = NewForm();

            // The request for a 30-second window runs from :30 to 10:08:00, as checked on the
            // request below.
            Call(form, "WriteFile", Window, Window.AddSeconds(30));

            // The expected format is one row per server time with a semicolon separator. Times are
            // written as dd.MM.yyyy-HH.mm.ss, and the file is named yyyyMMdd_HH_mm_ss after the
            // window start.
            Assert.Equal(new[]
            {
                "Datum_Zeit;Pressure;Temperature",
                "13.12.2026-10.07.30;1450;2450",
                "13.12.2026-10.07.40;1460;",
                "13.12.2026-10.07.50;1470;2470"
            }, Csv("20261213_10_07_30.csv"));
            // Basic authentication: Base64 of "username:password" encoded as UTF-8.
            var auth = Convert.ToBase64String(Encoding.UTF8.GetBytes("demo-user:<password>"));
            Assert.Equal("/signals_by_ids/ExampleCompany?ids=1;2&start=2026-12-13T10:07:30&end=2026-12-13T10:08:00 Basic " + auth, requests.Single());
        }

        [Fact]
        public void InterpolatedTimeWritesARowEveryInterval()
        {
            var form = NewForm();
            Get<RadioButton>(form, "interpolateSenseTimeRadioButton").Checked = true;
            // A 5000 ms interval turns the 30-second window into rows at :30, :35, :40, :45 and
            // :50. Pressure at :35 is 1455, halfway between 1450 and 1460.
            Get<TextBox>(form, "intervalTextBox").Text = "5000";

            Call(form, "WriteFile", Window, Window.AddSeconds(30));

            Assert.Equal(new[]
            {
                "Datum_Zeit;Pressure;Temperature",
                "13.12.2026-10.07.30;1450;",
                "13.12.2026-10.07.35;1455;",
                "13.12.2026-10.07.40;1460;",
                "13.12.2026-10.07.45;1465;",
                "13.12.2026-10.07.50;1470;"
            }, Csv("20261213_10_07_30.csv"));

            // For the next window the reply holds a single time, and the expected file has that
            // row with both values.
            answer = "{\"names\":[\"signal1\",\"signal2\"],\"times\":[\"2026-12-13T10:08:00\"],\"columns\":[[1480],[2480]]}";
            Call(form, "WriteFile", Window.AddSeconds(30), Window.AddSeconds(35));

            Assert.Equal(new[] { "Datum_Zeit;Pressure;Temperature", "13.12.2026-10.08.00;1480;2480" }, Csv("20261213_10_08_00.csv"));
        }

        [Fact]
        public void AnswerWithoutTimesWritesNoFile()
        {
            var form = NewForm();
            // A reply with no times must produce no file at all.
            answer = "{\"names\":[],\"times\":[],\"columns\":[]}";

            Call(form, "WriteFile", Window, Window.AddSeconds(30));

            Assert.Empty(CsvNames());
        }

        [Fact]
        public void CatchUpWritesAFileForEachWindowUpToTheLiveStart()
        {
            var form = NewForm();
            // Catch-up starts at :30, and the live start is 15 seconds later.
            Set(form, "readbackStart", Window);
            Set(form, "starttime", Window.AddSeconds(45));

            // The returned task is pumped rather than waited on, so that anything it posts back to
            // the test thread can still run.
            var readBack = (Task)Call(form, "Start_ReadBack");
            // The live timer moves starttime on while the catch-up runs.
            Set(form, "starttime", Window.AddSeconds(150));
            PumpUntil(() => readBack.IsCompleted);

            // The expected names step by 15 seconds from readbackStart.
            Assert.Equal(new[] { "20261213_10_07_30.csv", "20261213_10_07_45.csv", "20261213_10_08_00.csv" }, CsvNames());
        }

        [Fact]
        public void ShowingTheWindowRaisesShownForTheFolderPrompt()
        {
            var form = NewForm();
            var shown = false;
            form.Shown += (s, e) => shown = true;

            form.Show();
            PumpUntil(() => shown);

            Assert.True(shown);
        }

        [Fact]
        public void LiveExportWritesFromTheCurrentWindowUntilStop()
        {
            var form = NewForm();
            // A one-second file interval makes the live export write files fast enough for the
            // wait below.
            Get<TextBox>(form, "fileGenerationIntervalTextBox").Text = "1";
            form.Show();

            Call(form, "DoStart");
            // starttime is read straight after DoStart; the first live file must carry this
            // window's name.
            var first = Get<DateTime>(form, "starttime").ToString("yyyyMMdd_HH_mm_ss") + ".csv";
            PumpUntil(() => CsvNames().Length >= 2);
            Call(form, "Stop_Click", null, EventArgs.Empty);
            // A short pause lets a write already in flight finish; after that the file count must
            // not change for 1.5 seconds.
            PumpFor(0.3);
            var written = CsvNames().Length;
            PumpFor(1.5);

            Assert.Contains(first, CsvNames());
            Assert.Equal(written, CsvNames().Length);
        }

        [Fact]
        public void StartArgumentStartsTheExportOnceTheWindowIsShown()
        {
            // A start date 40 seconds in the past gives the catch-up a range to export before the
            // present.
            Settings.Default.StartFromDate = DateTime.Now.AddSeconds(-40);
            var form = NewForm("start");
            var log = Get<ListBox>(form, "statusBox").Items;

            // The configuration file is asked for when the window is shown, so nothing runs before.
            Assert.True(Get<Button>(form, "startButton").Enabled);
            form.Show();
            var catchUp = Get<DateTime>(form, "readbackStart").ToString("yyyyMMdd_HH_mm_ss") + ".csv";
            // Waits until the log reports that the catch-up has finished.
            PumpUntil(() => log.Cast<string>().Any(line => line.StartsWith("Done with Readback")));
            Call(form, "Stop_Click", null, EventArgs.Empty);

            Assert.Contains(catchUp, CsvNames());
        }

        [Fact]
        public void TickDuringASlowWriteDoesNotWriteItsWindowAgain()
        {
            var form = NewForm();
            form.Show();
            // A one-second server delay keeps the first tick's request open when the second tick
            // fires 300 ms later.
            delay = 1000;
            Set(form, "starttime", Window);
            // Targets a minute back are due on every tick.
            Set(form, "next", DateTime.Now.AddSeconds(-60));

            var ticks = new[] { 0, 300 }.Select(wait => Task.Run(() =>
            {
                Thread.Sleep(wait);
                Call(form, "OnTimedFileIntervalEvent", null, EventArgs.Empty);
            })).ToArray();
            PumpUntil(() => ticks.All(t => t.IsCompleted));
            Call(form, "Stop_Click", null, EventArgs.Empty);

            // If the list equals its distinct values, no window was requested twice.
            Assert.Equal(requests.Distinct(), requests);
        }

        [Fact]
        public void FailedRequestsAreLoggedAndTheLiveWindowRetried()
        {
            var form = NewForm();
            // A 401 status makes every request fail, both live and catch-up.
            status = 401;
            Set(form, "starttime", Window);
            Set(form, "readbackStart", Window.AddSeconds(-30));

            Call(form, "OnTimedFileIntervalEvent", null, EventArgs.Empty);
            var readBack = (Task)Call(form, "Start_ReadBack");
            PumpUntil(() => readBack.IsCompleted);

            Assert.Empty(CsvNames());
            // starttime staying at Window shows the failed live window was not advanced past, so
            // the next tick asks for it again.
            Assert.Equal(Window, Get<DateTime>(form, "starttime"));
            var log = Get<ListBox>(form, "statusBox").Items.Cast<string>();
            Assert.Contains(log, line => line.StartsWith("Error during update."));
            Assert.Contains(log, line => line.StartsWith("Error during readback."));
        }

        [Fact]
        public void SavedSettingsComeBackAndServeTheNextRequest()
        {
            var form = NewForm();
            // A random company name ensures the reloaded form cannot pass by showing a value saved
            // by an earlier run.
            var company = "Company" + Path.GetRandomFileName().Replace(".", "");
            Get<TextBox>(form, "txtBasePath").Text = baseUrl + "/other";
            Get<TextBox>(form, "txtCompany").Text = company;
            Get<TextBox>(form, "txtUsername").Text = "other-user";
            Get<TextBox>(form, "txtPassword").Text = "secret";
            Get<TextBox>(form, "fileGenerationIntervalTextBox").Text = "42";
            Get<DateTimePicker>(form, "startFromDatePicker").Value = Window;

            Call(form, "BtnSettings_Click", null, EventArgs.Empty);
            Call(form, "BtnSettings_Click", null, EventArgs.Empty);
            Call(form, "WriteFile", Window, Window.AddSeconds(30));
            // Reload discards in-memory values and rereads persisted storage, so a fresh form
            // showing the new values proves they were saved.
            Settings.Default.Reload();
            var next = new MainForm(new string[0]);

            // The next request must already use the new base path, company and credentials.
            Assert.StartsWith("/other/signals_by_ids/" + company + "?", requests.Single());
            Assert.EndsWith("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("other-user:secret")), requests.Single());
            Assert.Equal(company, Get<TextBox>(next, "txtCompany").Text);
            Assert.Equal("secret", Get<TextBox>(next, "txtPassword").Text);
            Assert.Equal("42", Get<TextBox>(next, "fileGenerationIntervalTextBox").Text);
            // The folder was never edited here; it must come back as the constructor set it.
            Assert.Equal(folder, Get<TextBox>(next, "currentDirectoryTextBox").Text);
            Assert.Equal(Window, Get<DateTimePicker>(next, "startFromDatePicker").Value);
        }

        [Fact]
        public void WindowStartSnapsToTheModesGrid()
        {
            var form = NewForm();

            // 10:07:52 snaps down to 10:07:45 on the unmodified grid, and to 10:07:30 once
            // interpolation is selected.
            Assert.Equal(new DateTime(2026, 12, 13, 10, 7, 45), Call(form, "getIntervalledDateTime", new DateTime(2026, 12, 13, 10, 7, 52)));
            Get<RadioButton>(form, "interpolateSenseTimeRadioButton").Checked = true;
            Assert.Equal(new DateTime(2026, 12, 13, 10, 7, 30), Call(form, "getIntervalledDateTime", new DateTime(2026, 12, 13, 10, 7, 52)));
        }

        [Fact]
        public void SecondsFieldTakesUpToThreeDigits()
        {
            var form = NewForm();
            var box = Get<TextBox>(form, "fileGenerationIntervalTextBox");
            // Returns Handled, which a KeyPress handler sets to refuse the key.
            Func<char, bool> refused = c =>
            {
                var args = new KeyPressEventArgs(c);
                Call(form, "InputValidator", box, args);
                return args.Handled;
            };

            // With two digits a third digit is accepted and a letter is refused; with three digits
            // a fourth is refused, but backspace still passes.
            box.Text = "12";
            Assert.False(refused('5'));
            Assert.True(refused('a'));
            box.Text = "123";
            Assert.True(refused('4'));
            Assert.False(refused('\b'));
        }
    }
}
