/*
 * Lets a user move and resize controls inside their parent at run time by mouse, in the manner of
 * a form designer. A control passed to DesignMoveControl gets mouse handlers: a left single-click
 * starts a drag, each move shifts it by the pointer delta clamped to the parent, and release
 * places and shows eight small label handles on its corners and edge midpoints. Pressing a handle
 * records the control's bounds, and each move passes the pointer delta and the chosen edge to
 * YBDesignCtrlOverMargin. Releasing a handle re-places the handles and raises
 * YB_Lable_MouseUp_Handler. All handlers share one current control, controlUnderDrag, and the
 * handles are re-parented into that control's parent each time it is clicked or focused.
 */
using System.Drawing;
using System.Windows.Forms;

namespace YBUIDesignControl_v2
{
    public class YBDesignMoveControl
    {
        /// <summary>
        /// Takes no arguments, so a subscriber must read the current control's bounds itself after
        /// a handle release.
        /// </summary>
        public delegate void YB_Lable_MouseUp_EventHandler();
        public event YB_Lable_MouseUp_EventHandler YB_Lable_MouseUp_Handler;


        /// <summary>
        /// Side length in pixels of each handle label, applied in MoveHandles.
        /// </summary>
        private const int BOX_SIZE = 8;
        /// <summary>
        /// Read only when the handles are built in the constructor, so changing it later does not
        /// recolour existing handles.
        /// </summary>
        private Color BOX_COLOR = Color.White;

        /// <summary>
        /// The control given to the constructor; only its Cursor and Capture are changed here.
        /// </summary>
        private Control mainForm;

        /// <summary>
        /// Set to the control's location and size at press; mainForm_MouseMove shifts it while
        /// keeping that size.
        /// </summary>
        private Rectangle controlImage;

        /// <summary>
        /// True from a left single-click on a registered control until the left button is released;
        /// it gates ctrl_MouseMove.
        /// </summary>
        private bool controlDragStarted;

        /// <summary>
        /// The one control being moved, resized or focused. SetEvent, a click and
        /// DesignSetControlFocus replace it. Most methods that read it dereference it and its
        /// Parent without a null check, so a control must be registered or focused first and must
        /// sit in a parent.
        /// </summary>
        private Control controlUnderDrag;

        /// <summary>
        /// Click position inside the control, used by mainForm_MouseMove to keep the pointer at the
        /// same spot relative to controlImage.
        /// </summary>
        private Size mouseOffset;

        /// <summary>
        /// Click point in the control's own coordinates. Because the control moves with the
        /// pointer, the pointer stays near this point, and each move only adds the small difference
        /// to Left and Top.
        /// </summary>
        private System.Drawing.Point _oPointClicked;

        private ContainerControl m_container;

        /// <summary>
        /// Indexed clockwise from top-left: 0 top-left, 1 top, 2 top-right, 3 right, 4
        /// bottom-right, 5 bottom, 6 bottom-left, 7 left. This index is stored in each label's
        /// TabIndex, which the resize handlers switch on, and it also orders arrArrow and the
        /// coordinate arrays in MoveHandles.
        /// </summary>
        private Label[] lbl = new Label[8];

        /// <summary>
        /// The control's bounds when a handle is pressed, the baseline for lbl_MouseMove_1.
        /// </summary>
        private int startl, startt, startw, starth;
        private int startx, starty;
        /// <summary>
        /// True while a handle, or a control using the ctl_ handlers, has its button held.
        /// </summary>
        public bool dragging;

        /// <summary>
        /// One cursor per handle index: diagonal at corners, vertical at top and bottom, horizontal
        /// at the sides.
        /// </summary>
        private Cursor[] arrArrow = new Cursor[] { Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE, Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE };

        /// <summary>
        /// Smallest width or height a resize may produce; also passed as a Size to the margin
        /// helper.
        /// </summary>
        public int MIN_SIZE = 8;

        /// <summary>
        /// Cursor the control had before SizeAll was applied; Remove puts it back.
        /// </summary>
        private Cursor oldCursor;

        /// <summary>
        /// Previous pointer point. The move handlers store screen coordinates from Cursor.Position,
        /// but the handle handlers store handle-relative event coordinates, so the two uses must
        /// not be mixed in one delta.
        /// </summary>
        public System.Drawing.Point g_yb_per_mouse_point;
        public System.Drawing.Point g_yb_cur_mouse_point;

        /// <summary>
        /// Edge or corner being resized, set on each handle move and passed to the margin helper.
        /// </summary>
        public YB_Mouse_PosOnCtrl g_yb_mouse_pos;
        /// <summary>
        /// Builds the eight handles once; they get a parent only when a control is clicked or
        /// focused.
        /// </summary>
        public YBDesignMoveControl(Control yb_design_form)
        {
            mainForm = yb_design_form;
            Init_Eight_Point();
        }

        /// <summary>
        /// With add true the control also becomes current. Removal works with fresh delegates
        /// because delegates with the same target and method compare equal.
        /// </summary>
        private void SetEvent(Control ctrl, bool add)
        {
            if (add)
            {
                controlUnderDrag = ctrl;

                ctrl.MouseDown += new MouseEventHandler(this.ctrl_MouseDown);
                ctrl.MouseMove += new MouseEventHandler(this.ctrl_MouseMove);
                ctrl.MouseUp += new MouseEventHandler(this.ctrl_MouseUp);
            }
            else
            {
                ctrl.MouseDown -= new MouseEventHandler(this.ctrl_MouseDown);
                ctrl.MouseMove -= new MouseEventHandler(this.ctrl_MouseMove);
                ctrl.MouseUp -= new MouseEventHandler(this.ctrl_MouseUp);
            }
        }

        /// <summary>
        /// Hides the handles for the whole drag; ctrl_MouseUp shows them again.
        /// </summary>
        private void ctrl_MouseMove(object sender, MouseEventArgs e)
        {
            if (controlDragStarted)
            {
                this.HideHandles();
                g_yb_cur_mouse_point = Cursor.Position;

                // Pointer clicked at (10,5) and now at (14,5) relative to a control at Left 100
                // gives left 104.
                int left = controlUnderDrag.Left + (e.X - this._oPointClicked.X);
                int top = controlUnderDrag.Top + (e.Y - this._oPointClicked.Y);
                int width = controlUnderDrag.Width;
                int height = controlUnderDrag.Height;
                // Keeps the control inside the parent's client area. Parent width 300, control
                // width 50 and left 280 give left 250. A control wider than the client area comes out
                // with a negative Left.
                left = (left < 0 ? 0 : (left + width > controlUnderDrag.Parent.ClientRectangle.Width ? controlUnderDrag.Parent.ClientRectangle.Width - width : left));
                top = (top < 0 ? 0 : (top + height > controlUnderDrag.Parent.ClientRectangle.Height ? controlUnderDrag.Parent.ClientRectangle.Height - height : top));
                controlUnderDrag.Left = left;
                controlUnderDrag.Top = top;
                // These checks compare against the parent's outer Width/Height, not its client
                // area. Any correction they make hides the control until the step is done.
                if (controlUnderDrag.Location.X < 0)
                {
                    controlUnderDrag.Visible = false;
                    controlUnderDrag.Left = 0;
                }

                if (controlUnderDrag.Location.Y < 0)
                {
                    controlUnderDrag.Visible = false;
                    controlUnderDrag.Top = 0;
                }
                if ((controlUnderDrag.Location.X  + controlUnderDrag.Width ) > controlUnderDrag.Parent.Width)
                {
                    controlUnderDrag.Visible = false;
                    controlUnderDrag.Left = controlUnderDrag.Parent.Width - controlUnderDrag.Width;
                }

                if ((controlUnderDrag.Location.Y +  controlUnderDrag.Height) > controlUnderDrag.Parent.Height)
                {
                    controlUnderDrag.Visible = false;
                    controlUnderDrag.Top =  controlUnderDrag.Parent.Height - controlUnderDrag.Height;
                }
                // Always shown again, so any Visible=false above lasts only for this step.
                controlUnderDrag.Visible = true;

            }
        }

        /// <summary>
        /// Re-places the handles around the final position before showing them, since they stayed
        /// at the old spot during the drag.
        /// </summary>
        private void ctrl_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && controlDragStarted)
            {
                this.controlDragStarted = false;
                this.mainForm.Cursor = Cursors.Default;
                this.MoveHandles();
                this.ShowHandles();
            }
        }

        private void ctrl_MouseDown(object sender, MouseEventArgs e)
        {

            // Double clicks and other buttons do not start a drag.
            if ((e.Button == MouseButtons.Left) && (e.Clicks == 1))
            {
                this._oPointClicked = new System.Drawing.Point(e.X, e.Y);
                this.controlUnderDrag = (Control)sender;
                if (controlUnderDrag != null)
                {
                    this.controlImage = new Rectangle(controlUnderDrag.Location, controlUnderDrag.Size);
                    this.mouseOffset = new Size(e.Location.X, e.Location.Y);
                    this.controlDragStarted = true;
                    controlUnderDrag.Cursor = oldCursor;
                    for (int i = 0; i < 8; i++)
                    {
                        // Adding to the clicked control's parent each time lets the handles follow
                        // controls across containers; BringToFront keeps them above sibling
                        // controls. They are placed here but stay hidden until release.
                        controlUnderDrag.Parent.Controls.Add(lbl[i]);
                        lbl[i].BringToFront();
                    }
                    MoveHandles();
                    oldCursor = controlUnderDrag.Cursor;
                    controlUnderDrag.Cursor = Cursors.SizeAll;
                    // Screen position of the press, the start point for g_yb_cur_mouse_point
                    // deltas.
                    g_yb_per_mouse_point = Cursor.Position;
                }
            }
        }

        /// <summary>
        /// Calling this twice for one control subscribes each handler twice, so every event would
        /// run twice.
        /// </summary>
        public void DesignMoveControl(Control yb_desigin_control)
        {
		    this.SetEvent(yb_desigin_control, true);
        }

        /// <summary>
        /// Selects a control without a drag: handles are parented, placed and shown at once. The
        /// control must already have a Parent.
        /// </summary>
        public void DesignSetControlFocus(Control yb_desigin_control)
        {
            this.controlUnderDrag = yb_desigin_control;
            this.controlDragStarted = false;
            this.mainForm.Capture = false;
            this.mainForm.Cursor = Cursors.Default;
            for (int i = 0; i < 8; i++)
            {
                controlUnderDrag.Parent.Controls.Add(lbl[i]);
                lbl[i].BringToFront();
            }
            MoveHandles();
            ShowHandles();
            oldCursor = controlUnderDrag.Cursor;
            controlUnderDrag.Cursor = Cursors.SizeAll;
        }

        /// <summary>
        /// Hides the handles only; the current control and its SizeAll cursor are kept.
        /// </summary>
        public void DesignSetControlUnFocus()
        {
            this.HideHandles();
        }

        /// <summary>
        /// Same as ctrl_MouseUp, but also releases mouse capture on mainForm and reapplies the
        /// SizeAll cursor.
        /// </summary>
        private void mainForm_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && controlDragStarted)
            {
                this.controlDragStarted = false;
                this.mainForm.Capture = false;
                this.mainForm.Cursor = Cursors.Default;
                this.MoveHandles();
                this.ShowHandles();
                oldCursor = controlUnderDrag.Cursor;
                controlUnderDrag.Cursor = Cursors.SizeAll; 
            }
        }

        /// <summary>
        /// Moves controlImage so its top-left stays mouseOffset away from the pointer; the control
        /// itself is only invalidated, not moved.
        /// </summary>
        private void mainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.controlDragStarted)
            {
                controlImage = new Rectangle(e.Location.X - mouseOffset.Width, e.Location.Y - mouseOffset.Height, controlImage.Width, controlImage.Height);

                this.HideHandles();

                g_yb_cur_mouse_point = Cursor.Position;

                controlUnderDrag.Invalidate();
            }
        }

        /// <summary>
        /// Hides the handles and restores the cursor; the mouse handlers stay subscribed and the
        /// labels stay in the parent.
        /// </summary>
        public void Remove()
        {
            this.HideHandles();
            controlUnderDrag.Cursor = oldCursor;
        }

        /// <summary>
        /// Skips showing when no control is current.
        /// </summary>
        private void ShowHandles()
        {
            if (controlUnderDrag != null)
            {
                for (int i = 0; i < 8; i++)
                {
                    lbl[i].Visible = true;
                }
            }

        }

        private void HideHandles()
        {
            for (int i = 0; i < 8; i++)
            {
                lbl[i].Visible = false;
            }
        }

        /// <summary>
        /// Centres each handle on a corner or edge midpoint, in the parent's coordinates. Control
        /// at (100,50) sized 200x100: l=92, t=42, w=208, h=108; handle 0 lands at (96,46) covering
        /// 96..104 around corner 100, handle 1 at x 196 around middle 200, handle 4 at (296,146)
        /// around corner (300,150).
        /// </summary>
        private void MoveHandles()
        {
            int l = controlUnderDrag.Left - 8;
            int t = controlUnderDrag.Top - 8;
            int w = controlUnderDrag.Width + 8;
            int h = controlUnderDrag.Height + 8;
            int space = 4;

            int[] lXCountingArray = { l + space, l + w / 2, l + w - space, l + w - space, l + w - space, l + w / 2, l + space, l + space};
            int[] lYCountingArray = { t + space, t + space, t + space, t + h / 2, t + h - space, t + h - space, t + h - space, t + h / 2 };
            for (int i = 0; i < 8; i++)
            {
                lbl[i].SetBounds(lXCountingArray[i], lYCountingArray[i], BOX_SIZE, BOX_SIZE);
            }
        }

        /// <summary>
        /// TabIndex holds the handle's index so the shared handlers can tell which handle fired.
        /// </summary>
        private void Init_Eight_Point()
        {
            for (int i = 0; i < 8; i++)
            {
                lbl[i] = new Label();
                lbl[i].TabIndex = i;
                lbl[i].FlatStyle = FlatStyle.Flat;
                lbl[i].BorderStyle = BorderStyle.FixedSingle;
                lbl[i].BackColor = BOX_COLOR;
                lbl[i].Cursor = arrArrow[i];
                lbl[i].Text = "";
                lbl[i].BringToFront();
                lbl[i].MouseDown += new MouseEventHandler(lbl_MouseDown);
                lbl[i].MouseMove += new MouseEventHandler(lbl_MouseMove);
                lbl[i].MouseUp += new MouseEventHandler(lbl_MouseUp);
            }
        }

        /// <summary>
        /// Records the control's bounds as the resize baseline and hides the handles until release.
        /// e is relative to the pressed handle.
        /// </summary>
        private void lbl_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            startl = controlUnderDrag.Left;
            startt = controlUnderDrag.Top;
            startw = controlUnderDrag.Width;
            starth = controlUnderDrag.Height;
            HideHandles();
            g_yb_per_mouse_point = new System.Drawing.Point(e.X, e.Y);
        }

        /// <summary>
        /// Each move resizes by the difference between this event's handle-relative point and the
        /// previous one. Moving from (3,0) to (5,0) passes a delta of (2,0).
        /// </summary>
        private void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            int newl = controlUnderDrag.Left;
            int neww = controlUnderDrag.Width;
            int newt = controlUnderDrag.Top;
            int newh = controlUnderDrag.Height;
            g_yb_cur_mouse_point = new System.Drawing.Point(e.X, e.Y);
            int x = g_yb_cur_mouse_point.X;
            int x1 = g_yb_per_mouse_point.X;
            int y = g_yb_cur_mouse_point.Y;
            int y1 = g_yb_per_mouse_point.Y;
            int move_x = x - x1;
            int move_y = y - y1;
            if (dragging)
            {
                // The margin helper below receives the edge set in g_yb_mouse_pos for this handle,
                // together with the delta.
                switch (((Label)sender).TabIndex)
                {
                    case 0://TOPLEFT
                        newl = (startl + e.X) < (startl + startw - MIN_SIZE) ? (startl + e.X) : (startl + startw - MIN_SIZE);
                        newt = (startt + e.Y) < (startt + starth - MIN_SIZE) ? (startt + e.Y) : (startt + starth - MIN_SIZE);

                        neww = controlUnderDrag.Left;
                        newh = controlUnderDrag.Top;
                        g_yb_mouse_pos = YB_Mouse_PosOnCtrl.TOPLEFT;
                        break;
                    case 1://TOP
                        newt = (startt + e.Y) < (startt + starth - MIN_SIZE) ? (startt + e.Y) : (startt + starth - MIN_SIZE);
                        newh = controlUnderDrag.Top;
                        g_yb_mouse_pos = YB_Mouse_PosOnCtrl.TOP;
                        break;
                    case 2://TOPRIGHT
                        neww = (startw + e.X) > MIN_SIZE ? (startw + e.X) : MIN_SIZE;
                        newt = (startt + e.Y) < (startt + starth - MIN_SIZE) ? (startt + e.Y) : (startt + starth - MIN_SIZE);
                        newh = controlUnderDrag.Top;
                        g_yb_mouse_pos = YB_Mouse_PosOnCtrl.TOPRIGHT;
                        break;
                    case 3://RIGHT
                        neww = (startw + e.X) > MIN_SIZE ? (startw + e.X) : MIN_SIZE;
                        g_yb_mouse_pos = YB_Mouse_PosOnCtrl.RIGHT;
                        break;
                    case 4://BOTTOMRIGHT
                        neww = (startw + e.X) > MIN_SIZE ? (startw + e.X) : MIN_SIZE;
                        newh = (starth + e.Y) > MIN_SIZE ? (starth + e.Y) : MIN_SIZE;
                        g_yb_mouse_pos = YB_Mouse_PosOnCtrl.BOTTOMRIGHT;
                        break;
                    case 5://BOTTOM
                        newh = (starth + e.Y) > MIN_SIZE ? (starth + e.Y) : MIN_SIZE;
                        g_yb_mouse_pos = YB_Mouse_PosOnCtrl.BOTTOM;
                        break;
                    case 6://BOTTOMLEFT
                        newl = (startl + e.X) < (startl + startw - MIN_SIZE) ? (startl + e.X) : (startl + startw - MIN_SIZE);
                        neww = controlUnderDrag.Left;
                        newh = (starth + e.Y) > MIN_SIZE ? (starth + e.Y) : MIN_SIZE;
                        g_yb_mouse_pos = YB_Mouse_PosOnCtrl.BOTTOMLEFT;
                        break;
                    case 7://LEFT
                        newl = (startl + e.X) < (startl + startw - MIN_SIZE) ? (startl + e.X) : (startl + startw - MIN_SIZE);
                        neww = controlUnderDrag.Left;
                        g_yb_mouse_pos = YB_Mouse_PosOnCtrl.LEFT;
                        break;
                }
                newl = newl < 0 ? 0 : newl;
                newt = newt < 0 ? 0 : newt;

                // Passes the parent, the control, the delta since the last event, the current
                // point, the edge and the minimum size.
                YBDesignCtrlOverMargin.YB_DesignCtrl_Reset_Size_OverMargin(controlUnderDrag.Parent, controlUnderDrag,
                    new Point(move_x, move_y), g_yb_cur_mouse_point, g_yb_mouse_pos, new Size(MIN_SIZE, MIN_SIZE));
                // Makes the next delta incremental rather than measured from the press.
                g_yb_per_mouse_point = g_yb_cur_mouse_point;
            }
        }

        /// <summary>
        /// Computes the new bounds directly from the baseline and the handle-relative offset, then
        /// applies them with one SetBounds call.
        /// </summary>
        private void lbl_MouseMove_1(object sender, MouseEventArgs e)
        {
            int newl, neww, newt, newh;
            newl = controlUnderDrag.Left;
            neww = controlUnderDrag.Width;
            newt = controlUnderDrag.Top;
            newh = controlUnderDrag.Height;
            if (dragging)
            {
                switch (((Label)sender).TabIndex)
                {
                    case 0://TOPLEFT
                        // Left follows the pointer but stops MIN_SIZE short of the right edge.
                        // startl 50, startw 100, e.X 30 gives 80; e.X 120 would give 170, so the
                        // limit 142 applies.
                        newl = (startl + e.X) < (startl + startw - MIN_SIZE) ? (startl + e.X) : (startl + startw - MIN_SIZE);
                        newt = (startt + e.Y) < (startt + starth - MIN_SIZE) ? (startt + e.Y) : (startt + starth - MIN_SIZE);

                        // Width keeps the right edge fixed at startl+startw, measured from the
                        // control's current Left, so the width lags one event behind the new Left.
                        neww = (startl + startw - controlUnderDrag.Left);
                        newh = (startt + starth - controlUnderDrag.Top);

                        break;
                    case 1://TOP
                        newt = (startt + e.Y) < (startt + starth - MIN_SIZE) ? (startt + e.Y) : (startt + starth - MIN_SIZE);

                        newh = (startt + starth - controlUnderDrag.Top);

                        break;
                    case 2://TOPRIGHT
                        neww = (startw + e.X) > MIN_SIZE ? (startw + e.X) : MIN_SIZE;
                        newt = (startt + e.Y) < (startt + starth - MIN_SIZE) ? (startt + e.Y) : (startt + starth - MIN_SIZE);

                        newh = (startt + starth - controlUnderDrag.Top);

                        break;
                    case 3://RIGHT
                        // startw 100 and e.X 20 give 120; e.X -95 gives 5, below MIN_SIZE 8, so 8.
                        neww = (startw + e.X) > MIN_SIZE ? (startw + e.X) : MIN_SIZE;

                        break;
                    case 4://BOTTOMRIGHT
                        neww = (startw + e.X) > MIN_SIZE ? (startw + e.X) : MIN_SIZE;
                        newh = (starth + e.Y) > MIN_SIZE ? (starth + e.Y) : MIN_SIZE;
                        break;
                    case 5://BOTTOM
                        newh = (starth + e.Y) > MIN_SIZE ? (starth + e.Y) : MIN_SIZE;

                        break;
                    case 6://BOTTOMLEFT
                        newl = (startl + e.X) < (startl + startw - MIN_SIZE) ? (startl + e.X) : (startl + startw - MIN_SIZE);

                        neww = (startl + startw - controlUnderDrag.Left);
                        newh = (starth + e.Y) > MIN_SIZE ? (starth + e.Y) : MIN_SIZE;

                        break;
                    case 7://LEFT
                        newl = (startl + e.X) < (startl + startw - MIN_SIZE) ? (startl + e.X) : (startl + startw - MIN_SIZE);

                        neww = (startl + startw - controlUnderDrag.Left);

                        break;
                }
                // Keeps the top-left corner from leaving the parent on the left or top; the right
                // and bottom are not limited here.
                newl = newl < 0 ? 0 : newl;
                newt = newt < 0 ? 0 : newt;
                controlUnderDrag.SetBounds(newl, newt, neww, newh);
            }
        }

        /// <summary>
        /// Re-places and shows the handles around the new bounds before raising the event, so
        /// subscribers see the finished state.
        /// </summary>
        private void lbl_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
            MoveHandles();
            ShowHandles();
            if (YB_Lable_MouseUp_Handler != null)
            {
                YB_Lable_MouseUp_Handler();   //此处调用发送事件
            }
        }

        /// <summary>
        /// Stores the press point relative to the control as the drag start.
        /// </summary>
        private void ctl_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            startx = e.X;
            starty = e.Y;
            HideHandles();
            g_yb_per_mouse_point = new System.Drawing.Point(startx, starty);
        }

        /// <summary>
        /// Moves the control by the pointer offset from the press point, clamped to the parent's
        /// client area as in ctrl_MouseMove, but without the outer-size checks.
        /// </summary>
        private void ctl_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {

                int x = controlUnderDrag.Left + e.X - startx;
                int y = controlUnderDrag.Top + e.Y - starty;
                int width = controlUnderDrag.Width;
                int height = controlUnderDrag.Height;
                x = (x < 0 ? 0 : (x + width > controlUnderDrag.Parent.ClientRectangle.Width ? controlUnderDrag.Parent.ClientRectangle.Width - width : x));
                y = (y < 0 ? 0 : (y + height > controlUnderDrag.Parent.ClientRectangle.Height ? controlUnderDrag.Parent.ClientRectangle.Height - height : y));
                controlUnderDrag.Left = x;
                controlUnderDrag.Top = y;
            }
        }

        /// <summary>
        /// Same computation as ctl_MouseMove.
        /// </summary>
        private void ctl_MouseMove_1(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                int x = controlUnderDrag.Left + e.X - startx;
                int y = controlUnderDrag.Top + e.Y - starty;
                int width = controlUnderDrag.Width;
                int height = controlUnderDrag.Height;
                x = (x < 0 ? 0 : (x + width > controlUnderDrag.Parent.ClientRectangle.Width ? controlUnderDrag.Parent.ClientRectangle.Width - width : x));
                y = (y < 0 ? 0 : (y + height > controlUnderDrag.Parent.ClientRectangle.Height ? controlUnderDrag.Parent.ClientRectangle.Height - height : y));
                controlUnderDrag.Left = x;
                controlUnderDrag.Top = y;
            }
        }

        /// <summary>
        /// Ends the move and shows the handles at the control's final position.
        /// </summary>
        private void ctl_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
            MoveHandles();
            ShowHandles();
        }
    }
}
