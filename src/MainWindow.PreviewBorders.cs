/*
 * Shows a preview of a split-screen layout over one monitor's working area, built from Windows
 * Forms labels on form_ShowPreview. ShowPreview reads the monitor bounds and the two shift
 * offsets, then ShowPreview_Border_setting recreates every label in hint_border.
 * ShowPreview_Border_mouse_event_setting places the frame and the template's dividers and wires
 * drag handlers, and ShowPreview_Border_display_setting adds them to the form and records each
 * draggable divider's starting point. Each divider sits at a fixed fraction of the width or height
 * plus Preview_shift_value_1 or Preview_shift_value_2. GetPreviousSetting separately loads stored
 * split values from the registry.
 */
using Alririo_Class;
using System;
using System.Drawing;
using System.Management;
using System.Windows;
using System.Windows.Controls;
namespace CreatorHub_2024
{
    /// <summary>
    /// The split-screen preview: its dividers, their drag handlers, and the stored split.
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        #region Alririo

        #region Preview dividers
        /// <summary>
        /// Sizes and places the four frame labels and the dividers of one layout template, and
        /// subscribes the mouse handlers of the draggable dividers. It reads
        /// ShowPreview_Position_Width, ShowPreview_Position_Height, ShowPreview_Border_PixelSize
        /// and both shift values, so these must be set before it runs. Handlers are added with +=,
        /// and ShowPreview_Border_setting creates fresh labels just before calling this, so each
        /// label starts with no subscriptions on that path.
        /// </summary>
        private void ShowPreview_Border_mouse_event_setting(uint Template_index)
        {
            // Slot 0 is the top edge: full width, one border thickness high, at the origin.
            hint_border[0].Width = ShowPreview_Position_Width;
            hint_border[0].Height = ShowPreview_Border_PixelSize;
            hint_border[0].Location = new System.Drawing.Point(0, 0);

            // Slot 1 is the left edge, running the full height from the origin.
            hint_border[1].Width = ShowPreview_Border_PixelSize;
            hint_border[1].Height = ShowPreview_Position_Height;
            hint_border[1].Location = new System.Drawing.Point(0, 0);

            // Slot 2 is the right edge; its x is width minus thickness so the label ends exactly
            // at the right side, e.g. 1920 - 4 = 1916 for a 4-pixel border.
            hint_border[2].Width = ShowPreview_Border_PixelSize;
            hint_border[2].Height = ShowPreview_Position_Height;
            hint_border[2].Location = new System.Drawing.Point(ShowPreview_Position_Width - ShowPreview_Border_PixelSize, 0);

            // Slot 3 is the bottom edge, placed one thickness above the bottom so it stays inside
            // the form.
            hint_border[3].Width = ShowPreview_Position_Width;
            hint_border[3].Height = ShowPreview_Border_PixelSize;
            hint_border[3].Location = new System.Drawing.Point(0, ShowPreview_Position_Height - ShowPreview_Border_PixelSize);

            // Each template uses its own hint_border slots (4 to 24), so slots never overlap
            // between layouts. An index matching no case (such as 0) places only the frame.
            switch (Template_index)
            {
                case 1:
                    // Template 1 has one vertical divider at half the width, moved sideways by
                    // Preview_shift_value_1; for a width of 1920 and a shift of 30 it sits at x =
                    // 990.
                    hint_border[4].Width = ShowPreview_Border_PixelSize;
                    hint_border[4].Height = ShowPreview_Position_Height;
                    hint_border[4].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, 0);
                    // The first divider of every draggable template is paired with
                    // Custom_mouseDown, a Custom_move_* handler and Custom_up, the set that works
                    // with orig_location_1 and curr_location_1.
                    hint_border[4].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[4].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal(sender, e));
                    hint_border[4].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));
                    // A second MouseDown handler calls Pre_view_MouseUp; multicast handlers run in
                    // subscription order, so it runs after Custom_mouseDown on each press.
                    hint_border[4].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
                case 2:
                    // Template 2 has one horizontal divider across the full width at half the
                    // height plus Preview_shift_value_1, dragged with the vertical-move handler.
                    hint_border[5].Width = ShowPreview_Position_Width;
                    hint_border[5].Height = ShowPreview_Border_PixelSize;
                    hint_border[5].Location = new System.Drawing.Point(0, ShowPreview_Position_Height / 2 + Preview_shift_value_1);
                    hint_border[5].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[5].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Vertical(sender, e));
                    hint_border[5].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));
                    hint_border[5].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
                case 3:
                    // Template 3 has two vertical dividers at one third and two thirds of the
                    // width; for 1920 with no shift they sit at x = 640 and x = 1280.
                    hint_border[6].Width = ShowPreview_Border_PixelSize;
                    hint_border[6].Height = ShowPreview_Position_Height;
                    hint_border[6].Location = new System.Drawing.Point(ShowPreview_Position_Width / 3 + Preview_shift_value_1, 0);
                    hint_border[6].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[6].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal(sender, e));
                    hint_border[6].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));

                    hint_border[7].Width = ShowPreview_Border_PixelSize;
                    hint_border[7].Height = ShowPreview_Position_Height;
                    // Multiplying before dividing keeps the result closer to two thirds under
                    // integer division: 1001 * 2 / 3 = 667, while 1001 / 3 * 2 = 666. This second
                    // divider takes Preview_shift_value_2.
                    hint_border[7].Location = new System.Drawing.Point(ShowPreview_Position_Width * 2 / 3 + Preview_shift_value_2, 0);
                    // The second divider uses the _2 handler set, which pairs with orig_location_2
                    // and curr_location_2 so the two dividers can be dragged independently.
                    hint_border[7].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown_2(sender, e));
                    hint_border[7].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal_2(sender, e));
                    hint_border[7].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up_2(sender, e));

                    // Both dividers get the extra Pre_view_MouseUp call on MouseDown, after their
                    // own press handlers.
                    hint_border[6].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    hint_border[7].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
                case 4:
                    // Template 4 has a full-width horizontal divider at half height plus shift 1,
                    // and a vertical divider only in the part below it.
                    hint_border[8].Width = ShowPreview_Position_Width;
                    hint_border[8].Height = ShowPreview_Border_PixelSize;
                    hint_border[8].Location = new System.Drawing.Point(0, ShowPreview_Position_Height / 2 + Preview_shift_value_1);
                    hint_border[8].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[8].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Vertical(sender, e));
                    hint_border[8].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));

                    hint_border[9].Width = ShowPreview_Border_PixelSize;
                    // The vertical divider starts at the horizontal line and reaches the bottom:
                    // with height 1080 and shift 1 of 40 it starts at y = 580 and is 1080 / 2 - 40
                    // = 500 high, ending at 1080.
                    hint_border[9].Height = ShowPreview_Position_Height / 2 - Preview_shift_value_1;
                    hint_border[9].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_2, ShowPreview_Position_Height / 2 + Preview_shift_value_1);
                    hint_border[9].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown_2(sender, e));
                    hint_border[9].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal_2(sender, e));
                    hint_border[9].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up_2(sender, e));

                    hint_border[8].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    hint_border[9].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
                case 5:
                    hint_border[10].Width = ShowPreview_Position_Width;
                    hint_border[10].Height = ShowPreview_Border_PixelSize;
                    hint_border[10].Location = new System.Drawing.Point(0, ShowPreview_Position_Height / 2 + Preview_shift_value_1);
                    hint_border[10].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[10].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Vertical(sender, e));
                    hint_border[10].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));

                    // Template 5 mirrors template 4: the vertical divider runs from the top down
                    // to the horizontal line.
                    hint_border[11].Width = ShowPreview_Border_PixelSize;
                    // Its height equals the horizontal divider's y, so for height 1080 and shift 1
                    // of 40 it is 580 high and meets the line at y = 580.
                    hint_border[11].Height = ShowPreview_Position_Height / 2 + Preview_shift_value_1;
                    hint_border[11].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_2, 0);
                    hint_border[11].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown_2(sender, e));
                    hint_border[11].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal_2(sender, e));
                    hint_border[11].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up_2(sender, e));

                    hint_border[10].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    hint_border[11].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
                case 6:
                    hint_border[12].Width = ShowPreview_Border_PixelSize;
                    hint_border[12].Height = ShowPreview_Position_Height;
                    hint_border[12].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, 0);
                    hint_border[12].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[12].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal(sender, e));
                    hint_border[12].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));

                    // Template 6 has a full-height vertical divider and a horizontal one covering
                    // only the right part. That part starts at the vertical divider's x and its
                    // width is what remains: width 1920, shift 1 of 60 gives x = 1020 and width
                    // 900, ending at 1920.
                    hint_border[13].Width = ShowPreview_Position_Width / 2 - Preview_shift_value_1;
                    hint_border[13].Height = ShowPreview_Border_PixelSize;
                    hint_border[13].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, ShowPreview_Position_Height / 2 + Preview_shift_value_2);
                    hint_border[13].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown_2(sender, e));
                    hint_border[13].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Vertical_2(sender, e));
                    hint_border[13].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up_2(sender, e));

                    hint_border[12].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    hint_border[13].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
                case 7:
                    hint_border[14].Width = ShowPreview_Border_PixelSize;
                    hint_border[14].Height = ShowPreview_Position_Height;
                    hint_border[14].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, 0);
                    hint_border[14].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[14].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal(sender, e));
                    hint_border[14].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));

                    // Template 7 mirrors template 6: the horizontal divider starts at x = 0 and
                    // stops at the vertical divider, so its width equals that divider's x.
                    hint_border[15].Width = ShowPreview_Position_Width / 2 + Preview_shift_value_1;
                    hint_border[15].Height = ShowPreview_Border_PixelSize;
                    hint_border[15].Location = new System.Drawing.Point(0, ShowPreview_Position_Height / 2 + Preview_shift_value_2);
                    hint_border[15].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown_2(sender, e));
                    hint_border[15].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Vertical_2(sender, e));
                    hint_border[15].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up_2(sender, e));

                    hint_border[14].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    hint_border[15].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
                case 8:
                    hint_border[16].Width = ShowPreview_Border_PixelSize;
                    hint_border[16].Height = ShowPreview_Position_Height;
                    hint_border[16].Location = new System.Drawing.Point(ShowPreview_Position_Width / 2 + Preview_shift_value_1, 0);
                    hint_border[16].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[16].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal(sender, e));
                    hint_border[16].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));

                    // Template 8 crosses a full-height vertical divider with a full-width
                    // horizontal one; shift 1 moves the first and shift 2 the second.
                    hint_border[17].Width = ShowPreview_Position_Width;
                    hint_border[17].Height = ShowPreview_Border_PixelSize;
                    hint_border[17].Location = new System.Drawing.Point(0, ShowPreview_Position_Height / 2 + Preview_shift_value_2);
                    hint_border[17].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown_2(sender, e));
                    hint_border[17].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Vertical_2(sender, e));
                    hint_border[17].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up_2(sender, e));

                    hint_border[16].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    hint_border[17].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
                case 9:
                    hint_border[18].Width = ShowPreview_Border_PixelSize;
                    hint_border[18].Height = ShowPreview_Position_Height;
                    // Template 9 has one vertical divider at two thirds of the width, using only
                    // the primary handler set.
                    hint_border[18].Location = new System.Drawing.Point(ShowPreview_Position_Width * 2 / 3 + Preview_shift_value_1, 0);
                    hint_border[18].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[18].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal(sender, e));
                    hint_border[18].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));
                    hint_border[18].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
                case 10:
                    hint_border[19].Width = ShowPreview_Border_PixelSize;
                    hint_border[19].Height = ShowPreview_Position_Height;
                    // Template 10 has one vertical divider at one third of the width, using only
                    // the primary handler set.
                    hint_border[19].Location = new System.Drawing.Point(ShowPreview_Position_Width / 3 + Preview_shift_value_1, 0);
                    hint_border[19].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[19].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal(sender, e));
                    hint_border[19].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));
                    hint_border[19].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
                case 11:
                    // Template 11 has one vertical divider with no shift and no mouse handlers, so
                    // it cannot be dragged.
                    hint_border[20].Width = ShowPreview_Border_PixelSize;
                    hint_border[20].Height = ShowPreview_Position_Height;
                    // With integer division, a width of 1920 gives 30720 / 21 = 1462 (truncated
                    // from 1462.86).
                    hint_border[20].Location = new System.Drawing.Point(ShowPreview_Position_Width * 16 / 21, 0);
                    break;
                case 12:
                    // Template 12 adds a fixed horizontal divider at half height to the right of
                    // the template 11 divider; neither gets handlers.
                    hint_border[21].Width = ShowPreview_Border_PixelSize;
                    hint_border[21].Height = ShowPreview_Position_Height;
                    hint_border[21].Location = new System.Drawing.Point(ShowPreview_Position_Width * 16 / 21, 0);

                    // The right part is 5/21 of the width: 9600 / 21 = 457 for 1920, so 1462 + 457
                    // = 1919 and truncation leaves it one pixel short of the edge.
                    hint_border[22].Width = ShowPreview_Position_Width * 5 / 21;
                    hint_border[22].Height = ShowPreview_Border_PixelSize;
                    hint_border[22].Location = new System.Drawing.Point(ShowPreview_Position_Width * 16 / 21, ShowPreview_Position_Height / 2);
                    break;
                case 13:
                    hint_border[23].Width = ShowPreview_Border_PixelSize;
                    hint_border[23].Height = ShowPreview_Position_Height;
                    // Template 13 is the draggable form of template 12: its vertical divider at
                    // 16/21 of the width moves with shift 1.
                    hint_border[23].Location = new System.Drawing.Point(ShowPreview_Position_Width * 16 / 21 + Preview_shift_value_1, 0);
                    hint_border[23].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown(sender, e));
                    hint_border[23].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Horizontal(sender, e));
                    hint_border[23].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up(sender, e));

                    // The horizontal divider starts at the vertical divider and shrinks by shift 1
                    // as that divider moves right, so it keeps its right end near 16/21 + 5/21 of
                    // the width.
                    hint_border[24].Width = ShowPreview_Position_Width * 5 / 21 - Preview_shift_value_1;
                    hint_border[24].Height = ShowPreview_Border_PixelSize;
                    // Its nominal height is 5/16 of the screen, not half: 1080 * 5 / 16 = 337
                    // after truncation, then shift 2 is added.
                    hint_border[24].Location = new System.Drawing.Point(ShowPreview_Position_Width * 16 / 21 + Preview_shift_value_1, ShowPreview_Position_Height * 5 / 16 + Preview_shift_value_2);
                    hint_border[24].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_mouseDown_2(sender, e));
                    hint_border[24].MouseMove += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_move_Vertical_2(sender, e));
                    hint_border[24].MouseUp += new System.Windows.Forms.MouseEventHandler((sender, e) => Custom_up_2(sender, e));
                    hint_border[23].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    hint_border[24].MouseDown += new System.Windows.Forms.MouseEventHandler((sender, e) => Pre_view_MouseUp(sender, e));
                    break;
            }
        }
        /// <summary>
        /// Records the first divider's location as the start of a drag.
        /// </summary>
        private void ShowPreview_record_border_location_1(int num_border)
        {
            // Sets both orig_location_1 and curr_location_1 to the label's current position, so
            // the two are equal until a drag changes one of them.
            orig_location_1.X = hint_border[num_border].Location.X;
            orig_location_1.Y = hint_border[num_border].Location.Y;

            curr_location_1.X = hint_border[num_border].Location.X;
            curr_location_1.Y = hint_border[num_border].Location.Y;
        }
        /// <summary>
        /// Records the second divider's location as the start of a drag.
        /// </summary>
        private void ShowPreview_record_border_location_2(int num_border)
        {
            // Same as the first recorder but fills the _2 pair, used by the second divider of
            // two-divider templates.
            orig_location_2.X = hint_border[num_border].Location.X;
            orig_location_2.Y = hint_border[num_border].Location.Y;

            curr_location_2.X = hint_border[num_border].Location.X;
            curr_location_2.Y = hint_border[num_border].Location.Y;
        }
        /// <summary>
        /// Adds the frame and the template's dividers to form_ShowPreview, sets their
        /// bool_hint_border flags, and records the start points of draggable dividers. The recorded
        /// points come from the Location values set in ShowPreview_Border_mouse_event_setting, so
        /// that method must run first.
        /// </summary>
        private void ShowPreview_Border_display_setting(uint Template_index)
        {
            // The four frame labels are added for every template, including indexes that match no
            // case.
            form_ShowPreview.Controls.Add(hint_border[0]);
            form_ShowPreview.Controls.Add(hint_border[1]);
            form_ShowPreview.Controls.Add(hint_border[2]);
            form_ShowPreview.Controls.Add(hint_border[3]);
            switch (Template_index)
            {
                case 1:
                    form_ShowPreview.Controls.Add(hint_border[4]);
                    // bool_hint_border marks which slots are in use for the current template;
                    // slots not listed keep their earlier value.
                    bool_hint_border[4] = true;
                    // The first divider of each template goes into the _1 pair, matching the
                    // Custom_mouseDown handler set wired to it.
                    ShowPreview_record_border_location_1(4);
                    break;
                case 2:
                    form_ShowPreview.Controls.Add(hint_border[5]);
                    bool_hint_border[5] = true;
                    ShowPreview_record_border_location_1(5);
                    break;
                case 3:
                    form_ShowPreview.Controls.Add(hint_border[6]);
                    form_ShowPreview.Controls.Add(hint_border[7]);
                    bool_hint_border[6] = true;
                    bool_hint_border[7] = true;
                    ShowPreview_record_border_location_1(6);
                    // The second divider goes into the _2 pair, matching the _2 handler set.
                    ShowPreview_record_border_location_2(7);
                    break;
                case 4:
                    form_ShowPreview.Controls.Add(hint_border[8]);
                    form_ShowPreview.Controls.Add(hint_border[9]);
                    bool_hint_border[8] = true;
                    bool_hint_border[9] = true;
                    ShowPreview_record_border_location_1(8);
                    ShowPreview_record_border_location_2(9);
                    break;
                case 5:
                    form_ShowPreview.Controls.Add(hint_border[10]);
                    form_ShowPreview.Controls.Add(hint_border[11]);
                    bool_hint_border[10] = true;
                    bool_hint_border[11] = true;
                    ShowPreview_record_border_location_1(10);
                    ShowPreview_record_border_location_2(11);
                    break;
                case 6:
                    form_ShowPreview.Controls.Add(hint_border[12]);
                    form_ShowPreview.Controls.Add(hint_border[13]);
                    bool_hint_border[12] = true;
                    bool_hint_border[13] = true;
                    ShowPreview_record_border_location_1(12);
                    ShowPreview_record_border_location_2(13);
                    break;
                case 7:
                    form_ShowPreview.Controls.Add(hint_border[14]);
                    form_ShowPreview.Controls.Add(hint_border[15]);
                    bool_hint_border[14] = true;
                    bool_hint_border[15] = true;
                    ShowPreview_record_border_location_1(14);
                    ShowPreview_record_border_location_2(15);
                    break;
                case 8:
                    form_ShowPreview.Controls.Add(hint_border[16]);
                    form_ShowPreview.Controls.Add(hint_border[17]);
                    bool_hint_border[16] = true;
                    bool_hint_border[17] = true;
                    ShowPreview_record_border_location_1(16);
                    ShowPreview_record_border_location_2(17);
                    break;
                case 9:
                    form_ShowPreview.Controls.Add(hint_border[18]);
                    bool_hint_border[18] = true;
                    ShowPreview_record_border_location_1(18);
                    break;
                case 10:
                    form_ShowPreview.Controls.Add(hint_border[19]);
                    bool_hint_border[19] = true;
                    ShowPreview_record_border_location_1(19);
                    break;
                // Templates 11 and 12 record no start points because their dividers have no drag
                // handlers.
                case 11:
                    form_ShowPreview.Controls.Add(hint_border[20]);
                    bool_hint_border[20] = true;
                    break;
                case 12:
                    form_ShowPreview.Controls.Add(hint_border[21]);
                    form_ShowPreview.Controls.Add(hint_border[22]);
                    bool_hint_border[21] = true;
                    bool_hint_border[22] = true;
                    break;
                case 13:
                    form_ShowPreview.Controls.Add(hint_border[23]);
                    form_ShowPreview.Controls.Add(hint_border[24]);
                    bool_hint_border[23] = true;
                    bool_hint_border[24] = true;
                    ShowPreview_record_border_location_1(23);
                    ShowPreview_record_border_location_2(24);
                    break;
            }
        }
        /// <summary>
        /// Restores the idle label color, the same one set when the label is created, and clears
        /// the WPF cursor override so the normal cursor comes back.
        /// </summary>
        private void Custom_leave(object sender)
        {
            (sender as System.Windows.Forms.Control).BackColor = HexColor("#f1f1f1");
            System.Windows.Input.Mouse.OverrideCursor = null;

        }
        /// <summary>
        /// Colors the hovered divider red to show it can be grabbed; only labels past the frame
        /// subscribe to this.
        /// </summary>
        private void Custom_hover(object sender)
        {
            (sender as System.Windows.Forms.Control).BackColor = HexColor("#ff0000");
        }

        /// <summary>
        /// Looks up the monitor's template, creates a new label for every hint_border slot, then
        /// places, wires and adds them. Because labels are replaced rather than reused, earlier
        /// handler subscriptions and positions do not carry over.
        /// </summary>
        private void ShowPreview_Border_setting(int MNT_index)
        {
            // ScreenSplit_Partition holds one template index per monitor, addressed by MNT_index.
            uint Template_index = ScreenSplit_Partition[MNT_index];
            for (int i = 0; i < hint_border.Length; i++)
            {
                // Every slot gets a new label, including those the chosen template does not use;
                // only those added in ShowPreview_Border_display_setting appear.
                hint_border[i] = new System.Windows.Forms.Label();
                hint_border[i].BackColor = HexColor("#f1f1f1");
                // Slots 0 to 3 are the frame, so they get no hover highlight; every divider slot
                // does.
                if (i > 3)
                {
                    hint_border[i].MouseHover += new System.EventHandler((sender, e) => Custom_hover(sender));
                    hint_border[i].MouseLeave += new System.EventHandler((sender, e) => Custom_leave(sender));
                }
            }

            // Template 14 marks a customized layout; the layout actually drawn is the base
            // template stored in Customize_Ref_template_index for this monitor. A negative stored
            // value would make Convert.ToUInt32 throw OverflowException.
            if (Template_index == 14)
            {
                ShowPreview_Border_mouse_event_setting(Convert.ToUInt32(Customize_Ref_template_index[MNT_index]));
                ShowPreview_Border_display_setting(Convert.ToUInt32(Customize_Ref_template_index[MNT_index]));
            }
            else
            {
                // Both calls get the same template index, and placement must come before display
                // so the recorded start points are the computed ones.
                ShowPreview_Border_mouse_event_setting(Template_index);
                ShowPreview_Border_display_setting(Template_index);
            }
        

        }
        /// <summary>
        /// Preview_Window_Display()
        /// -->ShowPreview_Border_setting()
        ///     -->Border.Mouse.Event.setting()
        ///     -->Border.display.setting()
        ///     -->Border.text.setting()
        /// </summary>
        private void ShowPreview()
        {
            // For a customized layout the saved offsets are reloaded and applied, so dividers open
            // where they were left.
            if (Is_Customize_Template[MNT_index])
            {
                reload_customize_shift_value();
                Preview_shift_value_1 = Customize_shift_value_1[MNT_index];
                Preview_shift_value_2 = Customize_shift_value_2[MNT_index];
                // Customize_select_template receives the base template, not 14.
                Customize_select_template = Customize_Ref_template_index[MNT_index];
            }
            else
            {
                // Plain templates use zero offsets, so every divider sits at its nominal fraction,
                // e.g. exactly half the width.
                Preview_shift_value_1 = 0;
                Preview_shift_value_2 = 0;
                // The uint template index is converted to int to fit Customize_select_template.
                Customize_select_template = Convert.ToInt32(ScreenSplit_Partition[MNT_index]);
            }
            {
                // The preview covers the monitor's working area, taken from the left, top, right
                // and bottom edges reported for MNT_index.
                ShowPreview_Position_X = Alririo_ScreenSplit.alririo_get_WorkingArea_Left(MNT_index);
                ShowPreview_Position_Y = Alririo_ScreenSplit.alririo_get_WorkingArea_Top(MNT_index);
                // Width and height are the right minus left and bottom minus top differences; all
                // divider positions are computed from them.
                ShowPreview_Position_Width = Alririo_ScreenSplit.alririo_get_WorkingArea_Right(MNT_index) - Alririo_ScreenSplit.alririo_get_WorkingArea_Left(MNT_index);
                ShowPreview_Position_Height = Alririo_ScreenSplit.alririo_get_WorkingArea_Bottom(MNT_index) - Alririo_ScreenSplit.alririo_get_WorkingArea_Top(MNT_index);

                // The form is sized before the labels are built so the frame edges line up with
                // its sides.
                form_ShowPreview.Width = ShowPreview_Position_Width;
                form_ShowPreview.Height = ShowPreview_Position_Height;
                // Borders are built after the shift values and bounds above are set, since their
                // positions read those fields.
                ShowPreview_Border_setting(MNT_index);
                ShowPreview_Text_setting(MNT_index);

                // KeyUp is routed to form_ShowPreview_KeyDown, and MouseUp on the form goes to
                // Pre_view_MouseUp, the same method the dividers call on press.
                form_ShowPreview.KeyUp += new System.Windows.Forms.KeyEventHandler(form_ShowPreview_KeyDown);
                form_ShowPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(Pre_view_MouseUp);
                
                // The form is shown first and then moved to the working area's top-left corner.
                form_ShowPreview.Show();
                form_ShowPreview.Location = new System.Drawing.Point(ShowPreview_Position_X, ShowPreview_Position_Y);
            }

        }
        /// <summary>
        /// Reads the stored split settings for the current model and driver ID into the pre_
        /// fields: the enable flag, the split type, the customized type and the two customized
        /// values.
        /// </summary>
        private void GetPreviousSetting()
        {
            // Every read uses the same Curr_Model and Curr_DriverID pair, so all five values come
            // from one stored entry.
            f_pre_enable = AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID);
            pre_type = AlririoReadWriteRegistry.Alririo_Get_SplitType_from_Registry(Curr_Model, Curr_DriverID);
            pre_cust_type = AlririoReadWriteRegistry.Alririo_Get_SplitType_from_Registry_Customized(Curr_Model, Curr_DriverID);
            pre_cust_val1 = AlririoReadWriteRegistry.Alririo_Get_CustomizeValue1_from_Registry(Curr_Model, Curr_DriverID);
            pre_cust_val2 = AlririoReadWriteRegistry.Alririo_Get_CustomizeValue2_from_Registry(Curr_Model, Curr_DriverID);
        }
        #endregion
        #endregion
    }
}
