// Stand-in for the maker's updater library AutoUpgradeLib, which can't be had: a small update
// client. It reads an update feed, an XML file of the form
//   <update><version>1.0.1.0</version><url>address of the installer</url></update>
// from an http(s) address or a path on this machine (see stubs/update.xml).
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Windows;
using System.Xml.Linq;

namespace AutoUpgradeLib
{
    public static class AutoUpdater
    {
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private static BackgroundWorker worker;

        public static bool SetbackgroundUpdate { get; set; }
        public static bool IsComplete { get; set; }
        public static string AppVersion { get; set; }
        public static bool isDownloadCompelete { get; internal set; }
        private static Window formOwner;
        internal static string FeedUrl { get; private set; }

        public static event EventHandler ServerStateChanged;
        public static event EventHandler UpdateFormCloseChanged;

        public static void SetFormOwner(Window owner) => formOwner = owner;

        /// <summary>
        /// Queries the feed on a BackgroundWorker. On completion (a failed query included) it sets
        /// AppVersion (null when the feed could not be read) and IsComplete, and raises
        /// ServerStateChanged on the caller's thread.
        /// </summary>
        public static void Start(string url)
        {
            FeedUrl = url;
            BackgroundWorker query = new BackgroundWorker { WorkerSupportsCancellation = true };
            query.DoWork += (sender, e) => e.Result = ReadFeed(url);
            query.RunWorkerCompleted += (sender, e) =>
            {
                // A cancelled or replaced query reports nothing.
                if (sender != worker) return;
                worker = null;
                AppVersion = e.Error == null ? ((Feed)e.Result).Version : null;
                IsComplete = true;
                ServerStateChanged?.Invoke(null, EventArgs.Empty);
            };
            worker = query;
            query.RunWorkerAsync();
        }

        public static void Cancel_QueryServer_backgroundwoker()
        {
            if (worker == null) return;
            worker.CancelAsync();
            worker = null;
            IsComplete = true;
        }

        public static void CloseUpdateForm_EventTrigger() => UpdateFormCloseChanged?.Invoke(null, EventArgs.Empty);

        internal class Feed
        {
            public string Version;
            public string InstallerUrl;
        }

        internal static Feed ReadFeed(string url)
        {
            XElement feed = XElement.Parse(IsWebAddress(url) ? http.GetStringAsync(url).GetAwaiter().GetResult() : File.ReadAllText(url));
            return new Feed { Version = (string)feed.Element("version"), InstallerUrl = (string)feed.Element("url") };
        }

        internal static bool IsWebAddress(string address)
        {
            return Uri.TryCreate(address, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        internal static byte[] Fetch(string address) => IsWebAddress(address) ? http.GetByteArrayAsync(address).GetAwaiter().GetResult() : File.ReadAllBytes(address);
    }
}
