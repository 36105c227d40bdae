/*
 * Manages the screen-split layout of the monitor at MNT_index. It applies a chosen template to
 * that monitor, and also to its clone monitor whenever alririo_ScreenSplit_detect_if_clone_mode
 * returns an index other than -1. Template 14 is the customized layout: it is drawn from a
 * reference template (Customize_Ref_template_index) and up to two shift offsets, which are kept in
 * per-monitor arrays and in the registry under Curr_Model and Curr_DriverID. After a template is
 * applied, the monitor's working-area rectangle is cached in the Screen_* arrays. The rest builds
 * a semi-transparent preview overlay of numbered labels, one per region, and turns a dragged
 * border back into a stored shift on mouse-up. ShowPreview_Text_Font_setting must run before
 * ShowPreview_Text_display_setting, because it creates the labels that the layout code positions.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Reflection;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Windows.Input;
using Microsoft.Win32;
using System.Globalization;

namespace CreatorHub_2024
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Reads the customized reference template for the current model and driver ID. A value of
        /// 0 means no customized layout is stored, and nothing is changed. Otherwise both shift
        /// values are loaded into the per-monitor arrays, the reference template is recorded, and
        /// the monitor is flagged as customized.
        /// </summary>
        private void reload_customize_shift_value()
        {
            int customized_template = Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_SplitType_from_Registry_Customized(Curr_Model, Curr_DriverID);
            if (customized_template != 0)
            {
                // Both shifts are stored in the arrays even when they are zero, but only nonzero
                // shifts are forwarded to ScreenSplit below.
                Customize_shift_value_1[MNT_index] = Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_CustomizeValue1_from_Registry(Curr_Model, Curr_DriverID);
                Customize_shift_value_2[MNT_index] = Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_CustomizeValue2_from_Registry(Curr_Model, Curr_DriverID);
                Customize_Ref_template_index[MNT_index] = customized_template;
                if (Customize_shift_value_1[MNT_index] != 0)
                {
                    Alririo_Class.Alririo_ScreenSplit.alririo_set_Customize_shift_1(MNT_index, customized_template, Customize_shift_value_1[MNT_index]);
                }
                if (Customize_shift_value_2[MNT_index] != 0)
                {
                    Alririo_Class.Alririo_ScreenSplit.alririo_set_Customize_shift_2(MNT_index, customized_template, Customize_shift_value_2[MNT_index]);
                }
                Is_Customize_Template[MNT_index] = true;
            }
        }

        /// <summary>
        /// Applies template_index to the current monitor and, when a clone exists, to the clone
        /// with the same index. Index 14 takes the customized path. Any other index clears the
        /// customize flag for both monitors, but resets pre_ref_template only for the current one.
        /// </summary>
        private void Default_Template_setting(int template_index)
        {
            // -1 means no clone monitor; every clone branch in this document tests for that value.
            int Clone_monitor_idx = Alririo_Class.Alririo_ScreenSplit.alririo_ScreenSplit_detect_if_clone_mode(MNT_index);
            if (template_index != 14)
            {
                Is_Customize_Template[MNT_index] = false;
                pre_ref_template[MNT_index] = 0;
                if (Clone_monitor_idx != -1)
                {
                    Is_Customize_Template[Clone_monitor_idx] = false;
                }
            }
            else
            {
                // The reload sets the flag only when the registry holds a nonzero reference
                // template, so the next line makes the current monitor customized in every case.
                reload_customize_shift_value();//Customize
                Is_Customize_Template[MNT_index] = true;
                if (Clone_monitor_idx != -1)
                {
                    Is_Customize_Template[Clone_monitor_idx] = true;
                    // The registry is read again here instead of the arrays. Each nonzero stored
                    // shift sends its number, 1 or 2, to Customize_Setting_for_CloneMonitor for
                    // the current monitor.
                    if (Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_CustomizeValue1_from_Registry(Curr_Model, Curr_DriverID) != 0)
                    {
                        Customize_Setting_for_CloneMonitor(MNT_index, 1);
                    }
                    if (Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_CustomizeValue2_from_Registry(Curr_Model, Curr_DriverID) != 0)
                    {
                        Customize_Setting_for_CloneMonitor(MNT_index, 2);
                    }
                }
            }
            // Convert.ToUInt32 throws OverflowException for a negative index, so the template is
            // never applied in that case.
            Alririo_Class.Alririo_ScreenSplit.alririo_set_screensplit(MNT_index, Convert.ToUInt32(template_index));
            if (Clone_monitor_idx != -1)
            {
                Alririo_Class.Alririo_ScreenSplit.alririo_set_screensplit(Clone_monitor_idx, Convert.ToUInt32(template_index));
            }
        }

        /// <summary>
        /// Applies current_select_PartitionType and then caches the working area as an origin plus
        /// a size. Example: left 0, top 0, right 1920, bottom 1040 gives Screen_X 0, Screen_Y 0,
        /// Screen_Width 1920 and Screen_Height 1040.
        /// </summary>
        private void SplitScreen_partition_changed()
        {
            int idx = MNT_index;

            // Default_Template_setting already calls alririo_set_screensplit with this index. The
            // call is repeated after ScreenSplit_detect_if_Monitor_Exist, right before the
            // working-area reads.
            Default_Template_setting(Convert.ToInt32(current_select_PartitionType));

            ScreenSplit_detect_if_Monitor_Exist();

            ScreenSplit_Partition[idx] = current_select_PartitionType;
            Alririo_Class.Alririo_ScreenSplit.alririo_set_screensplit(idx, current_select_PartitionType);
            Screen_X[idx] = Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Left(idx);
            Screen_Y[idx] = Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Top(idx);
            Screen_Width[idx] = Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Right(idx) - Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Left(idx);
            Screen_Height[idx] = Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Bottom(idx) - Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Top(idx);

            // The clone is looked up again after the template has been applied. If one exists, it
            // gets the same geometry refresh and stores the same partition type.
            int Clone_monitor_idx = Alririo_Class.Alririo_ScreenSplit.alririo_ScreenSplit_detect_if_clone_mode(idx);
            if (Clone_monitor_idx != -1)
            {
                Screen_X[Clone_monitor_idx] = Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Left(Clone_monitor_idx);
                Screen_Y[Clone_monitor_idx] = Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Top(Clone_monitor_idx);
                Screen_Width[Clone_monitor_idx] = Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Right(Clone_monitor_idx) - Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Left(Clone_monitor_idx);
                Screen_Height[Clone_monitor_idx] = Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Bottom(Clone_monitor_idx) - Alririo_Class.Alririo_ScreenSplit.alririo_get_WorkingArea_Top(Clone_monitor_idx);
                ScreenSplit_Partition[Clone_monitor_idx] = current_select_PartitionType;
                Alririo_Class.Alririo_ScreenSplit.alririo_set_screensplit(Clone_monitor_idx, current_select_PartitionType);
            }
        }


        /// <summary>
        /// Parses "RRGGBB" or "AARRGGBB", with every '#' removed first. Example: "#000000" becomes
        /// 6 digits with start 0, giving opaque black (alpha 255). "80FF0000" has 8 digits, so
        /// alpha is 128 and red is 255. Any length other than 8 reads the first six digits as RGB
        /// and ignores the rest. Fewer than six digits makes Substring throw, and non-hex
        /// characters make byte.Parse throw FormatException.
        /// </summary>
        public System.Drawing.Color HexColor(String hex)
        {
            hex = hex.Replace("#", "");

            // Red, green and blue are always overwritten below; only alpha keeps this default,
            // unless the string has 8 digits.
            byte a = 255;
            byte r = 255;
            byte g = 255;
            byte b = 255;
            int start = 0;


            if (hex.Length == 8)
            {
                a = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                start = 2;
            }

            r = byte.Parse(hex.Substring(start, 2), System.Globalization.NumberStyles.HexNumber);
            g = byte.Parse(hex.Substring(start + 2, 2), System.Globalization.NumberStyles.HexNumber);
            b = byte.Parse(hex.Substring(start + 4, 2), System.Globalization.NumberStyles.HexNumber);
            return System.Drawing.Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Sets up the two WinForms overlay windows. Reading Handle creates the remind form's
        /// window handle if it does not exist yet. The remind region becomes a 40%-opaque black
        /// layer that is borderless, topmost and hidden from the taskbar.
        /// </summary>
        private void ScreenSplit_Remind_Form_initial()
        {
            handle = form1_RemindRegion.Handle;
            form1_RemindRegion.Opacity = 0.4;
            form1_RemindRegion.BackColor = HexColor("#000000");
            form1_RemindRegion.TopMost = true;
            form1_RemindRegion.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            form1_RemindRegion.ShowInTaskbar = false;

            form_ShowPreview.Opacity = 0.4;
            form_ShowPreview.BackColor = System.Drawing.Color.Black;
            // Black is both the back colour and the transparency key, so the preview's background
            // pixels are fully see-through. Only non-black content, such as the white number
            // labels, shows at 40% opacity.
            form_ShowPreview.TransparencyKey = System.Drawing.Color.Black;
            form_ShowPreview.TopMost = true;
            form_ShowPreview.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            form_ShowPreview.ShowInTaskbar = false;
        }

        /// <summary>
        /// WinForms mouse-up handler for the preview; all of its work is done by
        /// SetFormPreviewToSecondLayer.
        /// </summary>
        private void Pre_view_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            SetFormPreviewToSecondLayer();
        }

        /// <summary>
        /// Steps run in this order: ScreenSplit init for this monitor and the selected partition,
        /// overlay form setup, applying the partition and refreshing the geometry, OS detection,
        /// and finally reading this monitor's partition setting from the registry. Values loaded by
        /// that last step do not feed into the apply done earlier in this same call.
        /// </summary>
        private void Enable_ScreenSplit()
        {
            Alririo_Class.Alririo_ScreenSplit.alririo_init_screensplit_setting(MNT_index, current_select_PartitionType);
            ScreenSplit_Remind_Form_initial();
            SplitScreen_partition_changed();

            Detect_OS_version();

            Get_Cur_Monitor_Partition_setting_from_Registry();
        }

        /// <summary>
        /// Only the screen-split and mouse hooks are released here; the overlay forms and
        /// per-monitor arrays are left as they are.
        /// </summary>
        private void Disable_ScreenSplit()
        {
            Alririo_Class.Alririo_ScreenSplit.alririo_unhook_ScreenSplit_event();
            Alririo_Class.Alririo_ScreenSplit.alririo_unhook_Mouse_event();
        }

        // The labels of the open preview draw with this collection's font, so it and its memory
        // are kept until the next preview's setup releases them.
        private PrivateFontCollection fount_customize;
        /// <summary>
        /// Unmanaged block holding the font file bytes that are registered with fount_customize. It
        /// is freed at the start of the next setup. Before the first setup it is IntPtr.Zero, and
        /// FreeCoTaskMem ignores a zero pointer.
        /// </summary>
        private IntPtr pointerFont;

        /// <summary>
        /// Rebuilds the private font and the number labels. It releases the previous collection and
        /// its memory, copies the embedded font resource into new unmanaged memory, registers it,
        /// and then replaces every hint_text slot with a new label that uses that font. The old
        /// label objects are not disposed here.
        /// </summary>
        private void ShowPreview_Text_Font_setting()
        {
            //ShowPreview_Text_Font_setting -s
            int font_ind = 0;
            // The collection is disposed before the memory it points into is freed.
            fount_customize?.Dispose();
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pointerFont);
            fount_customize = new PrivateFontCollection();
            Assembly a = Assembly.GetExecutingAssembly();
            String[] _names = a.GetManifestResourceNames();
            // The last resource whose name contains the font file name wins. If none match,
            // font_ind stays 0 and the first resource is used; if the assembly has no resources at
            // all, _names[0] throws.
            for (int i = 0; i < _names.Length; i++)
            {
                if (_names[i].Contains("Predator-Regular.ttf"))
                {
                    font_ind = i;
                }
            }
            Stream fontStream = a.GetManifestResourceStream(_names[font_ind]);
            byte[] fontdata = new byte[fontStream.Length];
            fontStream.Read(fontdata, 0, (int)fontStream.Length);
            fontStream.Close();
            // AddMemoryFont takes a pointer and a length, so the bytes are copied into CoTaskMem
            // memory that outlives this method.
            pointerFont = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(fontdata.Length);
            System.Runtime.InteropServices.Marshal.Copy(fontdata, 0, pointerFont, fontdata.Length);
            fount_customize.AddMemoryFont(pointerFont, fontdata.Length);

            // Each label gets a 120-point font and centred white text. AutoSize is off so the
            // Width and Height set later decide its size, and Dock is None so its Location is
            // honoured.
            for (int i = 0; i < hint_text.Length; i++)
            {
                hint_text[i] = new System.Windows.Forms.Label();
                // GDI+ draws the label, as GDI does not see a font added from memory.
                hint_text[i].UseCompatibleTextRendering = true;
                hint_text[i].Font = new System.Drawing.Font(fount_customize.Families[0], 120);
                hint_text[i].ForeColor = System.Drawing.Color.White;
                hint_text[i].AutoSize = false;
                hint_text[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                hint_text[i].Dock = System.Windows.Forms.DockStyle.None;
            }
            //ShowPreview_Text_Font_setting -e
        }

        /// <summary>
        /// Sizes and places the numbered labels on form_ShowPreview for one template, from the
        /// preview's size and the two shift offsets. Labels are only added and flagged in
        /// bool_hint_text, never removed, and an index above 13 adds none. Integer division happens
        /// before each shift is added, so a preview width of 1920 divided by 3 gives 640.
        /// </summary>
        private void ShowPreview_Text_display_setting(UInt32 Template_index)
        {
            // The texts of slots 0 to 3 are set for every template, so hint_text needs at least
            // four labels.
            hint_text[0].Text = "1";
            hint_text[1].Text = "2";
            hint_text[2].Text = "3";
            hint_text[3].Text = "4";
            // Template 0 is one region covering the whole preview.
            if (Template_index == 0)
            {
                hint_text[0].Height = ShowPreview_Position_Height;
                hint_text[0].Width = ShowPreview_Position_Width;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                form_ShowPreview.Controls.Add(hint_text[0]);

                bool_hint_text[0] = true;
            }
            else if (Template_index == 1)
            {
                // Two columns split by one vertical boundary that moves right by shift 1. Example:
                // width 1920 and shift 100 give label 0 a width of 1060 at x 0, and label 1 a
                // width of 860 at x 1060, together 1920.
                hint_text[0].Height = ShowPreview_Position_Height;
                hint_text[0].Width = ShowPreview_Position_Width / 2 + Preview_shift_value_1;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height;
                hint_text[1].Width = ShowPreview_Position_Width / 2 - Preview_shift_value_1;
                hint_text[1].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, 0);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);

                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
            }
            else if (Template_index == 2)
            {
                // Two rows split by one horizontal boundary that moves down by shift 1.
                hint_text[0].Height = ShowPreview_Position_Height / 2 + Preview_shift_value_1;
                hint_text[0].Width = ShowPreview_Position_Width;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height / 2 - Preview_shift_value_1;
                hint_text[1].Width = ShowPreview_Position_Width;
                hint_text[1].Location = new System.Drawing.Point(0, ShowPreview_Position_Height / 2 + Preview_shift_value_1);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);

                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
            }
            else if (Template_index == 3)
            {
                // Three columns: shift 1 moves the first boundary and shift 2 the second. Example:
                // width 1920, shift 1 = 50 and shift 2 = -40 give widths 690, 550 and 680 at x 0,
                // 690 and 1240, which together fill 1920.
                hint_text[0].Height = ShowPreview_Position_Height;
                hint_text[0].Width = ShowPreview_Position_Width / 3 + Preview_shift_value_1;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height;
                hint_text[1].Width = ShowPreview_Position_Width / 3 - Preview_shift_value_1 + Preview_shift_value_2;
                hint_text[1].Location = new System.Drawing.Point(ShowPreview_Position_Width / 3 + Preview_shift_value_1, 0);
                hint_text[2].Height = ShowPreview_Position_Height;
                hint_text[2].Width = ShowPreview_Position_Width / 3 - Preview_shift_value_2;
                hint_text[2].Location = new System.Drawing.Point(ShowPreview_Position_Width / 3 * 2 + Preview_shift_value_2, 0);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                form_ShowPreview.Controls.Add(hint_text[2]);

                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
                bool_hint_text[2] = true;
            }
            else if (Template_index == 4)
            {
                // A full-width top row above a bottom row split in two. Shift 1 moves the
                // horizontal boundary, and shift 2 moves the vertical boundary of the bottom row.
                hint_text[0].Height = ShowPreview_Position_Height / 2 + Preview_shift_value_1;
                hint_text[0].Width = ShowPreview_Position_Width;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height / 2 - Preview_shift_value_1;
                hint_text[1].Width = ShowPreview_Position_Width / 2 + Preview_shift_value_2;
                hint_text[1].Location = new System.Drawing.Point(0, ShowPreview_Position_Height / 2 + Preview_shift_value_1);
                hint_text[2].Height = ShowPreview_Position_Height / 2 - Preview_shift_value_1;
                hint_text[2].Width = ShowPreview_Position_Width / 2 - Preview_shift_value_2;
                hint_text[2].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_2, ShowPreview_Position_Height / 2 + Preview_shift_value_1);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                form_ShowPreview.Controls.Add(hint_text[2]);

                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
                bool_hint_text[2] = true;
            }
            else if (Template_index == 5)
            {
                // A top row split in two above a full-width bottom row. Shift 1 moves the
                // horizontal boundary, and shift 2 moves the top row's vertical boundary.
                hint_text[0].Height = ShowPreview_Position_Height / 2 + Preview_shift_value_1;
                hint_text[0].Width = ShowPreview_Position_Width / 2 + Preview_shift_value_2;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height / 2 + Preview_shift_value_1;
                hint_text[1].Width = ShowPreview_Position_Width / 2 - Preview_shift_value_2;
                hint_text[1].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_2, 0);
                hint_text[2].Height = ShowPreview_Position_Height / 2 - Preview_shift_value_1;
                hint_text[2].Width = ShowPreview_Position_Width;
                hint_text[2].Location = new System.Drawing.Point(0, ShowPreview_Position_Height / 2 + Preview_shift_value_1);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                form_ShowPreview.Controls.Add(hint_text[2]);

                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
                bool_hint_text[2] = true;
            }
            else if (Template_index == 6)
            {
                // A full-height left column beside a right column split in two. Shift 1 moves the
                // vertical boundary, and shift 2 moves the right column's horizontal boundary.
                hint_text[0].Height = ShowPreview_Position_Height;
                hint_text[0].Width = ShowPreview_Position_Width / 2 + Preview_shift_value_1;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height / 2 + Preview_shift_value_2;
                hint_text[1].Width = ShowPreview_Position_Width / 2 - Preview_shift_value_1;
                hint_text[1].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, 0);
                hint_text[2].Height = ShowPreview_Position_Height / 2 - Preview_shift_value_2;
                hint_text[2].Width = ShowPreview_Position_Width / 2 - Preview_shift_value_1;
                hint_text[2].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, ShowPreview_Position_Height / 2 + Preview_shift_value_2);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                form_ShowPreview.Controls.Add(hint_text[2]);

                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
                bool_hint_text[2] = true;
            }
            else if (Template_index == 7)
            {
                // A left column split in two beside a full-height right column. Shift 1 moves the
                // vertical boundary, and shift 2 moves the left column's horizontal boundary.
                hint_text[0].Height = ShowPreview_Position_Height / 2 + Preview_shift_value_2;
                hint_text[0].Width = ShowPreview_Position_Width / 2 + Preview_shift_value_1;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height / 2 - Preview_shift_value_2;
                hint_text[1].Width = ShowPreview_Position_Width / 2 + Preview_shift_value_1;
                hint_text[1].Location = new System.Drawing.Point(0, ShowPreview_Position_Height / 2 + Preview_shift_value_2);
                hint_text[2].Height = ShowPreview_Position_Height;
                hint_text[2].Width = ShowPreview_Position_Width / 2 - Preview_shift_value_1;
                hint_text[2].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, 0);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                form_ShowPreview.Controls.Add(hint_text[2]);

                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
                bool_hint_text[2] = true;
            }
            else if (Template_index == 8)
            {
                // A 2x2 grid whose shared corner moves by shift 1 on x and by shift 2 on y, so all
                // four labels meet at one point.
                hint_text[0].Height = ShowPreview_Position_Height / 2 + Preview_shift_value_2;
                hint_text[0].Width = ShowPreview_Position_Width / 2 + Preview_shift_value_1;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height / 2 + Preview_shift_value_2;
                hint_text[1].Width = ShowPreview_Position_Width / 2 - Preview_shift_value_1;
                hint_text[1].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, 0);
                hint_text[2].Height = ShowPreview_Position_Height / 2 - Preview_shift_value_2;
                hint_text[2].Width = ShowPreview_Position_Width / 2 + Preview_shift_value_1;
                hint_text[2].Location = new System.Drawing.Point(0, ShowPreview_Position_Height / 2 + Preview_shift_value_2);
                hint_text[3].Height = ShowPreview_Position_Height / 2 - Preview_shift_value_2;
                hint_text[3].Width = ShowPreview_Position_Width / 2 - Preview_shift_value_1;
                hint_text[3].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, ShowPreview_Position_Height / 2 + Preview_shift_value_2);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                form_ShowPreview.Controls.Add(hint_text[2]);
                form_ShowPreview.Controls.Add(hint_text[3]);

                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
                bool_hint_text[2] = true;
                bool_hint_text[3] = true;
            }
            else if (Template_index == 9)
            {
                // Two columns at two thirds and one third, with the boundary moved by shift 1.
                // Example: width 1920 puts the boundary at 1280 plus the shift.
                hint_text[0].Height = ShowPreview_Position_Height;
                hint_text[0].Width = ShowPreview_Position_Width / 3 * 2 + Preview_shift_value_1;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height;
                hint_text[1].Width = ShowPreview_Position_Width / 3 - Preview_shift_value_1;
                hint_text[1].Location = new System.Drawing.Point(ShowPreview_Position_Width / 3 * 2 + Preview_shift_value_1, 0);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                
                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
            }
            else if (Template_index == 10)
            {
                // Two columns at one third and two thirds, with the boundary moved by shift 1.
                hint_text[0].Height = ShowPreview_Position_Height;
                hint_text[0].Width = ShowPreview_Position_Width / 3 + Preview_shift_value_1;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height;
                hint_text[1].Width = ShowPreview_Position_Width / 3 * 2 - Preview_shift_value_1;
                hint_text[1].Location = new System.Drawing.Point(ShowPreview_Position_Width / 3 + Preview_shift_value_1, 0);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                
                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
            }
            else if (Template_index == 11)
            {
                // Fixed 16/21 and 5/21 columns with no shifts. Example: width 1920 gives 1462 and
                // 457 after integer division, which together make 1919.
                hint_text[0].Height = ShowPreview_Position_Height;
                hint_text[0].Width = ShowPreview_Position_Width * 16 / 21;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height;
                hint_text[1].Width = ShowPreview_Position_Width * 5 / 21;
                hint_text[1].Location = new System.Drawing.Point(ShowPreview_Position_Width * 16 / 21, 0);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                
                bool_hint_text[0] = true;
                bool_hint_text[1] = true;

            }
            else if (Template_index == 12)
            {
                // The same 16/21 left column, with the right column halved into two rows; this
                // template takes no shifts.
                hint_text[0].Height = ShowPreview_Position_Height;
                hint_text[0].Width = ShowPreview_Position_Width * 16 / 21;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height / 2;
                hint_text[1].Width = ShowPreview_Position_Width * 5 / 21;
                hint_text[1].Location = new System.Drawing.Point(ShowPreview_Position_Width * 16 / 21, 0);
                hint_text[2].Height = ShowPreview_Position_Height / 2;
                hint_text[2].Width = ShowPreview_Position_Width * 5 / 21;
                hint_text[2].Location = new System.Drawing.Point(ShowPreview_Position_Width * 16 / 21, ShowPreview_Position_Height / 2);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                form_ShowPreview.Controls.Add(hint_text[2]);
                
                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
                bool_hint_text[2] = true;

            }
            else if (Template_index == 13)
            {
                // A 16/21 left column and a right column split 5/16 over 11/16. Shift 1 moves the
                // vertical boundary and shift 2 the horizontal one. Example: height 1080 with no
                // shift gives rows of 337 and 742 after integer division.
                hint_text[0].Height = ShowPreview_Position_Height;
                hint_text[0].Width = ShowPreview_Position_Width * 16 / 21 + Preview_shift_value_1;
                hint_text[0].Location = new System.Drawing.Point(0, 0);
                hint_text[1].Height = ShowPreview_Position_Height * 5 / 16 + Preview_shift_value_2;
                hint_text[1].Width = ShowPreview_Position_Width * 5 / 21 - Preview_shift_value_1;
                hint_text[1].Location = new System.Drawing.Point(ShowPreview_Position_Width * 16 / 21 + Preview_shift_value_1, 0);
                hint_text[2].Height = ShowPreview_Position_Height * 11 / 16 - Preview_shift_value_2;
                hint_text[2].Width = ShowPreview_Position_Width * 5 / 21 - Preview_shift_value_1;
                hint_text[2].Location = new System.Drawing.Point(ShowPreview_Position_Width * 16 / 21 + Preview_shift_value_1, ShowPreview_Position_Height * 5 / 16 + Preview_shift_value_2);
                form_ShowPreview.Controls.Add(hint_text[0]);
                form_ShowPreview.Controls.Add(hint_text[1]);
                form_ShowPreview.Controls.Add(hint_text[2]);

                bool_hint_text[0] = true;
                bool_hint_text[1] = true;
                bool_hint_text[2] = true;

            }
        }

        /// <summary>
        /// The MNT_index parameter hides the field of the same name. A stored partition of 14 makes
        /// the preview draw the customized monitor's reference template, with its shifts applied.
        /// The font setup runs first because it creates the labels that are laid out here.
        /// </summary>
        private void ShowPreview_Text_setting(int MNT_index)
        {
            uint ScreenSplit_partition = ScreenSplit_Partition[MNT_index];

            ShowPreview_Text_Font_setting();
            if (ScreenSplit_partition == 14)
            {
                ShowPreview_Text_display_setting(Convert.ToUInt32(Customize_Ref_template_index[MNT_index]));
            }
            else
            {
                ShowPreview_Text_display_setting(ScreenSplit_partition);
            }
        }

        /// <summary>
        /// Runs its body only once per drag: has_been_moved blocks repeat calls until Custom_up
        /// clears it. The currently selected template becomes the reference, and the selection then
        /// switches to the customized template 14. Any exception is caught and dropped, so the
        /// steps after the failing one are skipped without notice.
        /// </summary>
        private void Customize_template_setting()
        {
            try{
            border_is_moving = true;
            int pre_ref = SplitScreen_idx;
            if (has_been_moved == false)
            {
                has_been_moved = true;

                Is_Customize_Template[MNT_index] = true;
                // When the selection is already 14, the stored reference template is kept and not
                // overwritten.
                if (pre_ref != 14)
                {
                    Customize_Ref_template_index[MNT_index] = pre_ref;
                    Alririo_Class.Alririo_ScreenSplit.alririo_set_screensplit_forCustomize(MNT_index, Convert.ToUInt32(Customize_Ref_template_index[MNT_index]));
                    Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry_Customized(Curr_Model, Curr_DriverID, pre_ref);
                }
                // Shifts are reset only when the reference changes and neither value is 14.
                // Example: pre_ref_template 1 and selection 3 reset them, while a selection of 14
                // keeps them.
                if (pre_ref_template[MNT_index] != Customize_Ref_template_index[MNT_index] && Customize_Ref_template_index[MNT_index] != 14 && pre_ref != 14)
                {
                    Customize_shift_value_1[MNT_index] = 0;
                    Customize_shift_value_2[MNT_index] = 0;
                    // The reset passes Customize_select_template, not the new reference template,
                    // as the template argument.
                    Alririo_Class.Alririo_ScreenSplit.alririo_set_Customize_shift_1(MNT_index, Customize_select_template, Customize_shift_value_1[MNT_index]);
                    Alririo_Class.Alririo_ScreenSplit.alririo_set_Customize_shift_2(MNT_index, Customize_select_template, Customize_shift_value_2[MNT_index]);
                    Alririo_Class.AlririoReadWriteRegistry.Alririo_Reset_CustomizeValue1_from_Registry(Curr_Model, Curr_DriverID);
                    Alririo_Class.AlririoReadWriteRegistry.Alririo_Reset_CustomizeValue2_from_Registry(Curr_Model, Curr_DriverID);

                    int Clone_monitor_idx = Alririo_Class.Alririo_ScreenSplit.alririo_ScreenSplit_detect_if_clone_mode(MNT_index);
                    if (Clone_monitor_idx != -1)
                    {
                        Customize_shift_value_1[Clone_monitor_idx] = 0;
                        Customize_shift_value_2[Clone_monitor_idx] = 0;
                        Alririo_Class.Alririo_ScreenSplit.alririo_set_Customize_shift_1(Clone_monitor_idx, Customize_select_template, Customize_shift_value_1[Clone_monitor_idx]);
                        Alririo_Class.Alririo_ScreenSplit.alririo_set_Customize_shift_2(Clone_monitor_idx, Customize_select_template, Customize_shift_value_2[Clone_monitor_idx]);
                        // The clone's registry entries are keyed by its own EDID model name and
                        // driver ID, looked up by the clone index.
                        Alririo_Class.AlririoReadWriteRegistry.Alririo_Reset_CustomizeValue1_from_Registry(Alririo_Class.Alririo_ReadEDID.Get_Monitor_ModelName_List()[Clone_monitor_idx], Alririo_Class.Alririo_ReadEDID.Get_Monitor_DriverID_List()[Clone_monitor_idx]);
                        Alririo_Class.AlririoReadWriteRegistry.Alririo_Reset_CustomizeValue2_from_Registry(Alririo_Class.Alririo_ReadEDID.Get_Monitor_ModelName_List()[Clone_monitor_idx], Alririo_Class.Alririo_ReadEDID.Get_Monitor_DriverID_List()[Clone_monitor_idx]);
                    }
                }
                // From here on, SplitScreen_idx reads 14, so later drags in the customized state
                // take the branch that keeps the shifts.
                SplitScreen_idx = 14;
                current_select_PartitionType = (uint)SplitScreen_idx;

                SplitScreen_13_RadioBtn.IsEnabled = true;
                SplitScreen_13_RadioBtn.IsChecked = true;
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, 14);
                // Records the reference, which may itself be 14, that the next call compares
                // against.
                pre_ref_template[MNT_index] = pre_ref;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// On mouse-up after a drag, turns the dragged control's position into shift 1, measured
        /// from the template's default boundary. Example: template 1 with width 1920 and the
        /// control at x 1010 gives 1010 - 960 = 50. act_control is dereferenced, so it must be set
        /// whenever has_been_moved is true.
        /// </summary>
        private void Custom_up(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (has_been_moved == true)
            {
                form_ShowPreview.Refresh();
                // Templates 1, 6, 7 and 8 measure x against half the width; 2, 4 and 5 measure y
                // against half the height.
                if (Customize_select_template == 1)
                {
                    curr_location_1.X = act_control.Location.X;
                    Customize_shift_value_1[MNT_index] = curr_location_1.X - ShowPreview_Position_Width / 2;
                }
                else if (Customize_select_template == 2)
                {
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.Y - ShowPreview_Position_Height / 2;
                }
                else if (Customize_select_template == 3)
                {
                    curr_location_1.X = act_control.Location.X;
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.X - ShowPreview_Position_Width / 3;
                    // Templates 3 to 7 and 13 also clear act_control_2; templates 1, 2 and 8 to 10
                    // leave it set.
                    act_control_2 = null;
                }
                else if (Customize_select_template == 4)
                {
                    curr_location_1.X = act_control.Location.X;
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.Y - ShowPreview_Position_Height / 2;
                    act_control_2 = null;
                }
                else if (Customize_select_template == 5)
                {
                    curr_location_1.X = act_control.Location.X;
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.Y - ShowPreview_Position_Height / 2;
                    act_control_2 = null;
                }
                else if (Customize_select_template == 6)
                {
                    curr_location_1.X = act_control.Location.X;
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.X - ShowPreview_Position_Width / 2;
                    act_control_2 = null;
                }
                else if (Customize_select_template == 7)
                {
                    curr_location_1.X = act_control.Location.X;
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.X - ShowPreview_Position_Width / 2;
                    act_control_2 = null;

                }
                else if (Customize_select_template == 8)
                {
                    curr_location_1.X = act_control.Location.X;
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.X - ShowPreview_Position_Width / 2;
                }
                else if (Customize_select_template == 9)
                {
                    curr_location_1.X = act_control.Location.X;
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.X - ShowPreview_Position_Width * 2 / 3;
                }
                else if (Customize_select_template == 10)
                {
                    curr_location_1.X = act_control.Location.X;
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.X - ShowPreview_Position_Width / 3;
                }
                else if (Customize_select_template == 13)
                {
                    curr_location_1.X = act_control.Location.X;
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.X - ShowPreview_Position_Width * 16 / 21;
                    act_control_2 = null;
                }
                else
                {
                    // Templates 0, 11 and 12, and any other index, measure both shifts from the
                    // original location. Only shift 1 is passed on and saved below.
                    curr_location_1.X = act_control.Location.X;
                    curr_location_1.Y = act_control.Location.Y;
                    Customize_shift_value_1[MNT_index] = curr_location_1.X - orig_location_1.X;
                    
                    Customize_shift_value_2[MNT_index] = curr_location_1.Y - orig_location_1.Y;
                }
                // Only shift 1 goes to ScreenSplit and the registry here. Index 1 is then given to
                // Customize_Setting_for_CloneMonitor, the same call Default_Template_setting makes
                // for a stored first shift.
                Alririo_Class.Alririo_ScreenSplit.alririo_set_Customize_shift_1(MNT_index, Customize_select_template, Customize_shift_value_1[MNT_index]);

                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_CustomizeValue1_to_Registry(Curr_Model, Curr_DriverID, Customize_shift_value_1[MNT_index]);
                Customize_Setting_for_CloneMonitor(MNT_index, 1);
                // Clearing the flag lets the next drag run Customize_template_setting's body
                // again.
                has_been_moved = false;

                form_ShowPreview.Refresh();
            }

            // Runs whether or not a drag happened; a null override returns the cursor to each
            // element's own setting.
            Mouse.OverrideCursor = null;

            act_control = null;
        }
    }
}
