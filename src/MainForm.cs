/*
 * Exports signal data from an HTTP JSON service into semicolon-separated CSV files, one file per
 * fixed time window. The constructor restores saved settings, and OnShown insists on an XML file
 * that maps signal ids to column names. DoStart rounds the saved start-from date and the current
 * time down to one grid, starts a background read-back that writes the past windows, and starts a
 * 100 ms timer that writes each new live window once it is due. Every window goes through
 * WriteFile, which makes one authenticated request and writes raw or linearly interpolated rows.
 * Flags and times are shared between the UI thread and pool threads, and SaveDefaults persists the
 * settings and refreshes the connection fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Xml;


namespace Exporter
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set as the window text by Main_Load, replacing the designer text, and used as the
        /// caption of the config-file prompt.
        /// </summary>
        private readonly string title = "DaltavoExporter v1.0.9";

        /// <summary>
        /// One client is shared by read-back and live requests. Response bodies are capped at
        /// 1048576 * 10 = 10485760 bytes, and a request slower than 5 seconds fails, which either
        /// ends the read-back or is logged for that live window.
        /// </summary>
        private readonly HttpClient client = new HttpClient()
        {
            MaxResponseContentBufferSize = 1048576 * 10,
            Timeout = TimeSpan.FromSeconds(5)
        };

        /// <summary>
        /// The connection values used to build request URLs and credentials. SaveDefaults
        /// overwrites them from the settings text boxes, so edits to those boxes only reach
        /// requests after a save.
        /// </summary>
        private string basePath = Properties.Settings.Default.BasePath;

        private string company = Properties.Settings.Default.Company;

        private string username = Properties.Settings.Default.Username;

        private string password = Properties.Settings.Default.Password;

        /// <summary>
        /// fileIntervalTimer polls every 100 ms to drive live writes. progressTimer is restarted on
        /// each write and fires once, after 1000 ms, to run the countdown. Both raise Elapsed on
        /// pool threads, so their handlers reach the controls through Invoke.
        /// </summary>
        private System.Timers.Timer fileIntervalTimer = new System.Timers.Timer();
        private System.Timers.Timer progressTimer = new System.Timers.Timer();

        /// <summary>
        /// signalsSerializer reads the multi-signal response in SignalsByIds; signalSerializer is
        /// only used by SignalById.
        /// </summary>
        private readonly DataContractJsonSerializer signalSerializer = new DataContractJsonSerializer(typeof(Signal));
        private readonly DataContractJsonSerializer signalsSerializer = new DataContractJsonSerializer(typeof(Signals));

        /// <summary>
        /// readBack lets the catch-up loop go on, and Stop clears it. progressbar keeps the
        /// countdown loop running. settingsMode records whether the settings panel is shown.
        /// autostart is set by a first argument of "start".
        /// </summary>
        private bool readBack;
        private bool progressbar;
        private bool settingsMode;
        private bool autostart;

        /// <summary>
        /// readbackStart is the rounded start of the first catch-up window, starttime the start of
        /// the next live window, and next the earliest time the timer lets the following live write
        /// through.
        /// </summary>
        private DateTime readbackStart;
        private DateTime starttime;
        private DateTime next;

        /// <summary>
        /// Id and column-name pairs from the XML config, kept in file order, which becomes both the
        /// order of ids in requests and the CSV column order. It stays null until a config loads.
        /// </summary>
        private List<SignalMapping> signalMappings;

        public MainForm(string[] args)
        {
            InitializeComponent();
            CurrentDirectory = Properties.Settings.Default.CurrentDirectory;
            fileGenerationIntervalTextBox.Text = Properties.Settings.Default.FileGenerateMinutes.ToString();
            txtBasePath.Text = Properties.Settings.Default.BasePath;
            txtCompany.Text = Properties.Settings.Default.Company;
            txtUsername.Text = Properties.Settings.Default.Username;
            txtPassword.Text = Properties.Settings.Default.Password;
            useUnmodifiedSenseTimeRadioButton.Checked = Properties.Settings.Default.UnmodifiedSenseTime;
            interpolateSenseTimeRadioButton.Checked = !useUnmodifiedSenseTimeRadioButton.Checked;
            intervalTextBox.Text = Properties.Settings.Default.Interval.ToString();
            // The end of the last written window comes back, so Start catches up from there. A first
            // start has none saved and begins now.
            startFromDatePicker.Value = Properties.Settings.Default.StartFromDate == default(DateTime) ? DateTime.Now : Properties.Settings.Default.StartFromDate;

            // With no saved folder, the user is told, and the folder dialog opens once the form is
            // shown. Cancelling that dialog leaves CurrentDirectory null.
            if (CurrentDirectory == null)
            {
                MessageBox.Show("Please select a folder");
                Shown += (s, e) => PickFolder();
            } else
            {
                CurrentDirectory = Properties.Settings.Default.CurrentDirectory;
            }
            currentDirectoryTextBox.Text = CurrentDirectory;
            // Only typed digits and backspace reach the seconds box; see InputValidator.
            fileGenerationIntervalTextBox.KeyPress += InputValidator;

            fileIntervalTimer.Elapsed += OnTimedFileIntervalEvent;
            progressTimer.Elapsed += OnTimedProgressEvent;

            // The match is case-sensitive, and only the first argument is checked.
            if (args != null && args.Length > 0 && args[0].Equals("start"))
            {
                autostart = true;
            }
        }
     
        /// <summary>
        /// base.OnShown raises Shown, so the folder dialog queued by the constructor runs before
        /// the config prompt. The loop repeats until a config loads, and Cancel ends the process
        /// with exit code 1.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            while (signalMappings == null)
            {
                switch (MessageBox.Show("Please select a configuration file", title, MessageBoxButtons.OKCancel))
                {
                    case DialogResult.OK:
                        // PickConfigFile returns null on any failure, which brings the prompt
                        // back.
                        signalMappings = PickConfigFile();
                        break;

                    case DialogResult.Cancel:
                        Environment.Exit(1);
                        break;
                }
            }
            // "start" starts the export once the mappings are there.
            if (autostart)
            {
                DoStart();
            }
        }
        private string CurrentDirectory { get; set; }

        /// <summary>
        /// A key is dropped unless it is backspace, or a digit '0' to '9' while the box holds fewer
        /// than 3 characters. For example, "12" accepts "5" to give "125", and any further digit is
        /// ignored, so typed values stay at or below 999. Only key presses pass through here.
        /// </summary>
        private void InputValidator(object sender, KeyPressEventArgs args)
        {
            int backSpaceChar = 8;
            int zero = 48;
            int nine = 57;
            var keyChar = (int)args.KeyChar;

            if (keyChar != backSpaceChar && (keyChar < zero || keyChar > nine || ((TextBox)sender).Text.Length >= 3))
            {
                args.Handled = true;
            }
        }

        /**
         * Thread to count down the progressbar until the next file generation.
         */
        private void OnTimedProgressEvent(object sender, ElapsedEventArgs e)
        {
            // Fills the bar before the countdown. Invoke is needed because this runs on a pool
            // thread.
            progressBar1.Invoke(new Action(() => progressBar1.Value = 100));
            // The cast to int drops the fraction, so each pass lowers the value by one whatever
            // step is. With a 10 s interval, each sleep is 100 ms, and 100 passes empty the bar in
            // about 10 s, one interval.
            double step = 100.0 / (FileGenerationIntervalSeconds * 9 * 100);
            int progressvalue = 100;
            // Ends when the bar reaches 0 or when Stop clears progressbar.
            while (progressbar && progressvalue <= 100 && progressvalue > 0)
            {
                progressvalue = (int)(progressvalue - step);
                progressBar1.Invoke(new Action(() => progressBar1.Value = progressvalue));

                System.Threading.Thread.Sleep(FileGenerationIntervalSeconds * 10);
            }
        }


        /**
         * Thread to kickoff filegeneration in repeated intervals configured in textbox.
         */
        private void OnTimedFileIntervalEvent(object sender, EventArgs e)
        {
            // This handler fires every 100 ms (set in DoStart) on pool threads. This guard lets only
            // one write through per file interval, and none while another write still runs.
            if (DateTime.Now < next || !System.Threading.Monitor.TryEnter(fileIntervalTimer))
            {
                return;
            }
            // next moves on by one interval from its old value, not from now, so writes keep a
            // fixed schedule. If a write overran, next is already past and the following tick
            // writes at once to catch up.
            next = next.AddSeconds(FileGenerationIntervalSeconds);

            // Start over the timer
            progressTimer.Stop();
            // Restarting progressTimer fires its single countdown 1000 ms later.
            progressTimer.Start();


            // The window runs from starttime to starttime plus the interval; for example, 10:00:00
            // with 60 s gives 10:00:00 to 10:01:00.
            var seconds = FileGenerationIntervalSeconds;
            var end = starttime.AddSeconds(seconds);
            Log($"Timer: Starting from {starttime} to {end}.");
            try
            {
                Log("Writing file.");
                // Blocks this pool thread for the whole request and file write while the monitor
                // is held.
                WriteFile(starttime, end);
                Log("Done writing file.");
                // Only a successful write moves starttime on, so after a failure the same window
                // is tried again on the next due tick.
                starttime = end;
                // update UI with the last written starttime value
                startFromDatePicker.Invoke(new Action(() =>
                {
                    // StartFromDate is saved to disk on the next SaveDefaults, so a later start
                    // reads back from the end of this window.
                    startFromDatePicker.Value = starttime;
                    Properties.Settings.Default.StartFromDate = startFromDatePicker.Value;
                }));
            }
            catch (Exception ex)
            {
                // Each stack line becomes its own list entry so the trace stays readable in the
                // status list.
                foreach (string stackLine in ex.StackTrace.Split('\n'))
                {
                    Log(stackLine);
                }
                Log("Error during update." + ex.Message);
            }
            finally
            {
                // Released in finally, so a failed write doesn't block later ticks.
                System.Threading.Monitor.Exit(fileIntervalTimer);
            }
        }

        /// <summary>
        /// Parsed again on every read, and it throws on text that isn't a whole number. DoStart
        /// checks it first, and groupBox1 is disabled while running, so the value holds steady
        /// during a run.
        /// </summary>
        private int FileGenerationIntervalSeconds { get => int.Parse(fileGenerationIntervalTextBox.Text); }

        /**
         * Start Button Pressed
         */
        private void Start_Click(object sender, EventArgs e)
        {
            DoStart();
        }

        /// <summary>
        /// Order matters: validate, save (which refreshes basePath and the credentials), lock the
        /// UI, round both start times, launch the read-back, then start the timers.
        /// </summary>
        private void DoStart()
        {
            // An empty or zero number of seconds would give no window to write.
            if (!int.TryParse(fileGenerationIntervalTextBox.Text, out int seconds) || seconds < 1)
            {
                Log("Please enter at least 1 second for the file generation.");
                return;
            }
            SaveDefaults();
            startButton.Enabled = false;
            stopButton.Enabled = true;
            groupBox1.Enabled = false;
            btnSettings.Enabled = false;
            SaveDefaults();


            progressbar = true;
            Console.WriteLine("Start Clicked");
            Log("Start clicked.");
            // Both times are rounded on the same grid, so read-back windows line up end to end
            // with the live ones.
            readbackStart = getIntervalledDateTime(startFromDatePicker.Value);
            starttime = getIntervalledDateTime(DateTime.Now);

            // Not awaited, so the read-back runs on the pool while the timer already writes live
            // windows.
            Start_ReadBack();
            Console.WriteLine("readback end: " + readbackStart.ToString());
            Console.WriteLine("seconds: " + FileGenerationIntervalSeconds.ToString());

            Log($"Starting Timer on {starttime}: Next run is on {starttime.AddSeconds(FileGenerationIntervalSeconds)}");

            // Setting next to now lets the first tick write the window that begins at the rounded
            // current time.
            fileIntervalTimer.Interval = 100;
            progressTimer.Interval = 1000;
            progressTimer.AutoReset = false;
            next = DateTime.Now;

            fileIntervalTimer.Start();
            progressTimer.Start();
        }

        /// <summary>
        /// Rounds down to a whole multiple of the interval, counted from tick zero. In interpolate
        /// mode the intervalTextBox milliseconds are used; for example, 30000 turns 10:00:47 into
        /// 10:00:30. Otherwise the step is 15 s, giving 10:00:45. A value of 0 or non-numeric text
        /// throws.
        /// </summary>
        private DateTime getIntervalledDateTime(DateTime sdt)
        {
            if (interpolateSenseTimeRadioButton.Checked)
            {
                long itv = long.Parse(intervalTextBox.Text);
                long div = sdt.Ticks / (itv * TimeSpan.TicksPerMillisecond);
                return new DateTime(div * itv * TimeSpan.TicksPerMillisecond);
            }
            // Use Unmodified
            // truncate to 15 seconds
            long itvw = 15000;
            long divw = sdt.Ticks / (itvw * TimeSpan.TicksPerMillisecond);
            return new DateTime(divw * itvw * TimeSpan.TicksPerMillisecond);
        }

        /**
         * Stop Button Pressed
         */
        private void Stop_Click(object sender, EventArgs e)
        {
            // Clearing readBack ends the catch-up between windows. A request or write that is
            // already running still finishes, and stopping a timer doesn't stop a handler that is
            // already inside.
            groupBox1.Enabled = true;
            stopButton.Enabled = false;
            Log("Stop clicked.");
            readBack = false;
            progressbar = false;
            progressBar1.Value = 0;

            fileIntervalTimer.Stop();
            progressTimer.Stop();

            startButton.Enabled = true;
            btnSettings.Enabled = true;
        }

        /**
         * Task performed when Start button is pressed.
         */
        private Task Start_ReadBack()
        {
            // The live timer moves starttime on, so the read-back keeps the live start of this Start.
            var livestart = starttime;
            // The interval is read once, so all catch-up windows have the same length.
            return Task.Run(async () =>
            {
                Console.WriteLine("Readback start");
                var seconds = FileGenerationIntervalSeconds;

                
                readBack = true;
                DateTime readbackstarttime = readbackStart;
                var end = readbackstarttime.AddSeconds(seconds);

              // Example: a saved 09:00:00, a live start of 10:00:00 and 600 s give six files,
              // 09:00 to 09:10 through 09:50 to 10:00. The loop stops when end becomes 10:10.
              if (end < livestart)
                {

                    Console.WriteLine("Readback start " + end.ToString() + " <= " + starttime.ToString());
                    Log("Calculated: readback required.");
                    // The last read-back window ends at or before livestart, so it never overlaps
                    // the first live window. Stop clears readBack, which ends the loop between
                    // windows.
                    try
                    {
                        while (readBack && end <= livestart)
                        {
                            Log($"Readback : Starting readback from {readbackstarttime} to {end}.");
                            // A short pause between catch-up windows.
                            await Task.Delay(100);
                            WriteFile(readbackstarttime, end);
                            Log("Readback: Done.");
                            readbackstarttime = end;
                            end = readbackstarttime.AddSeconds(seconds);
                        }
                        Log( $"Done with Readback(): Next execution timer is at {end} ");
                    }
                    catch (Exception ex)
                    {
                        // A failed request ends the catch-up; the log tells where it stopped.
                        Log("Error during readback." + ex.Message);
                        readBack = false;
                    }
                } else
                {
                    Console.WriteLine("Readback start " + end.ToString() + " > " + starttime.ToString());
                    Console.WriteLine("End after current time : skipping readback");
                    Log("Calculated: No Readback required.");
                    readBack = false;
                }
            });
        }

        /**
         * Task performed on both readback and timer.
         * Signals are written to file for period between start and end time.
         */
        private void WriteFile(DateTime start, DateTime end)
        {
            // Collect configured Signalnames
            Log("Trying to receive signals from server.");
            // Ids and aliases are copied in config order, so alias i names the column of ids[i].
            var numberOfSignals = signalMappings.Count;
            var ids = new int[numberOfSignals];
            var aliasses = new string[numberOfSignals];
            for (var i = 0; i < numberOfSignals; i++)
            {
                var mapping = signalMappings.ElementAt(i);
                ids[i] = mapping.Id;
                aliasses[i] = mapping.ColumnName;
            }
            
            // one request
            var allSignals = SignalsByIds(ids, start, end);
            // Null-safe, since fields missing from the JSON stay null after deserialization.
            Console.WriteLine($"Signals with names {string.Join(", ", allSignals.names ?? new string[0])} and length {allSignals.times?.Length} received.");
            
            Console.WriteLine(allSignals.columns == null);
            Console.WriteLine("preparing data for file ");


            // A file is written only when there are both timestamps and columns; an empty window
            // writes nothing.
            if (allSignals.times != null && allSignals.times.Length > 0 && allSignals.columns != null && allSignals.columns.Length > 0)
            {
                Console.WriteLine("Writing to file... (last line not added!! Making it From-to)");
                // The file is named after the window start, so a window written again overwrites
                // its earlier file.
                WriteSignalsToFile(allSignals, aliasses, start);
                Console.WriteLine("File has been written.");
            } else
            {
                Console.WriteLine("No signal found. File creation skipped.");
            }
        }

        private Signals SignalsByIds(int[] ids, DateTime start, DateTime end)
        {
                // Ids are joined with ';', and times use the sortable "s" format
                // (yyyy-MM-ddTHH:mm:ss, with no zone).
                var path = $"{basePath}/signals_by_ids/{company}?ids={string.Join(";", ids)}&start={start.ToString("s")}&end={end.ToString("s")}";
                Log("Server request: " + path);
                var stream = JsonRequest(path, username, password);
                // Wait blocks until the response headers arrive; an HTTP or timeout failure
                // surfaces as an AggregateException for the caller's catch.
                stream.Wait();

                // The response stream is disposed once it has been deserialized.
                using (var result = stream.Result)
                {
                    return (Signals)signalsSerializer.ReadObject(result);
                }
        }

        private Signal SignalById(int id, DateTime start, DateTime end)
        {
            // Requests one signal by id with the same time format and credentials as SignalsByIds.
            var stream = JsonRequest($"{basePath}/signal_by_id/{company}/{id}?start={start.ToString("s")}&end={end.ToString("s")}", username, password);
            stream.Wait();
            using (var result = stream.Result)
            {
                return (Signal)signalSerializer.ReadObject(result);
            }
        }


        private Task<Stream> JsonRequest(string path, string username, string password)
        {
            // The headers are reset on every call, so changed credentials take effect on the next
            // request. The client is shared by read-back and live requests, so the lock keeps one
            // from rewriting these headers while the other sends.
            lock (client)
            {
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                // Basic authentication: "username:password" encoded as UTF-8 and then as Base64.
                var authHeaderVal = ToBase64(username + ":" + password);
                client.DefaultRequestHeaders.Add("Authorization", "Basic " + authHeaderVal);
                // Returns the pending task without awaiting; the lock only covers setting the
                // headers and starting the send.
                return client.GetStreamAsync(path);
            }
        }

        private void WriteSignalsToFile(Signals signals, string[] aliasses, DateTime time)
        {
            var columns = signals.columns;
            var times = signals.times;
            // Timestamps become Unix-epoch milliseconds as doubles, so the interpolation step can
            // be added in milliseconds.
            var x = times.Select(DateTime.Parse).Select(Util.ToUnixEpochDoubleMillis).ToArray();

            var t = x.First();
            var maxTime = x.Last();

            // The file goes into the chosen folder, named after the window start as
            // yyyyMMdd_HH_mm_ss.csv.
            var fileName = CurrentDirectory + @"\" + time.ToString("yyyyMMdd_HH_mm_ss") + ".csv";
            // The row step in milliseconds, used only in interpolate mode.
            var interval = double.Parse(intervalTextBox.Text);

            // Interpolate Signal
            if (interpolateSenseTimeRadioButton.Checked)
            {
                // This assumes each column has one value per timestamp. There is one linear
                // interpolator per signal; a window with a single timestamp gives its sample as is.
                var interpolators = columns.Select(column => x.Length > 1 ? MathNet.Numerics.Interpolate.Linear(x, column) : MathNet.Numerics.Interpolate.Step(x, column)).ToArray();
                using (var writer = new StreamWriter(fileName))
                {
                    writer.WriteLine("Datum_Zeit;" + string.Join(";", aliasses));
                    // Rows run from the first sample to the last one inclusive. For example,
                    // samples at 0 and 60000 ms with a 30000 step give rows at 0, 30000 and 60000.
                    // NaN values are written as empty fields.
                    while (t <= maxTime)
                    {
                        Console.WriteLine("t " + t.ToString());
                        var values = string.Join(";", interpolators.Select(i => i.Interpolate(t)).Select(d => double.IsNaN(d) ? "" : d.ToString()).ToArray());
                        // Util.ToDateTime turns the millisecond value back into a time for the row
                        // label.
                        var line = Util.ToDateTime(t).ToString("dd.MM.yyyy-HH.mm.ss") + ";" + values;
                        writer.WriteLine(line);
                        t = t + interval;
                    }
                }
            }

            // Use unmodified Sense time
            else {
                using (var writer = new StreamWriter(fileName))
                {
                    writer.WriteLine("Datum_Zeit;" + string.Join(";", aliasses));
                    Console.WriteLine("times length " + times.Length.ToString());
                    // One row per server timestamp, with value i of each column in alias order.
                    // d.ToString follows the current culture, so the decimal separator can vary
                    // between machines.
                    foreach (var line in Enumerable.Range(0, times.Length).Select(i =>
                        DateTime.Parse(times[i]).ToString("dd.MM.yyyy-HH.mm.ss") + ";" + string.Join(";", Enumerable.Range(0, columns.Length).Select(j => columns[j][i]).Select(d => double.IsNaN(d) ? "" : d.ToString()))))
                    {
                        writer.WriteLine(line);
                    }                
                }
            }
        }

        private static string ToBase64(string str) => Convert.ToBase64String(Encoding.UTF8.GetBytes(str));

        /**
         * Select Folder dialog
         */
        private void PickFolder()
        {
            // Cancel leaves the previous folder in place.
            var fbd = new FolderBrowserDialog();

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                CurrentDirectory = fbd.SelectedPath;
                Log("Using folder: " + CurrentDirectory);
                currentDirectoryTextBox.Text = CurrentDirectory;
            }
        }

        /**
         * Select Config File dialog
         */
        private List<SignalMapping> PickConfigFile()
        {
            // Expects a root element signalSettings holding signalSetting elements with an integer
            // id and a name attribute.
            var ofd = new OpenFileDialog()
            {
                Filter = "XML Files (*.xml)|*.xml",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            try
            {
                // A null XmlResolver stops the document from loading external resources.
                var xmld = new XmlDocument() { XmlResolver = null };
                ofd.ShowDialog();
                using (var file = ofd.OpenFile())
                {
                    xmld.Load(file);
                }

                // A file with no matching elements gives an empty list, not null, and OnShown
                // accepts it.
                return xmld.SelectNodes("/signalSettings/signalSetting")
                    .Cast<XmlNode>()
                    .Select(node => new SignalMapping()
                    {
                        Id = int.Parse(node.Attributes.GetNamedItem("id").Value),
                        ColumnName = node.Attributes.GetNamedItem("name").Value
                    }).ToList();
            }
            catch (Exception) { }

            // Reached on any failure, such as a cancelled dialog, a malformed file, a missing
            // attribute or a non-integer id.
            return null;
        }

        /**
         * Write to log
         */
        private void Log(String str)
        {
            // Set Log box limit to 30 lines.
            var maxLogItems = 30;
            // Log can be called from any thread; off the UI thread it waits on Invoke. One entry
            // is removed only once there are more than 30, so the list settles at 31 entries.
            if (statusBox.InvokeRequired)
            {
                statusBox.Invoke(new Action(() =>
                {
                    if (statusBox.Items.Count > maxLogItems)
                    {
                        statusBox.Items.RemoveAt(0);
                    }
                    statusBox.Items.Add(str);
                    // Scrolls the list so the newest entry is in view.
                    statusBox.TopIndex = statusBox.Items.Count - 1;
                }));
            }
            else
            {
                if (statusBox.Items.Count > maxLogItems)
                {
                    statusBox.Items.RemoveAt(0);
                }
                statusBox.Items.Add(str);
                statusBox.TopIndex = statusBox.Items.Count - 1;
            }

            // Also echoed to the console.
            Console.WriteLine(str);
        }

        /**
        * Clear log
        */
        private void ClearLog()
        {
            statusBox.Items.Clear();
        }

        private void Select_Folder_Button_Click(object sender, EventArgs e)
        {
            PickFolder();
        }

        private void Clear_Button_Click(object sender, EventArgs e)
        {
            ClearLog();
        }

        /**
         * Save properties to defaults configuration.
         */
        private void SaveDefaults()
        {
            // The old password is kept only so the log can say whether it changed, without writing
            // the password itself.
            var oldpass = password;
            try
            {
                
                Properties.Settings.Default.Location = this.Location;
                Properties.Settings.Default.CurrentDirectory = CurrentDirectory;
                Properties.Settings.Default.StartFromDate = startFromDatePicker.Value;
                // An unparsable number of seconds keeps the one saved before.
                if (int.TryParse(fileGenerationIntervalTextBox.Text, out int seconds)) Properties.Settings.Default.FileGenerateMinutes = seconds;
                Properties.Settings.Default.BasePath = txtBasePath.Text;
                Properties.Settings.Default.Company = txtCompany.Text;
                Properties.Settings.Default.Username = txtUsername.Text;
                Properties.Settings.Default.Password = txtPassword.Text;
                Properties.Settings.Default.UnmodifiedSenseTime = useUnmodifiedSenseTimeRadioButton.Checked;
                // Text that isn't a number saves 15000 ms instead.
                if (!int.TryParse(intervalTextBox.Text, out int result)) result = 15000;
                Properties.Settings.Default.Interval = result;
                Properties.Settings.Default.Save();

                // copy to current config
                company = txtCompany.Text;
                username = txtUsername.Text;
                password = txtPassword.Text;
                basePath = txtBasePath.Text;

                Log("Basepath URI is set to " + basePath);
                Log("Company is set to " + company);
                Log("Username is set to " + username);
                if (string.Equals(oldpass, password))
                {
                    Log(" password had NOT changed");
                }
                else
                {
                    Log(" password had changed");
                }

            } catch (Exception ex)
            {
                // Any failure is logged, and the form keeps running with the fields as they were
                // before.
                Log("Error saving default Properties " + ex.Message);
            }
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window position, folder, start date and credentials are saved on every close.
            SaveDefaults();
        }

        private void InterpolateSenseTimeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The interval box only matters in interpolate mode, so it is enabled only then.
            if (((RadioButton)sender).Checked)
            {
                intervalTextBox.Enabled = true;
            } else
            {
                intervalTextBox.Enabled = false;
            }
        }

        /**
         * Toggle Mode for edit settings
         */
        private void SwitchSettingsMode()
        {
            // Leaving settings mode saves everything and re-enables Start; entering it hides the
            // status list and disables Start and Stop.
            if (settingsMode) // resume normal mode when COnfig is saved
            {
                Log("saving settings");
                settingsMode = false;
                lblStatus.Visible = true;
                statusBox.Visible = true;
                pnlSettings.Visible = false;

                startButton.Enabled = true;
                stopButton.Enabled = false;

                btnSettings.Text = "Settings";
                SaveDefaults();
            } else // entering settings mode
            {
                Log("Entering SettingsMOde");
                settingsMode = true;
                lblStatus.Visible = false;
                statusBox.Visible = false;
                pnlSettings.Visible = true;

                startButton.Enabled = false;
                stopButton.Enabled = false;

                btnSettings.Text = "Save Settings";
            }
        }

        /**
         * Button press Settings Button
         */
        private void BtnSettings_Click(object sender, EventArgs e)
        {
            SwitchSettingsMode();
        }

        private void FileGenerationIntervalTextBox_TextChanged(object sender, EventArgs e)
        {
        }
        private void Main_Load(object sender, EventArgs e)
        {
            // Replaces the designer's window text with title.
            this.Text = title;
        }
    }
}
