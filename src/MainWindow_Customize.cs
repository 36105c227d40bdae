/*
 * Drag handlers for the divider controls in the split-screen preview form. A mouse-down records
 * the grabbed divider and its grab point. For templates with two dividers, it also pairs the
 * divider with a partner from hint_border. Mouse-move handlers shift the grabbed divider by the
 * cursor's offset from the grab point, clamp it to the middle 80% of the preview, and resize the
 * hint_text panels (and sometimes the partner divider) for the layout in
 * Customize_select_template. On release, Custom_up_2 turns the second divider's position into a
 * shift from the template's default split, stores it and applies it, with all state shared through
 * fields such as act_control, act_control_2, the mouse-down locations and has_been_moved.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Windows.Threading;
using System.Windows.Interop;
using Forms = System.Windows.Forms;
using Color = System.Drawing.Color;
using System.Management;
using Alririo_Class;
using static CreatorHub_2024.MainWindow;
using static Alririo_Class.AlririoReadWriteRegistry;
using System.Runtime.Remoting;
using Path = System.IO.Path;
using static Alririo_Class.Alririo_ScreenSplit;

namespace CreatorHub_2024
{
    public partial class MainWindow
    {
        /// <summary>
        /// Mouse-up handler for the second divider. Only when has_been_moved is set does it read
        /// act_control_2's final location, derive a shift, pass it to the split engine and the
        /// registry, and re-apply the clone-monitor setting. In every case it then releases the
        /// override cursor and clears act_control_2, so later move events for that divider return
        /// early until a new mouse-down.
        /// </summary>
        private void Custom_up_2(object sender, Forms.MouseEventArgs e)
        {
            if (has_been_moved)
            {
                form_ShowPreview.Refresh();
                // Each template measures the shift from its own default split line. Template 3
                // uses two thirds of the preview width, 4 and 5 use half the width, 6, 7 and 8 use
                // half the height, and 13 uses five sixteenths of the height. Other templates
                // leave the stored value unchanged, but it is still saved below.
                if (Customize_select_template == 3)
                {
                    
                    curr_location_2.X = act_control_2.Location.X;
                    curr_location_2.Y = act_control_2.Location.Y;

                    // The multiplication runs before the integer division. For example, width 900
                    // gives a baseline of 600, so a divider left at X 650 stores +50 and one at X
                    // 560 stores -40.
                    Customize_shift_value_2[MNT_index] = curr_location_2.X - ShowPreview_Position_Width * 2 / 3;

                    // Clearing act_control makes the first divider's move handlers ignore further
                    // events until a mouse-down sets it again.
                    act_control = null;
                }
                else if (Customize_select_template == 4)
                {
                    curr_location_2.X = act_control_2.Location.X;
                    curr_location_2.Y = act_control_2.Location.Y;

                    // Example: width 900 gives a baseline of 450, so a divider left at X 400
                    // yields a shift of -50.
                    Customize_shift_value_2[MNT_index] = curr_location_2.X - ShowPreview_Position_Width / 2;

                    act_control = null;
                }
                else if (Customize_select_template == 5)
                {
                    curr_location_2.X = act_control_2.Location.X;
                    curr_location_2.Y = act_control_2.Location.Y;

                    Customize_shift_value_2[MNT_index] = curr_location_2.X - ShowPreview_Position_Width / 2;

                    act_control = null;
                }
                else if (Customize_select_template == 6)
                {
                    curr_location_2.X = act_control_2.Location.X;
                    curr_location_2.Y = act_control_2.Location.Y;

                    // Vertical layouts measure along Y. Height 600 gives a baseline of 300, so a
                    // divider at Y 360 stores +60.
                    Customize_shift_value_2[MNT_index] = curr_location_2.Y - ShowPreview_Position_Height / 2;

                    act_control = null;
                }
                else if (Customize_select_template == 7)
                {
                    curr_location_2.X = act_control_2.Location.X;
                    curr_location_2.Y = act_control_2.Location.Y;

                    Customize_shift_value_2[MNT_index] = curr_location_2.Y - ShowPreview_Position_Height / 2;

                    act_control = null;
                }
                else if (Customize_select_template == 8) //Customized clone-mode, 4 monitors
                {
                    curr_location_2.X = act_control_2.Location.X;
                    curr_location_2.Y = act_control_2.Location.Y;

                    Customize_shift_value_2[MNT_index] = curr_location_2.Y - ShowPreview_Position_Height / 2;
                }
                else if (Customize_select_template == 13) //Customized clone-mode, 3 monitors
                {
                    curr_location_2.X = act_control_2.Location.X;
                    curr_location_2.Y = act_control_2.Location.Y;

                    // The baseline is height*5/16 with integer division. Height 800 gives 250, so
                    // a divider at Y 300 stores 50.
                    Customize_shift_value_2[MNT_index] = curr_location_2.Y - ShowPreview_Position_Height * 5 / 16;

                    act_control = null;
                }


                // The same shift, indexed by MNT_index, goes first to the split engine together
                // with the current template. It is then written to the registry under Curr_Model
                // and Curr_DriverID, and finally Customize_Setting_for_CloneMonitor runs with the
                // index and 2.
                Alririo_ScreenSplit.alririo_set_Customize_shift_2(MNT_index, Customize_select_template, Customize_shift_value_2[MNT_index]);

                
                System.Console.WriteLine("Current Model:" + Curr_Model);
                AlririoReadWriteRegistry.Alririo_Set_CustomizeValue2_to_Registry(Curr_Model, Curr_DriverID, Customize_shift_value_2[MNT_index]);
                Customize_Setting_for_CloneMonitor(MNT_index, 2);
                // Resetting the flag means a later release without a drag skips the save and apply
                // steps.
                has_been_moved = false;
                form_ShowPreview.Refresh();
            }
            // Setting OverrideCursor to null hands the cursor back to the element under the
            // pointer, undoing the SizeNS or SizeWE cursor set while dragging.
            Mouse.OverrideCursor = null;
            act_control_2 = null;
        }

        /// <summary>
        /// Mouse-move handler for a horizontal divider that slides up and down (act_control).
        /// MouseEventArgs.Location is relative to the control itself, and the control moves with
        /// the cursor, so offsetting by the cursor's distance from the grab point keeps that point
        /// under the pointer. Example: divider at Y 300, grabbed at Y 5, cursor now at Y 25 inside
        /// it, so the new Y is 320.
        /// </summary>
        private void Custom_move_Vertical(object sender, Forms.MouseEventArgs e)
        {
            // Refresh runs before the sender check, so the preview repaints even when the event is
            // ignored.
            form_ShowPreview.Refresh();
            // Move events arrive from whichever divider the pointer is over. Only the divider
            // grabbed in Custom_mouseDown is moved, and nothing happens before a mouse-down.
            if (act_control == null || act_control != sender)
                return;

            Customize_template_setting();

            control_Location = act_control.Location;
            control_Location.Offset(0, e.Location.Y - mousedown_Location.Y);

            Mouse.OverrideCursor = Cursors.SizeNS;

            // The divider is kept within the middle 80% of the preview height. Height 600 gives
            // limits of 60 and 540, so an attempted Y of 20 becomes 60 and an attempted 580
            // becomes 540.
            border_limit_top = ShowPreview_Position_Height / 10;
            border_limit_bottom = ShowPreview_Position_Height * 9 / 10;


            if (control_Location.Y <= border_limit_top)
            {
                control_Location.Y = border_limit_top;
                act_control.Location = control_Location;
            }
            else if (control_Location.Y >= border_limit_bottom)
            {
                control_Location.Y = border_limit_bottom;
                act_control.Location = control_Location;
            }
            else
                act_control.Location = control_Location;

            // Once the divider is placed, the panels on each side are fitted to it. Template 2
            // splits the preview into a top panel of height Y and a bottom panel that starts at Y
            // and fills the rest.
            if (Customize_select_template == 2)
            {
                hint_text[0].Height = act_control.Location.Y;
                hint_text[1].Height = ShowPreview_Position_Height - act_control.Location.Y;
                hint_text[1].Location = new System.Drawing.Point(hint_text[1].Location.X, act_control.Location.Y);
            }
            else if (Customize_select_template == 4)
            {
                // Template 4: the partner divider is trimmed to run from the horizontal divider
                // down to the bottom, so it only splits the lower region. Panel 0 takes the top,
                // and panels 1 and 2 share the lower part side by side.
                act_control_2.Location = new System.Drawing.Point(act_control_2.Location.X, act_control.Location.Y); //右半垂直調整畫面
                act_control_2.Height = ShowPreview_Position_Height - act_control.Location.Y;

                hint_text[0].Height = act_control.Location.Y;
                hint_text[1].Height = ShowPreview_Position_Height - act_control.Location.Y;
                hint_text[1].Location = new System.Drawing.Point(hint_text[1].Location.X, act_control.Location.Y);

                hint_text[2].Height = ShowPreview_Position_Height - act_control.Location.Y;
                hint_text[2].Location = new System.Drawing.Point(hint_text[2].Location.X, act_control.Location.Y);
            }
            else if (Customize_select_template == 5)
            {
                // Template 5 mirrors template 4. The partner divider spans from the top edge down
                // to the horizontal divider, panels 0 and 1 sit above it, and panel 2 fills the
                // area below.
                act_control_2.Location = new System.Drawing.Point(act_control_2.Location.X, 0); //右半垂直調整畫面
                act_control_2.Height = act_control.Location.Y;

                hint_text[0].Height = act_control.Location.Y;
                hint_text[1].Height = act_control.Location.Y;
                hint_text[2].Height = ShowPreview_Position_Height - act_control.Location.Y;
                hint_text[2].Location = new System.Drawing.Point(hint_text[2].Location.X, act_control.Location.Y);
            }
            form_ShowPreview.Refresh();
        }

        /// <summary>
        /// Mouse-move handler for the second divider when it slides vertically, used by templates
        /// 6, 7, 8 and 13. It follows the same offset-and-clamp steps as Custom_move_Vertical, but
        /// uses act_control_2 and mousedown_Location_2. Its resulting position is what Custom_up_2
        /// later turns into a stored shift.
        /// </summary>
        private void Custom_move_Vertical_2(object sender, Forms.MouseEventArgs e)
        {
            form_ShowPreview.Refresh();
            if (act_control_2 == null || act_control_2 != sender)
                return;

            Customize_template_setting();

            curr_location_2 = act_control_2.Location;
            curr_location_2.Offset(0, e.Location.Y - mousedown_Location_2.Y);

            // This is the same 10% to 90% clamp on height as the first divider uses. Height 500
            // allows Y from 50 to 450.
            border_limit_top = ShowPreview_Position_Height / 10;
            border_limit_bottom = ShowPreview_Position_Height * 9 / 10;


            if (curr_location_2.Y <= border_limit_top)
            {
                curr_location_2.Y = border_limit_top;
                act_control_2.Location = curr_location_2;
            }
            else if (curr_location_2.Y >= border_limit_bottom)
            {
                curr_location_2.Y = border_limit_bottom;
                act_control_2.Location = curr_location_2;
            }
            else
                act_control_2.Location = curr_location_2;

            // Template 6: Custom_move_Horizontal sizes this divider to span the right column, so
            // moving it splits that column into panel 1 above and panel 2 below.
            if (Customize_select_template == 6)
            {
                hint_text[1].Height = act_control_2.Location.Y;
                hint_text[2].Height = ShowPreview_Position_Height - act_control_2.Location.Y;
                hint_text[2].Location = new System.Drawing.Point(hint_text[2].Location.X, act_control_2.Location.Y);
            }
            else if (Customize_select_template == 7)
            {
                // Template 7: the divider spans the left column, splitting it into panels 0 and 1,
                // while panel 2 on the right keeps its height.
                hint_text[0].Height = act_control_2.Location.Y;
                hint_text[1].Height = ShowPreview_Position_Height - act_control_2.Location.Y;
                hint_text[1].Location = new System.Drawing.Point(hint_text[1].Location.X, act_control_2.Location.Y);
            }
            else if (Customize_select_template == 8) //Customized clone-mode, 4 monitors 垂直
            {
                // Template 8 is a 2x2 grid: panels 0 and 1 form the top row and panels 2 and 3 the
                // bottom row. One divider therefore sets both rows' heights at once.
                hint_text[0].Height = act_control_2.Location.Y;
                hint_text[1].Height = act_control_2.Location.Y;
                hint_text[2].Height = ShowPreview_Position_Height - act_control_2.Location.Y;
                hint_text[2].Location = new System.Drawing.Point(hint_text[2].Location.X, act_control_2.Location.Y);
                hint_text[3].Height = ShowPreview_Position_Height - act_control_2.Location.Y;
                hint_text[3].Location = new System.Drawing.Point(hint_text[3].Location.X, act_control_2.Location.Y);
            }
            else if (Customize_select_template == 13) ////Customized clone-mode, 3 monitors 垂直
            {
                // Template 13 resizes only panels 1 and 2 in the right column, while panel 0 keeps
                // its height, as in template 6.
                hint_text[1].Height = act_control_2.Location.Y;
                hint_text[2].Height = ShowPreview_Position_Height - act_control_2.Location.Y;
                hint_text[2].Location = new System.Drawing.Point(hint_text[2].Location.X, act_control_2.Location.Y);
            }

            Mouse.OverrideCursor = Cursors.SizeNS;
            form_ShowPreview.Refresh();
                
        }

        /// <summary>
        /// Mouse-move handler for the first divider when it slides sideways. It applies the
        /// cursor's X offset from the grab point and clamps to 10% to 90% of the preview width. For
        /// example, width 800 allows X from 80 to 720.
        /// </summary>
        private void Custom_move_Horizontal(object sender, Forms.MouseEventArgs e)
        {
            form_ShowPreview.Refresh();
            if (act_control == null || act_control != sender)
                return;

            Customize_template_setting();

            control_Location = act_control.Location;
            control_Location.Offset(e.Location.X - mousedown_Location.X, 0);

            border_limit_left = ShowPreview_Position_Width / 10;
            border_limit_right = ShowPreview_Position_Width * 9 / 10;

            // In template 3 the two vertical dividers must stay at least a tenth of the width
            // apart, so the first divider is stopped at hint_border[7].X minus border_limit_left
            // before the outer limits are checked. With width 900 and the second divider at X 600,
            // the first divider is capped at 510.
            if (Customize_select_template == 3)
            {
                if (control_Location.X >= hint_border[7].Location.X - border_limit_left)
                {
                    control_Location.X = hint_border[7].Location.X - border_limit_left;
                    act_control.Location = control_Location;
                }
                else if (control_Location.X <= border_limit_left)
                {
                    control_Location.X = border_limit_left;
                    act_control.Location = control_Location;
                }
                else if (control_Location.X >= border_limit_right)
                {
                    control_Location.X = border_limit_right;
                    act_control.Location = control_Location;
                }
                else
                    act_control.Location = control_Location;
            }
            else
            {
                if (control_Location.X <= border_limit_left)
                {
                    control_Location.X = border_limit_left;
                    act_control.Location = control_Location;
                }
                else if (control_Location.X >= border_limit_right)
                {
                    control_Location.X = border_limit_right;
                    act_control.Location = control_Location;
                }
                else
                    act_control.Location = control_Location;
            }

            // Template 1: the left panel is X wide, and the right panel starts at X and fills the
            // remaining width.
            if (Customize_select_template == 1)
            {
                hint_text[0].Width = act_control.Location.X;
                hint_text[1].Width = ShowPreview_Position_Width - act_control.Location.X;
                hint_text[1].Location = new System.Drawing.Point(act_control.Location.X, hint_text[1].Location.Y);
            }
            else if (Customize_select_template == 3)
            {
                // Template 3 has three columns. Panel 1 lies between the two dividers, so its
                // width is the partner's X minus this divider's X.
                hint_text[0].Width = act_control.Location.X;
                hint_text[1].Width = act_control_2.Location.X - act_control.Location.X;
                hint_text[1].Location = new System.Drawing.Point(act_control.Location.X, hint_text[1].Location.Y);
            }
            else if (Customize_select_template == 6)
            {
                // Template 6: the partner horizontal divider starts at this divider's X and runs
                // to the right edge, so it follows the drag. Panel 0 fills the left side, and
                // panels 1 and 2 are stacked on the right.
                act_control_2.Location = new System.Drawing.Point(act_control.Location.X, act_control_2.Location.Y);
                act_control_2.Width = ShowPreview_Position_Width - act_control.Location.X;

                hint_text[0].Width = act_control.Location.X;
                hint_text[1].Width = ShowPreview_Position_Width - act_control.Location.X;
                hint_text[1].Location = new System.Drawing.Point(act_control.Location.X, hint_text[1].Location.Y);

                hint_text[2].Width = ShowPreview_Position_Width - act_control.Location.X;
                hint_text[2].Location = new System.Drawing.Point(act_control.Location.X, hint_text[2].Location.Y);
            }
            else if (Customize_select_template == 7)
            {
                // Template 7: the partner keeps its position and is sized to span from the left
                // edge to this divider. Panels 0 and 1 on the left take its width, and panel 2
                // fills the right.
                act_control_2.Location = new System.Drawing.Point(act_control_2.Location.X, act_control_2.Location.Y);
                act_control_2.Width = act_control.Location.X;

                hint_text[0].Width = act_control.Location.X;
                hint_text[1].Width = act_control.Location.X;
                hint_text[2].Width = ShowPreview_Position_Width - act_control.Location.X;
                hint_text[2].Location = new System.Drawing.Point(act_control.Location.X, hint_text[2].Location.Y);
            }
            else if (Customize_select_template == 8) //Customized clone-mode, 4 monitors 水平
            {
                // Template 8: panels 0 and 2 form the left column and panels 1 and 3 the right
                // column, so all four change width together.
                hint_text[0].Width = act_control.Location.X;
                hint_text[1].Width = ShowPreview_Position_Width - act_control.Location.X;
                hint_text[1].Location = new System.Drawing.Point(act_control.Location.X, hint_text[1].Location.Y);
                hint_text[2].Width = act_control.Location.X;
                hint_text[3].Width = ShowPreview_Position_Width - act_control.Location.X;
                hint_text[3].Location = new System.Drawing.Point(act_control.Location.X, hint_text[3].Location.Y);
            }
            else if (Customize_select_template == 9) //Customized clone-mode, 2 monitors 水平
            {
                // Templates 9 and 10 size their two panels the same way as template 1.
                hint_text[0].Width = act_control.Location.X;
                hint_text[1].Width = ShowPreview_Position_Width - act_control.Location.X;
                hint_text[1].Location = new System.Drawing.Point(act_control.Location.X, hint_text[1].Location.Y);
            }
            else if (Customize_select_template == 10) //Customized clone-mode, 2 monitors 水平
            {
                hint_text[0].Width = act_control.Location.X;
                hint_text[1].Width = ShowPreview_Position_Width - act_control.Location.X;
                hint_text[1].Location = new System.Drawing.Point(act_control.Location.X, hint_text[1].Location.Y);
            }
            else if (Customize_select_template == 13) //Customized clone-mode, 3 monitors 水平
            {
                // Template 13 moves the partner divider and resizes the panels exactly as template
                // 6 does.
                act_control_2.Location = new System.Drawing.Point(act_control.Location.X, act_control_2.Location.Y);
                act_control_2.Width = ShowPreview_Position_Width - act_control.Location.X;

                hint_text[0].Width = act_control.Location.X;
                hint_text[1].Width = ShowPreview_Position_Width - act_control.Location.X;
                hint_text[1].Location = new System.Drawing.Point(act_control.Location.X, hint_text[1].Location.Y);

                hint_text[2].Width = ShowPreview_Position_Width - act_control.Location.X;
                hint_text[2].Location = new System.Drawing.Point(act_control.Location.X, hint_text[2].Location.Y);
            }
            else if (Customize_select_template == 14)
            {
                // Template 14 drags the partner divider along and sizes it to the right part,
                // without resizing any hint_text panel.
                act_control_2.Location = new System.Drawing.Point(act_control.Location.X, act_control_2.Location.Y); //右半垂直調整畫面
                act_control_2.Width = ShowPreview_Position_Width - act_control.Location.X;
            }

            Mouse.OverrideCursor = Cursors.SizeWE;
            form_ShowPreview.Refresh();
        }

        /// <summary>
        /// Mouse-move handler for the second divider when it slides sideways, used by templates 3,
        /// 4 and 5. It uses mousedown_Location_2 and the same width limits as
        /// Custom_move_Horizontal.
        /// </summary>
        private void Custom_move_Horizontal_2(object sender, Forms.MouseEventArgs e)
        {
            form_ShowPreview.Refresh();
            if (act_control_2 == null || act_control_2 != sender)
                return;

            Customize_template_setting();

            control_Location_2 = act_control_2.Location;
            control_Location_2.Offset(e.Location.X - mousedown_Location_2.X, 0);

            border_limit_left = ShowPreview_Position_Width / 10;
            border_limit_right = ShowPreview_Position_Width * 9 / 10;

            // Template 3: the second divider is kept at least border_limit_left to the right of
            // the first (hint_border[6]). With width 900 and the first divider at X 300, it cannot
            // go below X 390.
            if (Customize_select_template == 3)
            {
                if (control_Location_2.X <= hint_border[6].Location.X + border_limit_left)
                {
                    control_Location_2.X = hint_border[6].Location.X + border_limit_left;
                    act_control_2.Location = control_Location_2;
                }
                else if (control_Location_2.X <= border_limit_left)
                {
                    control_Location_2.X = border_limit_left;
                    act_control_2.Location = control_Location_2;
                }
                else if (control_Location_2.X >= border_limit_right)
                {
                    control_Location_2.X = border_limit_right;
                    act_control_2.Location = control_Location_2;
                }
                else
                    act_control_2.Location = control_Location_2;
            }
            else
            {
                if (control_Location_2.X <= border_limit_left)
                {
                    control_Location_2.X = border_limit_left;
                    act_control_2.Location = control_Location_2;
                }
                else if (control_Location_2.X >= border_limit_right)
                {
                    control_Location_2.X = border_limit_right;
                    act_control_2.Location = control_Location_2;
                }
                else
                    act_control_2.Location = control_Location_2;
            }

            Mouse.OverrideCursor = Cursors.SizeWE;

            // Template 3: panel 1 spans between the two dividers, and panel 2 runs from the second
            // divider to the right edge.
            if (Customize_select_template == 3)
            {
                hint_text[1].Width = act_control_2.Location.X - act_control.Location.X;
                hint_text[2].Width = ShowPreview_Position_Width - act_control_2.Location.X;
                hint_text[2].Location = new System.Drawing.Point(act_control_2.Location.X, hint_text[2].Location.Y);
            }
            else if (Customize_select_template == 4)
            {
                // Template 4: this divider runs through the lower region, splitting it into panel
                // 1 on the left and panel 2 on the right.
                hint_text[1].Width = act_control_2.Location.X;
                hint_text[2].Width = ShowPreview_Position_Width - act_control_2.Location.X;
                hint_text[2].Location = new System.Drawing.Point(act_control_2.Location.X, hint_text[2].Location.Y);
            }
            else if (Customize_select_template == 5)
            {
                // Template 5: this divider runs through the upper region, splitting it into panel
                // 0 on the left and panel 1 on the right.
                hint_text[0].Width = act_control_2.Location.X;
                hint_text[1].Width = ShowPreview_Position_Width - act_control_2.Location.X;
                hint_text[1].Location = new System.Drawing.Point(act_control_2.Location.X, hint_text[1].Location.Y);
            }
            form_ShowPreview.Refresh();

        }

        /// <summary>
        /// Mouse-down on a first divider. It stores the grabbed control and grab point for the move
        /// handlers. For two-divider templates it also sets act_control_2 to a fixed partner from
        /// hint_border (7, 9, 11, 13, 15 and 24 for templates 3, 4, 5, 6, 7 and 13), so the
        /// handlers can resize or bound against it. Other templates leave act_control_2 unchanged.
        /// </summary>
        private void Custom_mouseDown(object sender, Forms.MouseEventArgs e)
        {
            form_ShowPreview.Refresh();
            // The as cast yields null when the sender is not a WinForms Control. In that case
            // every move handler that checks act_control returns early.
            act_control = sender as Forms.Control;
            mousedown_Location = e.Location;

            if (Customize_select_template == 3)
            {
                act_control_2 = hint_border[7];
            }
            else if (Customize_select_template == 4)
            {
                act_control_2 = hint_border[9];
            }
            else if (Customize_select_template == 5)
            {
                act_control_2 = hint_border[11];
            }
            else if (Customize_select_template == 6)
            {
                act_control_2 = hint_border[13];
            }
            else if (Customize_select_template == 7)
            {
                act_control_2 = hint_border[15];
            }
            else if (Customize_select_template == 13)
            {
                act_control_2 = hint_border[24];
            }

            form_ShowPreview.Refresh();
        }

        /// <summary>
        /// Mirror of Custom_mouseDown for a second divider. It sets act_control to partners 6, 8,
        /// 10, 12, 14 and 23 for templates 3, 4, 5, 6, 7 and 13. These pairs match those in
        /// Custom_mouseDown, so the same two dividers are linked whichever one is grabbed.
        /// </summary>
        private void Custom_mouseDown_2(object sender, Forms.MouseEventArgs e)
        {
            form_ShowPreview.Refresh();
            act_control_2 = sender as Forms.Control;
            mousedown_Location_2 = e.Location;

            if (Customize_select_template == 3)
            {
                act_control = hint_border[6];
            }

            if (Customize_select_template == 4)
            {
                act_control = hint_border[8];
            }
            else if (Customize_select_template == 5)
            {
                act_control = hint_border[10];
            }
            else if (Customize_select_template == 6)
            {
                act_control = hint_border[12];
            }
            else if (Customize_select_template == 7)
            {
                act_control = hint_border[14];
            }
            else if (Customize_select_template == 13)
            {
                act_control = hint_border[23];
            }
            form_ShowPreview.Refresh();
        }
    }
}
