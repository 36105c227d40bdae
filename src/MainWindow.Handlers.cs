/*
 * Drives the main window's user-facing handlers: it turns split-screen notification strings into
 * the size and position of a WinForms reminder overlay, moves the borderless window by dragging,
 * switches the main pages, sends colour-space choices to the monitor API and starts or raises an
 * external calibrator process. Handler_ScreenSplit is registered as a callback in
 * MainWindow_Loaded and then reads shared per-monitor arrays (screen bounds, custom-template flags
 * and shift values), which Customize_Setting_for_CloneMonitor also writes when it copies one
 * monitor's template onto its clone. The colour-space buttons share ColorSpaceIndex, so the arrow
 * buttons step through the same five modes that the mode buttons set directly. isProcessRunning
 * fills the static processes array, and both the close button and Launch_ColorCalibrator read that
 * array right after calling it. Several handlers cancel the updater's background server query
 * before a page change, a calibrator launch or a close.
 */
using System;
using System.IO;
using System.Linq;
using System.Management; 
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Media.Effects;
using System.Reflection;
using System.Threading.Tasks;
using System.Resources;
using System.Threading;
using System.Windows.Threading;
using System.Drawing;
using Alririo_Class;
using static Alririo_Class.Alririo_ScreenSplit;
using AutoUpgradeLib;
using CreatorHub_2024.assets;
using Point = System.Windows.Point;

namespace CreatorHub_2024
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        #region ScreenSplit  
        /// <summary>
        /// Handles split-screen notifications registered in AlririoSetCallback_ScreenSplit. "ESC"
        /// hides the preview, "HKEY" is ignored, and any other value is read by position as
        /// monitor, partition layout and region. The return value is always 0.
        /// </summary>
        private int Handler_ScreenSplit(string ScreenSplit_parameter)
        {
            // Each field stays null unless the parameter is three or four characters long; for any
            // other length no loop index equals Monitor below, so the overlay gets no new size or
            // location.
            String Region = null;
            String Monitor = null;
            String Partition_setting = null;
           

            // A null parameter returns here, before the string comparisons and the Length reads
            // below.
            if (ScreenSplit_parameter == null) return 0;

            #region ESC_or_START
            // Both keywords return before the overlay is touched, so its visibility and
            // ScreenSplit_remind_is_show stay as they were.
            if (ScreenSplit_parameter == "ESC")
            {
                Close_Preview_Window();
                return 0;
            }
            else if (ScreenSplit_parameter == "HKEY")
            {
                return 0;
            }
            #endregion

            // Three characters are one digit each, e.g. "012" gives monitor "0", layout "1" and
            // region "2".
            if (ScreenSplit_parameter.Length == 3) 
            { 
                Monitor = ScreenSplit_parameter.Substring(0, 1); 
                Partition_setting = ScreenSplit_parameter.Substring(1, 1);
                Region = ScreenSplit_parameter.Substring(2, 1);
            }
            else if (ScreenSplit_parameter.Length == 4)
            {
                // Four characters carry a two-digit layout in the middle, e.g. "0132" gives
                // monitor "0", layout "13" and region "2"; layouts "10" to "13" can only arrive
                // this way.
                Monitor = ScreenSplit_parameter.Substring(0, 1);
                Partition_setting = ScreenSplit_parameter.Substring(1, 2);
                Region = ScreenSplit_parameter.Substring(3, 1);
            }

            // WinForms Invoke runs the block on the thread that owns the reminder form and waits
            // for it, so every size, location and flag change below is done before the method
            // returns 0.
            form1_RemindRegion.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                // Region "0" takes the else branch and hides the overlay; every other value shows
                // it and recalculates its bounds.
                if (Region != "0")
                {
                    // The flag makes Visible be set only on the first shown region after a hide;
                    // later notifications only resize and move the form that is already visible.
                    if(ScreenSplit_remind_is_show == false)
                    {
                        form1_RemindRegion.Visible = true;
                        ScreenSplit_remind_is_show = true;
                    }
                    int Screen_W, Screen_H, Screen_Loc_X, Screen_Loc_Y;

                    // The loop finds the monitor by comparing each index's decimal text with
                    // Monitor; since Monitor is one character, only indexes 0 to 9 can match, and
                    // the matching index selects the screen bounds and template data from the
                    // parallel per-monitor arrays.
                    for (int i = 0; i <= ScreenSplit_Partition.Length; i++)
                    {
                        if (i.ToString() == Monitor)
                        {
                            Screen_W = Screen_Width[i];
                            Screen_H = Screen_Height[i];
                            Screen_Loc_X = Screen_X[i];
                            Screen_Loc_Y = Screen_Y[i];

                            // A customised template moves the split lines by the monitor's stored
                            // shifts; otherwise both shifts are 0 and every layout below divides
                            // the screen into plain fractions with integer division, so a height
                            // of 1081 halves to 540.
                            if (Is_Customize_Template[i])
                            {
                                Remind_shift_value_1 = Customize_shift_value_1[i];
                                Remind_shift_value_2 = Customize_shift_value_2[i];
                            }
                            else
                            {
                                Remind_shift_value_1 = 0;
                                Remind_shift_value_2 = 0;
                            }

                            // Layout "0" leaves the overlay's size and location as they were.
                            if (Partition_setting == "0")
                            {
                                
                            }
                            else if (Partition_setting == "1")
                            {
                                // Layout "1" is a left and a right column split at W/2 + shift 1;
                                // with W = 1920 and shift 1 = 100, region 1 is 1060 wide at the
                                // screen's left edge.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) + Remind_shift_value_1;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if (Region == "2")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) - Remind_shift_value_1;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    // The X offset reads back the width just set: in the same
                                    // example region 2 is 860 wide and starts at X + 860 + 200 = X
                                    // + 1060, which is region 1's right edge, so the two columns
                                    // touch.
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + form1_RemindRegion.Width + (Remind_shift_value_1 * 2), Screen_Loc_Y);
                                }
                            }
                            else if (Partition_setting == "2")
                            {
                                // Layout "2" is a top and a bottom row split at H/2 + shift 1;
                                // with H = 1080 and shift 1 = -40, region 1 is 500 high, and
                                // region 2 is 580 high at Y + 580 - 80 = Y + 500.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = Screen_W;
                                    form1_RemindRegion.Height = (Screen_H / 2) + Remind_shift_value_1;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if (Region == "2")
                                {
                                    form1_RemindRegion.Width = Screen_W;
                                    form1_RemindRegion.Height = (Screen_H / 2) - Remind_shift_value_1;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y + form1_RemindRegion.Height + (Remind_shift_value_1 * 2));
                                }
                            }
                            else if (Partition_setting == "3")
                            {
                                // Layout "3" is three columns whose two split lines move by shift
                                // 1 and shift 2; with W = 1920, shift 1 = 50 and shift 2 = 30,
                                // region 1 spans X to X + 690, region 2 (620 wide) X + 690 to X +
                                // 1310 and region 3 (610 wide) X + 1310 to X + 1920.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 3) + Remind_shift_value_1;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if (Region == "2")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 3) - Remind_shift_value_1 + Remind_shift_value_2;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W / 3) + Remind_shift_value_1, Screen_Loc_Y);
                                }
                                else if (Region == "3")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 3) - Remind_shift_value_2;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + ((Screen_W * 2) / 3) + Remind_shift_value_2, Screen_Loc_Y);
                                }
                            }
                            else if (Partition_setting == "4")
                            {
                                // Layout "4" is one full-width top row above two bottom cells;
                                // shift 1 moves the horizontal split and shift 2 the vertical
                                // split between regions 2 and 3, which both start at Y + H/2 +
                                // shift 1.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = Screen_W;
                                    form1_RemindRegion.Height = (Screen_H / 2) + Remind_shift_value_1;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if (Region == "2")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) + Remind_shift_value_2;
                                    form1_RemindRegion.Height = (Screen_H / 2) - Remind_shift_value_1;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y + (Screen_H / 2) + Remind_shift_value_1);
                                }
                                else if (Region == "3")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) - Remind_shift_value_2;
                                    form1_RemindRegion.Height = (Screen_H / 2) - Remind_shift_value_1;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W / 2) + Remind_shift_value_2, Screen_Loc_Y + (Screen_H / 2) + Remind_shift_value_1);
                                }
                            }
                            else if (Partition_setting == "5")
                            {
                                // Layout "5" mirrors layout 4: regions 1 and 2 share the top row
                                // split at W/2 + shift 2, and region 3 is the full-width bottom
                                // row below H/2 + shift 1.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) + Remind_shift_value_2;
                                    form1_RemindRegion.Height = (Screen_H / 2) + Remind_shift_value_1;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if (Region == "2")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) - Remind_shift_value_2;
                                    form1_RemindRegion.Height = (Screen_H / 2) + Remind_shift_value_1;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W / 2) + Remind_shift_value_2, Screen_Loc_Y);
                                }
                                else if (Region == "3")
                                {
                                    form1_RemindRegion.Width = Screen_W;
                                    form1_RemindRegion.Height = (Screen_H / 2) - Remind_shift_value_1;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y + (Screen_H / 2) + Remind_shift_value_1);
                                }
                            }
                            else if (Partition_setting == "6")
                            {
                                // Layout "6" is a full-height left column and a right column split
                                // into top (region 2) and bottom (region 3); shift 1 moves the
                                // vertical line and shift 2 the horizontal line inside the right
                                // column.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) + Remind_shift_value_1;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if (Region == "2")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) - Remind_shift_value_1;
                                    form1_RemindRegion.Height = (Screen_H / 2) + Remind_shift_value_2;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W / 2) + Remind_shift_value_1, Screen_Loc_Y);
                                }
                                else if (Region == "3")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) - Remind_shift_value_1;
                                    form1_RemindRegion.Height = (Screen_H / 2) - Remind_shift_value_2;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W / 2) + Remind_shift_value_1, Screen_Loc_Y + (Screen_H / 2) + Remind_shift_value_2);
                                }
                            }
                            else if (Partition_setting == "7")
                            {
                                // Layout "7" mirrors layout 6: regions 1 and 2 stack in the left
                                // column and region 3 is the full-height right column, with shift
                                // 1 moving the vertical line and shift 2 the horizontal one.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) + Remind_shift_value_1;
                                    form1_RemindRegion.Height = (Screen_H / 2) + Remind_shift_value_2;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if (Region == "2")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) + Remind_shift_value_1;
                                    form1_RemindRegion.Height = (Screen_H / 2) - Remind_shift_value_2;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y + (Screen_H / 2) + Remind_shift_value_2);
                                }
                                else if (Region == "3")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) - Remind_shift_value_1;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W / 2) + Remind_shift_value_1, Screen_Loc_Y);
                                }
                            }
                            else if (Partition_setting == "8")
                            {
                                // Layout "8" is a two-by-two grid numbered left-top, left-bottom,
                                // right-top, right-bottom; every cell uses shift 1 for the
                                // vertical line and shift 2 for the horizontal line, so all four
                                // cells meet at (X + W/2 + shift 1, Y + H/2 + shift 2).
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) + Remind_shift_value_1;
                                    form1_RemindRegion.Height = (Screen_H / 2) + Remind_shift_value_2;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if (Region == "2")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) + Remind_shift_value_1;
                                    form1_RemindRegion.Height = (Screen_H / 2) - Remind_shift_value_2;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y + (Screen_H / 2) + Remind_shift_value_2);
                                }
                                else if (Region == "3")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) - Remind_shift_value_1;
                                    form1_RemindRegion.Height = (Screen_H / 2) + Remind_shift_value_2;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W / 2) + Remind_shift_value_1, Screen_Loc_Y);
                                }
                                else if (Region == "4")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 2) - Remind_shift_value_1;
                                    form1_RemindRegion.Height = (Screen_H / 2) - Remind_shift_value_2;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W / 2) + Remind_shift_value_1, Screen_Loc_Y + (Screen_H / 2) + Remind_shift_value_2);
                                }
                            }
                            else if (Partition_setting == "9")
                            {
                                // Layout "9" is a two-thirds left column and a one-third right
                                // column split at X + 2W/3 + shift 1; with W = 1920 and shift 1 =
                                // 0 the widths are 1280 and 640.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W * 2 / 3) + Remind_shift_value_1;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if (Region == "2")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 3) - Remind_shift_value_1;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W * 2 / 3) + Remind_shift_value_1, Screen_Loc_Y);
                                }
                            }
                            else if(Partition_setting == "10")
                            {
                                // Layout "10" reverses layout 9: a one-third left column and a
                                // two-thirds right column split at X + W/3 + shift 1.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W / 3) + Remind_shift_value_1;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if (Region == "2")
                                {
                                    form1_RemindRegion.Width = (Screen_W * 2 / 3) - Remind_shift_value_1;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W / 3) + Remind_shift_value_1, Screen_Loc_Y);
                                }
                            }
                            else if(Partition_setting == "11")
                            {
                                // Layout "11" splits at 16/21 of the width and ignores both
                                // shifts; with W = 2100 the columns are 1600 and 500 wide. The
                                // else branch catches every region other than "1", so any such
                                // value lands in the right column.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W * 16 / 21);
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else
                                {
                                    form1_RemindRegion.Width = (Screen_W * 5/ 21);
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W * 16/ 21), Screen_Loc_Y);
                                }
                            }
                            else if(Partition_setting == "12")
                            {
                                // Layout "12" has the same 16/21 left column as layout 11, with
                                // the 5/21 right column cut into two halves of height H/2, and
                                // ignores both shifts.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W * 16 / 21);
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else
                                {
                                    form1_RemindRegion.Width = (Screen_W * 5/ 21);
                                    form1_RemindRegion.Height = (Screen_H / 2);
                                    ScreenSplit_Remind_Form_initial();
                                    // Region 2 is the upper half and region 3 sits one overlay
                                    // height lower; any other region still gets the right-column
                                    // size but keeps its previous location.
                                    if(Region == "2")
                                    {
                                        form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W * 16/ 21),Screen_Loc_Y);
                                    }
                                    else if(Region == "3")
                                    {
                                        form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W * 16 / 21), Screen_Loc_Y +  form1_RemindRegion.Height);
                                    }
                                }
                            }
                            else if(Partition_setting == "13")
                            {
                                // Layout "13" is a 16/21 left column plus a right column cut at
                                // 5/16 of the height; with H = 1600 and shift 2 = 40, region 2 is
                                // 540 high at Y and region 3 is 1060 high at Y + 540, while shift
                                // 1 moves the vertical split.
                                if (Region == "1")
                                {
                                    form1_RemindRegion.Width = (Screen_W * 16 / 21) + Remind_shift_value_1;
                                    form1_RemindRegion.Height = Screen_H;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X, Screen_Loc_Y);
                                }
                                else if(Region == "2")
                                {
                                    form1_RemindRegion.Width = (Screen_W * 5 / 21) - Remind_shift_value_1;
                                    form1_RemindRegion.Height = (Screen_H * 5 / 16) + Remind_shift_value_2;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W * 16 / 21) +Remind_shift_value_1,Screen_Loc_Y);
                                }
                                else if(Region=="3")
                                {
                                    form1_RemindRegion.Width = (Screen_W * 5 / 21) - Remind_shift_value_1;
                                    form1_RemindRegion.Height = (Screen_H * 11 / 16) - Remind_shift_value_2;
                                    ScreenSplit_Remind_Form_initial();
                                    form1_RemindRegion.Location = new System.Drawing.Point(Screen_Loc_X + (Screen_W * 16 / 21) + Remind_shift_value_1, Screen_Loc_Y + (Screen_H*5/16 + Remind_shift_value_2));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Close_RemindWindow runs only when the form is visible, but the flag is
                    // cleared either way so the next non-zero region makes the form visible again.
                    if (form1_RemindRegion.Visible) Close_RemindWindow();
                    ScreenSplit_remind_is_show = false;
                }

            }));

            // The callback result is 0 on every path.
            return 0;
        }

        public void AlririoStartCallback_ScreenSplit()
        {
            // Called from MainWindow_Loaded right after AlririoSetCallback_ScreenSplit has
            // registered the handler.
            ScreenSplit_SetAppNameCallback();
        }

        public void  AlririoSetCallback_ScreenSplit()
        {
            // Keeping the delegate in a field keeps it reachable for as long as this window is,
            // rather than only for the duration of this call.
            ScreenSplit_mInstance = new Callback(Handler_ScreenSplit);
            ScreenSplit_SetCallback(ScreenSplit_mInstance);
        }
        #endregion

        /*  <<Window Loaded>>  */
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Both colour-space arrow buttons start hidden when the window loads.
            ColorSpace_Left_Btn.Visibility = Visibility.Hidden;
            ColorSpace_Right_Btn.Visibility = Visibility.Hidden;

            // The display-settings handler is invoked directly with the Loaded arguments so that
            // it also runs once when the window first appears.
            SystemEvents_DisplaySettingsChanged(sender, e);
            CurrentVersion = Assembly.GetExecutingAssembly().GetName().Version;
            pop_setting = new Setting_window();
            Background_Version_Detect();
            CheckAutoUpdaterStatus();
            // The calibrator path is the application's base directory with COLOR_CALIBRATOR_PATH
            // appended by plain string concatenation, so no separator is inserted between them.
            Dir_ColorCalibration = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + COLOR_CALIBRATOR_PATH;
            // Registration comes before the start call, and both come before the monitor
            // information is initialised and the previous settings are applied.
            AlririoSetCallback_ScreenSplit();
            AlririoStartCallback_ScreenSplit();
            InitiateMonitorInfo();
            ApplyPreviousSetting2SelectedMonitor();
        }

        //[Mouse_DragMove]
        bool isdraging = false;
        private void Main_Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Pressing the left button only arms the drag; the actual move begins in the next
            // MouseMove.
            if (e.ChangedButton == MouseButton.Left) //判斷按下的是不是滑鼠左鍵
            {
                try { isdraging = true; }// 按下滑鼠後讓isdraging設為true來做Mousemove時的判定式
                catch (System.Exception ) {
                }
            }
        }

        private void Main_Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (isdraging)
            {  try
                {
                    // A maximised window is restored to Normal first, so the drag moves a
                    // normal-sized window.
                    if (this.WindowState == WindowState.Maximized)
                    {
                        this.WindowState = WindowState.Normal;
                    }
                    // DragMove runs a modal move loop until the mouse button is released, and
                    // throws InvalidOperationException if the left button is no longer down; the
                    // empty catch absorbs that case.
                    this.DragMove();// 讓APP叫Windows來幫忙拖拉了
                }

                catch (System.Exception) {
                }
                // Clearing the flag after DragMove returns means each press starts at most one
                // drag.
                isdraging = false;
            } // 這邊讓DragMove在移動Windows時帶動isdraging改回false
        }

        private void Main_Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the left button disarms a drag that never started, e.g. a click without
            // movement.
            if (e.ChangedButton == MouseButton.Left) //判斷按下的是不是滑鼠左鍵
            {
                try { isdraging = false; }// 滑鼠放開後讓isdraging設為false
                catch (System.Exception ) {
                }
            }
        }
        //[Mouse_DragMove_End]
        private void Main_TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every tab change first cancels the updater's background server query.
            AutoUpgradeLib.AutoUpdater.Cancel_QueryServer_backgroundwoker();
            // Each known index shows exactly one of the three page borders and collapses the other
            // two; any other index returns with the visibilities unchanged.
            if (Main_TabControl.SelectedIndex == 0)
            {
                Border_main_page_Dashboard.Visibility = System.Windows.Visibility.Visible;
                Border_main_page_ColorCalibrator.Visibility = System.Windows.Visibility.Collapsed;
                Border_main_page_SplitScreen.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }

            if (Main_TabControl.SelectedIndex == 1)
            {
                Border_main_page_Dashboard.Visibility = System.Windows.Visibility.Collapsed;
                Border_main_page_ColorCalibrator.Visibility = System.Windows.Visibility.Visible;
                Border_main_page_SplitScreen.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }
            if (Main_TabControl.SelectedIndex == 2)
            {
                Border_main_page_Dashboard.Visibility = System.Windows.Visibility.Collapsed;
                Border_main_page_ColorCalibrator.Visibility = System.Windows.Visibility.Collapsed;
                Border_main_page_SplitScreen.Visibility = System.Windows.Visibility.Visible;
                return;
            }
        }

        /* <<TitleBar-START>> */
        #region TitleBar
        private void WCSettingButton_Click(object sender, RoutedEventArgs e) {
            // Opening the updater dialog: the startup check flag and background mode are switched
            // off and any running background query is cancelled before Start is called with this
            // window as owner.
            CheckXML4Dev();
            VersionCheckOnStartup = false;
            AutoUpgradeLib.AutoUpdater.Cancel_QueryServer_backgroundwoker();
            AutoUpdater.SetbackgroundUpdate=false;
            AutoUpgradeLib.AutoUpdater.SetFormOwner(this);
            AutoUpgradeLib.AutoUpdater.Start(UPDATE_CHECK_LINK);
            // The query result and the closing of the update form are reported back through these
            // two handlers.
            AutoUpgradeLib.AutoUpdater.ServerStateChanged += ShowQueryResult;
            AutoUpdater.UpdateFormCloseChanged += RebackMainPage;            
            // The completion flag and the reported version are reset after Start, and
            // CheckAutoUpdaterStatus then reads the updater state.
            AutoUpgradeLib.AutoUpdater.IsComplete = false;
            AutoUpgradeLib.AutoUpdater.AppVersion = null;
            CheckAutoUpdaterStatus();
        }
        private void WCMinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            try { this.WindowState = WindowState.Minimized; }
            catch (System.Exception ) {
            }
        }
        private void WCCloseButton_Click(object sender, RoutedEventArgs e)
        {
            try {
                // Before exiting, the background query is cancelled and a running calibrator is
                // ended first: isProcessRunning refills the static processes array, and its first
                // match is killed and waited for.
                AutoUpgradeLib.AutoUpdater.Cancel_QueryServer_backgroundwoker();
                if (isProcessRunning(Dir_ColorCalibration))
                {
                    processes.FirstOrDefault()?.Kill();
                    processes.FirstOrDefault()?.WaitForExit();
                }                  
                // The current process is killed after the calibrator; an exception before this
                // point is swallowed and leaves the application running.
                Process currentProcess = Process.GetCurrentProcess();
                currentProcess.Kill();

                Application.Current.Shutdown();
                this.Close();
            }
            catch (System.Exception ) {
            }
        }
               
        #region GPU_TabControl
        private void GPU_TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The as-cast yields null when the selected item is not a TabItem, and the null check
            // skips that case.
            TabItem tab = this.GPU_TabControl.SelectedItem as TabItem;
            if (tab != null)
            {
                // Each GPU tab shows its own entry of HW_usages, index 0 for the first tab and 1
                // for the second, both as label text and as the arc animation.
                if (tab == this.GPU0_Tab)
                {
                    GPU_Utility_Label.Content = HW_usages[0].ToString();  
                    AnimateArcSegment("GPU", HW_usages[0]);                  
                }
                else if (tab == this.GPU1_Tab)
                {
                    // The second tab's update is queued on the dispatcher at Normal priority, so
                    // it runs after this handler returns rather than inside it.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        GPU_Utility_Label.Content = HW_usages[1].ToString();
                        AnimateArcSegment("GPU", HW_usages[1]);
                    }));
                }
            }
        }
        #endregion

        #endregion
        /* <<TitleBar-END>> */

        #region ColorSpace_BTN
        private void ColorSpace_Left_Btn_Click(object sender, RoutedEventArgs e)
        {  
            // Only a Button sender moves the index, and the mode handler below receives the same
            // sender, so its own Button check also passes.
            Boolean IsBTN = (sender is System.Windows.Controls.Button); 
            // The index moves only when a lower mode exists. For example, index 3 becomes 2 and
            // DCI-P3 is applied; at AdobeRGB (1) nothing changes.
            if (IsBTN && ColorSpaceIndex > 1)
            {
                // The index is decremented before the switch, so the switch picks the handler for
                // the new mode; that handler sets ColorSpaceIndex to the same value again and
                // moves focus to its mode button.
                switch (--ColorSpaceIndex)
                {                  
                    case 1: this.ColorSpace_AdobeRGB_Btn_Click(sender, e); break;
                    case 2: this.ColorSpace_DCIP3_Btn_Click(sender, e); break;
                    case 3: this.ColorSpace_sRGB_Btn_Click(sender, e); break;
                    case 4: this.ColorSpace_Rec709_Btn_Click(sender, e); break;
                    case 5: this.ColorSpace_Cust_Btn_Click(sender, e); break;                   
                }
            }    
        }
        private void ColorSpace_Right_Btn_Click(object sender, RoutedEventArgs e)
        {
            Boolean IsBTN = (sender is System.Windows.Controls.Button);         
            // The index moves only when a higher mode exists. For example, index 4 becomes 5 and
            // custom mode is applied; at custom (5) nothing changes.
            if (IsBTN && ColorSpaceIndex < 5)
            {
                // The pre-increment works the same way in the other direction, e.g. 2 becomes 3
                // and the sRGB handler runs.
                switch (++ColorSpaceIndex)
                {              
                    case 1: this.ColorSpace_AdobeRGB_Btn_Click(sender, e); break;
                    case 2: this.ColorSpace_DCIP3_Btn_Click(sender, e); break;
                    case 3: this.ColorSpace_sRGB_Btn_Click(sender, e); break;
                    case 4: this.ColorSpace_Rec709_Btn_Click(sender, e); break;
                    case 5: this.ColorSpace_Cust_Btn_Click(sender, e); break;                    
                }
            }
        }
        private void CSBorderContent_MouseMove(object sender, MouseEventArgs e)
        {
            // The popup follows the pointer only while the AdobeRGB button exists, is shown and is
            // disabled; in every other state the mouse move does nothing.
            if ((ColorSpace_AdobeRGB_Btn != null) &&
              ColorSpace_AdobeRGB_Btn.Visibility != Visibility.Collapsed &&
              ColorSpace_AdobeRGB_Btn.Visibility != Visibility.Hidden &&
              ColorSpace_AdobeRGB_Btn.IsEnabled == false)
            {
                Popup popup = Popup_D;
                if (popup != null)
                {
                    if (popup.IsOpen == false)
                    {
                        popup.IsOpen = true;
                    }
                    // The popup's bottom sits 5 pixels above and 5 pixels right of the pointer,
                    // e.g. with the pointer at (100, 40) and a popup 30 high the offsets are (105,
                    // 5).
                    Point p = e.GetPosition(CSBorderContent);
                    int offset = 5;
                    popup.HorizontalOffset = p.X + offset;
                    popup.VerticalOffset = p.Y - popup.Height - offset;
                }
            }
        }
        private void CSBorderContent_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving closes the popup under the same four conditions that opened it.
            if ((ColorSpace_AdobeRGB_Btn != null) &&
              ColorSpace_AdobeRGB_Btn.Visibility != Visibility.Collapsed &&
              ColorSpace_AdobeRGB_Btn.Visibility != Visibility.Hidden &&
              ColorSpace_AdobeRGB_Btn.IsEnabled == false)
            {
                Popup popup = Popup_D;
                if (popup != null)
                {
                    popup.IsOpen = false;
                }
            }
        }
       
        private void ColorSpace_AdobeRGB_Btn_Click(object sender, RoutedEventArgs e)
        {
            Boolean IsBTN = (sender is System.Windows.Controls.Button);
            if (IsBTN)
            {    
                // Each mode button stores its own index (AdobeRGB 1, DCI-P3 2, sRGB 3, Rec709 4,
                // custom 5), which is the order the arrow buttons step through.
                ColorSpaceIndex = 1;
                this.ColorSpace_AdobeRGB_Btn.Focus();
                // Initialize_Monitor runs on every click, but the command reaches the monitor only
                // when ACR_Connected is true; the AdobeRGB button sends colour-space value 0.
                Initialize_Monitor();
                if (ACR_Connected)
                    Alririo_Class.AlririoMCCS_API.Monitor_Set_ColorSpace(0);             
            }
        }
        private void ColorSpace_DCIP3_Btn_Click(object sender, RoutedEventArgs e)
        {
            Boolean IsBTN = (sender is System.Windows.Controls.Button);
            if (IsBTN)
            {
                ColorSpaceIndex = 2;
                this.ColorSpace_DCIP3_Btn.Focus();
                // The DCI-P3 button sends colour-space value 4, so the values sent to the monitor
                // do not follow ColorSpaceIndex.
                Initialize_Monitor();
                if (ACR_Connected)
                    Alririo_Class.AlririoMCCS_API.Monitor_Set_ColorSpace(4);
            }
        }
        private void ColorSpace_sRGB_Btn_Click(object sender, RoutedEventArgs e)
        {
            Boolean IsBTN = (sender is System.Windows.Controls.Button);
            if (IsBTN)
            {
                ColorSpaceIndex = 3;
                this.ColorSpace_sRGB_Btn.Focus();
                // The sRGB button sends colour-space value 1.
                Initialize_Monitor();
                if (ACR_Connected)
                    Alririo_Class.AlririoMCCS_API.Monitor_Set_ColorSpace(1);
            }
        }
        private void ColorSpace_Rec709_Btn_Click(object sender, RoutedEventArgs e)
        {
            Boolean IsBTN = (sender is System.Windows.Controls.Button);
            if (IsBTN)
            {
                ColorSpaceIndex = 4;
                this.ColorSpace_Rec709_Btn.Focus();
                // The Rec709 button sends colour-space value 2.
                Initialize_Monitor();
                if (ACR_Connected)
                    Alririo_Class.AlririoMCCS_API.Monitor_Set_ColorSpace(2);
            }
        }
        private void ColorSpace_Cust_Btn_Click(object sender, RoutedEventArgs e)
        {
            Boolean IsBTN = (sender is System.Windows.Controls.Button);
            if (IsBTN)
            {
                ColorSpaceIndex = 5;
                this.ColorSpace_Cust_Btn.Focus();
                // The custom button sends no colour-space value; it sets calibration mode 0
                // instead.
                Initialize_Monitor();
                if (ACR_Connected)
                    Alririo_Class.AlririoMCCS_API.Monitor_Set_Calibration_Mode(0);
            }
        }
        #endregion

        #region Color Calibrator Function
        private static bool isProcessRunning(string file_path)
        {
            // Matching is by file name without extension, so a path ending in "Cal.exe" matches
            // any process named "Cal" wherever it runs from; the result is also kept in the static
            // processes array that callers read right after this call.
            processes = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(file_path));
            if (processes.Length > 0) return true;
            return false;
        }
        public static bool Launch_ColorCalibrator(string file_path, string calibration_method)
        {
            // isProcessRunning both decides the branch and fills processes, which the else branch
            // uses.
            if (!isProcessRunning(file_path))
            {
                // The new process is started and waited for on a thread-pool task, so the method
                // returns true at once, before the calibrator has finished or even started.
                Task.Run(() =>
                {
                    // The calibrator receives "calibration_page" followed by the method name, e.g.
                    // "calibration_page standard", and is given a hidden window style.
                    Process process = new Process() { StartInfo = { FileName = file_path, Arguments = "calibration_page " + calibration_method, WindowStyle = ProcessWindowStyle.Hidden } };
                    process.Start();
                    process.WaitForExit();
                    process.Close();
                });
                return true;
            }
            else
            {               
                // When the calibrator is already running, no second copy starts; the first
                // matching process's main window is brought to the foreground and false is
                // returned.
                SetForegroundWindow(processes.FirstOrDefault().MainWindowHandle);
                return false;               
            }
        }  
        #endregion

        #region Color Calibrator Buttons     
        private void RadioBtn_MouseMove(object sender, MouseEventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                // The popup is looked up by name inside the button's own template, so each radio
                // button positions its own popup instance.
                Popup popup = (Popup)btn.Template.FindName("Popup", btn);
                if (popup != null)
                {
                    if (popup.IsOpen == false)
                    {
                        popup.IsOpen = true;
                    }
                    Point p = e.GetPosition(btn);
                    int offset = 5;
                    // For the standard button the popup sits 5 pixels right of and above the
                    // pointer; the advanced button adds its own width plus 12 to the horizontal
                    // offset; any other button opens the popup without moving it.
                    if (btn.Name == "StandardMode_RadioBtn")
                    {                      
                        popup.HorizontalOffset = p.X + offset;
                        popup.VerticalOffset = p.Y - popup.Height - offset;
                    }
                    else if (btn.Name == "AdvancedMode_RadioBtn")
                    {
                        popup.HorizontalOffset = p.X + btn.ActualWidth + 12 + offset;
                        popup.VerticalOffset = p.Y - popup.Height - offset;
                    }
                }
            }                  
        }
        private void StandardMode_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            // Both mode buttons cancel the background query before launching; the launch result is
            // not used, so a click while the calibrator runs only brings it forward.
            AutoUpgradeLib.AutoUpdater.Cancel_QueryServer_backgroundwoker();
            Launch_ColorCalibrator(Dir_ColorCalibration, "standard");
        }
        private void AdvancedMode_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            AutoUpgradeLib.AutoUpdater.Cancel_QueryServer_backgroundwoker();
            Launch_ColorCalibrator(Dir_ColorCalibration, "advanced");
        }
        #endregion

        #region ScreenSplit_Function
        private void Get_Cur_Monitor_Partition_setting_from_Registry()
        {
            // The split type is looked up by Curr_Model and Curr_DriverID, so it follows whichever
            // monitor those two fields currently name.
            SplitScreen_idx = Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_SplitType_from_Registry(Curr_Model, Curr_DriverID);
        }
        public bool Detect_CurrentOS()
        {
            // Get the operating system information  
            var osInfo = Environment.OSVersion;

            // Check if the major version is 10 

            if (osInfo.Version.Major == 10)
            {
                // Only major version 10 returns true; version 6 and every other version return
                // false.
                return true;
            }
            else if (osInfo.Version.Major == 6)
            {
                return false;
            }
            else
            {
                return false;
            }
        }
        private void Detect_OS_version()
        {
            // The OS check result is passed straight to the split-screen library.
            Alririo_Class.Alririo_ScreenSplit.alririo_detect_if_Win10(Detect_CurrentOS());
        }
        private void ScreenSplit_detect_if_Monitor_Exist()
        {
            string DeviceName = null;
            // The loop count comes from the model-name list while each device name comes from the
            // device-name list at the same index, so the two lists are read in step.
            int edid_cnt = Alririo_Class.Alririo_ReadEDID.Get_Monitor_ModelName_List().Count;
            for (int i = 0; i < edid_cnt; i++)
            {
                DeviceName = Alririo_Class.Alririo_ReadEDID.Get_Monitor_DeviceName_List()[i];

               // MCCS_status is overwritten on each pass, so after the loop it holds the result
               // for the last monitor; with no monitors it keeps its previous value.
               MCCS_status = Alririo_Class.Alririo_ScreenSplit.init_ScreenSplit(i, DeviceName);
            }
        }
        private void Customize_Setting_for_CloneMonitor(int MNT_index,int shift_value_index)
        {
            // A result of -1 means the monitor has no clone, and nothing is copied.
            int CloneMonitorIndex = Alririo_Class.Alririo_ScreenSplit.alririo_ScreenSplit_detect_if_clone_mode(MNT_index);
            // Any exception inside the block, e.g. an out-of-range index, is swallowed, so
            // assignments made before it remain.
            try
            {
                if (CloneMonitorIndex != -1)
                {
                    String DeviceID_for_clone_mnt = Alririo_Class.Alririo_ReadEDID.Get_Monitor_ModelName_List()[CloneMonitorIndex];
                    String DriverID_for_clone_mnt = Alririo_Class.Alririo_ReadEDID.Get_Monitor_DriverID_List()[CloneMonitorIndex];
                    // Both monitors are marked as using a custom template, and both shift values
                    // are copied to the clone before either is sent to the library.
                    Is_Customize_Template[MNT_index] = true; Is_Customize_Template[CloneMonitorIndex] = true;
                    Customize_shift_value_1[CloneMonitorIndex] = Customize_shift_value_1[MNT_index];
                    Customize_shift_value_2[CloneMonitorIndex] = Customize_shift_value_2[MNT_index];
                    // shift_value_index picks which shift is sent to the library for the clone,
                    // after which the reference template index is copied and applied; any other
                    // value copies the arrays but sends nothing.
                    if (shift_value_index == 1)
                    {
                        Alririo_Class.Alririo_ScreenSplit.alririo_set_Customize_shift_1(CloneMonitorIndex, Customize_select_template, Customize_shift_value_1[MNT_index]);
                        Customize_Ref_template_index[CloneMonitorIndex] = Customize_Ref_template_index[MNT_index];
                        Alririo_Class.Alririo_ScreenSplit.alririo_set_screensplit_forCustomize(CloneMonitorIndex, Convert.ToUInt32(Customize_Ref_template_index[CloneMonitorIndex]));
                    }
                    else if (shift_value_index == 2)
                    {
                        Alririo_Class.Alririo_ScreenSplit.alririo_set_Customize_shift_2(CloneMonitorIndex, Customize_select_template, Customize_shift_value_2[MNT_index]);
                        Customize_Ref_template_index[CloneMonitorIndex] = Customize_Ref_template_index[MNT_index];
                        Alririo_Class.Alririo_ScreenSplit.alririo_set_screensplit_forCustomize(CloneMonitorIndex, Convert.ToUInt32(Customize_Ref_template_index[CloneMonitorIndex]));
                    }
                }
            }
            catch 
            {
            }
        }
        #endregion  
    }
}
