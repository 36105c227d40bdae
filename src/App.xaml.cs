/*
 * Makes the WPF app run as a single copy and sets its UI language at startup. OnStartup takes a
 * named mutex. If another copy already holds it, OnStartup looks for another process with the same
 * name that has a main window, brings that window forward and restores it, then shuts this copy
 * down. The first copy instead closes any running "Color Calibrator.exe", runs the base startup,
 * then maps the current UI culture to a language name and merges the matching XAML dictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;

namespace CreatorHub_2024
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {

        /// <summary>
        /// Kept in a static field so the mutex stays referenced for the app's lifetime; the first
        /// copy creates it already owned.
        /// </summary>
        private static Mutex _mutex = null;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        protected override void OnStartup(StartupEventArgs e)
        {
            bool createdNew;
            // createdNew comes back false when a mutex with this name already exists, which is
            // taken to mean another copy is running.
            _mutex = new Mutex(true, "DorreTor", out createdNew);

            if (!createdNew)
            {
                Process currentProcess = Process.GetCurrentProcess();
                // Matching by process name finds only copies started from an executable with the
                // same name.
                Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);

                foreach (Process process in processes)
                {
                    if (process.Id != currentProcess.Id)
                    {
                        IntPtr hWnd = process.MainWindowHandle;
                        // MainWindowHandle is zero for a process without a main window, so such
                        // copies are passed over.
                        if (hWnd != IntPtr.Zero)
                        {
                            // The window is brought to the front and then restored, so a minimized
                            // first copy reappears on top.
                            SetForegroundWindow(hWnd);
                            ShowWindow(hWnd, 9); // 9 = SW_RESTORE
                            System.Threading.Thread.Sleep(100); // Wait to restore the window
                            Shutdown();
                            return;
                        }
                    }
                }
                // The mutex shows a first copy is running even when none of its windows has a
                // handle yet, so this copy ends either way.
                Shutdown();
                return;
            }

            // Runs only in the first copy, before base.OnStartup and the language setup.
            Close_ColorCalibrator("Color Calibrator.exe");

            base.OnStartup(e);
            SetLanguageBasedOnLogic();
        }


        private void SetLanguageBasedOnLogic()
        {
            string cultureName = System.Globalization.CultureInfo.CurrentUICulture.Name;
            string languageCode = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // For example, "pt-BR" is returned as is, "en-GB" falls to its two-letter code "en"
            // and becomes "en-US", and "zh-HK" becomes "zh-TW".
            string language = MapCultureToResource(cultureName, languageCode);
            ApplyLanguageResource(language);
        }

        /// <summary>
        /// The new dictionary is loaded before any old one is removed, so if LoadComponent throws,
        /// the current language resources stay in place and only the message box appears.
        /// </summary>
        private void ApplyLanguageResource(string language)
        {
            try
            {
                // 動態加載語言資源
                var resourceDictionary = Application.LoadComponent(new Uri($"/assets/Language/{language}.xaml", UriKind.Relative)) as ResourceDictionary;

                // 移除既有的語言資源
                for (int i = Application.Current.Resources.MergedDictionaries.Count - 1; i >= 0; i--)
                {
                    // The loop runs backwards so RemoveAt does not shift entries that are still to
                    // be checked. Dictionaries without a Source are never removed.
                    if (Application.Current.Resources.MergedDictionaries[i].Source != null &&
                        Application.Current.Resources.MergedDictionaries[i].Source.OriginalString.Contains("assets/Language/"))
                    {
                        Application.Current.Resources.MergedDictionaries.RemoveAt(i);
                    }
                }

                // 添加新的語言資源
                Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Failed to load language resource: {ex.Message}");
            }
        }

        /// <summary>
        /// Used for the exact culture-name match and the "en" check in MapCultureToResource.
        /// </summary>
        private readonly List<string> supportedLanguages = new List<string>
    {
        "ar", "th", "pt-BR", "bg", "hr", "cs", "da", "nl", "en-US", "fi", "fr", "de", "el", "hu", "it", "ja", "ko", "no", "pl", "pt", "ro", "ru", "zh-CN" ,
        "sk", "sl", "es", "sv", "zh-TW", "tr"
    };

        /// <summary>
        /// An exact culture name from the list wins. Otherwise the two-letter language code picks a
        /// resource name, with "en-US" as the fallback.
        /// </summary>
        private string MapCultureToResource(string cultureName, string twoLetterLang)
        {
            // 如果文件名完全匹配
            if (supportedLanguages.Contains(cultureName))
            {
                return cultureName;
            }

            // 根据 twoLetterLang 匹配支持的语言
            switch (twoLetterLang)
            {
                case "ar": return "ar";
                case "th": return "th";
                case "bg": return "bg";
                case "hr": return "hr";
                case "cs": return "cs";
                case "da": return "da";
                case "nl": return "nl";
                // "en" is not in the list, so this returns "en-US".
                case "en": return supportedLanguages.Contains("en") ? "en" : "en-US";
                case "fi": return "fi";
                case "fr": return "fr";
                case "de": return "de";
                case "el": return "el";
                case "hu": return "hu";
                case "it": return "it";
                case "ja": return "ja";
                case "ko": return "ko";
                case "no":
                // Norwegian Bokmål ("nb") shares the "no" resource.
                case "nb": return "no";
                case "pl": return "pl";
                case "pt":
                    return cultureName == "pt-BR" ? "pt-BR" : "pt";
                case "ro": return "ro";
                case "ru": return "ru";
                case "zh":
                    // These regional names use "zh-TW"; any other Chinese culture uses "zh-CN".
                    return cultureName == "zh-TW" || cultureName == "zh-HK" || cultureName == "zh-MO" || cultureName == "zh-SG"
                        ? "zh-TW"
                        : "zh-CN";
                case "sk": return "sk";
                case "sl": return "sl";
                case "es": return "es";
                case "sv": return "sv";
                case "tr": return "tr";
                default: return "en-US";
            }
        }




        /// <summary>
        /// Scans every process and kills the first one whose executable file name matches, ignoring
        /// case. It then waits for that process to exit and tells the user.
        /// </summary>
        private void Close_ColorCalibrator(string exactFileName)
        {
            try
            {
                var processes = Process.GetProcesses();

                foreach (var process in processes)
                {
                    try
                    {
                        // 获取进程的文件名
                        string processFileName = process.MainModule?.FileName;
                        if (!string.IsNullOrEmpty(processFileName) &&
                            Path.GetFileName(processFileName).Equals(exactFileName, StringComparison.OrdinalIgnoreCase))
                        {
                            // 关闭文件名完全匹配的进程
                            process.Kill();
                            process.WaitForExit();
                            MessageBox.Show($"The application '{exactFileName}' was running and has been closed.", "Notice", MessageBoxButton.OK, MessageBoxImage.Information);


                            // Only the first match is closed.
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        // 忽略无法获取文件名的进程
                    }
                }
            }
            catch (Exception )
            {

            }
        }


    }
}
