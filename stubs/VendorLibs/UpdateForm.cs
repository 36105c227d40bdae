// Stand-in for the maker's updater library AutoUpgradeLib, which can't be had: the update
// step. It reads the feed that AutoUpdater.Start was last given, downloads the installer that
// the feed names to the temp folder, and starts it.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace AutoUpgradeLib
{
    public class UpdateForm
    {
        private readonly bool backgroundUpdate;

        /// <param name="backgroundUpdate">true starts the installer with its window hidden.</param>
        public UpdateForm(bool backgroundUpdate)
        {
            this.backgroundUpdate = backgroundUpdate;
        }

        /// <summary>
        /// Runs to the end before it returns: isDownloadCompelete then tells whether the installer
        /// was downloaded. A finished download closes the update form (UpdateFormCloseChanged).
        /// </summary>
        public void ButtonUpdateClick(object sender, RoutedEventArgs e)
        {
            AutoUpdater.isDownloadCompelete = false;
            // The query that may still be running is replaced by this one.
            AutoUpdater.Cancel_QueryServer_backgroundwoker();
            try
            {
                string feedUrl = AutoUpdater.FeedUrl;
                AutoUpdater.Feed feed = AutoUpdater.ReadFeed(feedUrl);
                // A relative installer address is taken from the feed's own place.
                string installer = AutoUpdater.IsWebAddress(feedUrl)
                    ? new Uri(new Uri(feedUrl), feed.InstallerUrl).AbsoluteUri
                    : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(feedUrl)), feed.InstallerUrl);
                string target = Path.Combine(Path.GetTempPath(), Path.GetFileName(AutoUpdater.IsWebAddress(installer) ? new Uri(installer).LocalPath : installer));
                File.WriteAllBytes(target, AutoUpdater.Fetch(installer));
                AutoUpdater.isDownloadCompelete = true;
                AutoUpdater.CloseUpdateForm_EventTrigger();
                Process.Start(new ProcessStartInfo(target) { UseShellExecute = true, WindowStyle = backgroundUpdate ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal });
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Update failed: " + ex.Message);
            }
        }
    }
}
