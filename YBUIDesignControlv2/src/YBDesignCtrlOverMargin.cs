/*
 * Keeps a control inside its parent while it is dragged or resized on a design surface, taking
 * each mouse step as an offset in parent coordinates. The move methods test the step against the
 * parent's edges in a fixed order. They pin the control to any edge it would cross and show the No
 * cursor; otherwise they show SizeAll and apply the step. The resize entry point picks a handler
 * from the grabbed edge or corner, and each handler keeps the control above a minimum size and
 * inside the parent. LockCursor and the UnLockCursor overloads move the screen pointer and set or
 * clear the Windows cursor clip.
 */
using System.Drawing;
using System.Windows.Forms;

namespace YBUIDesignControl_v2
{
    /// <summary>
    /// Holds only static helpers and keeps no instance state, so the public constructor has nothing
    /// to set up.
    /// </summary>
    class YBDesignCtrlOverMargin
    {
        public YBDesignCtrlOverMargin() { }

        /// <summary>
        /// 重置坐标 强制过边界
        /// </summary>
        public static bool YB_DesignCtrl_Reset_Move_OverMargin(Control yb_ctrl_parent, Control yb_ctrl, Point yb_offset_pnt, ref Point mousePnt)
        {
            // Applies one drag step of yb_offset_pnt. It returns true only when the whole step
            // fits. On an edge, that axis is pinned to the parent and the other axis still moves
            // by its raw offset, and the method returns false; past the top-left or bottom-right
            // corner both axes are pinned. A null parent returns false without moving anything.
            // mousePnt is neither read nor written.
            if (yb_ctrl_parent == null)
            {
                return false;
            }
            // Branches are tested in order and the first match wins: the two corners first, then
            // one edge each. Example: parent 800 wide, Left 690, Width 100, offset X +20 gives
            // 810 > 800, so Left becomes 700.
            if (yb_ctrl.Left + yb_offset_pnt.X < 0 && yb_ctrl.Top + yb_offset_pnt.Y < 0)
            {
                Cursor.Current = Cursors.No; //禁止符号
                yb_ctrl.Location = new Point(0, 0);

            }
            else if (yb_ctrl.Left + yb_ctrl.Width + yb_offset_pnt.X > yb_ctrl_parent.Width && yb_ctrl.Top + yb_ctrl.Height + yb_offset_pnt.Y > yb_ctrl_parent.Height)
            {
                Cursor.Current = Cursors.No; //禁止符号
                // Parent width minus control width puts the right edge exactly on the parent's
                // right edge: a parent of 800x600 and a control of 100x50 land at (700,550).
                yb_ctrl.Location = new Point(yb_ctrl_parent.Width - yb_ctrl.Width, yb_ctrl_parent.Height - yb_ctrl.Height);
            }
            else if (yb_ctrl.Left + yb_offset_pnt.X < 0)
            {
                Cursor.Current = Cursors.No; //禁止符号
                // Example: Left 5 and offset (-20, 7) give Left 0, and Y still adds 7. This branch
                // is reached before the vertical tests, so no bottom check is applied to Y here.
                yb_ctrl.Location = new Point(0, yb_ctrl.Location.Y + yb_offset_pnt.Y);

            }
            else if (yb_ctrl.Left + yb_ctrl.Width + yb_offset_pnt.X > yb_ctrl_parent.Width)
            {
                Cursor.Current = Cursors.No; //禁止符号
                yb_ctrl.Location = new Point(yb_ctrl_parent.Width - yb_ctrl.Width, yb_ctrl.Location.Y + yb_offset_pnt.Y);

            }
            else if (yb_ctrl.Top + yb_offset_pnt.Y < 0)
            {
                Cursor.Current = Cursors.No; //禁止符号
                yb_ctrl.Location = new Point(yb_ctrl.Location.X + yb_offset_pnt.X, 0);

            }
            else if (yb_ctrl.Top + yb_ctrl.Height + yb_offset_pnt.Y > yb_ctrl_parent.Height)
            {
                Cursor.Current = Cursors.No; //禁止符号
                yb_ctrl.Location = new Point(yb_ctrl.Location.X + yb_offset_pnt.X, yb_ctrl_parent.Height - yb_ctrl.Height);

            }
            else
            {

                Cursor.Current = Cursors.SizeAll;
                yb_ctrl.Location = new Point(yb_ctrl.Location.X + yb_offset_pnt.X, yb_ctrl.Location.Y + yb_offset_pnt.Y);//正常
                return true;
            }
            // Every pinned branch falls through to here, so the caller can tell a clamped step
            // from a free one.
            return false;
        }
        /// <summary>
        /// 重置坐标 强制过边界1
        /// 在设计器中 保持鼠标在边界上
        /// </summary>   
        public static void YB_DesignCtrl_Reset_Move_OverMargin_1(Control yb_ctrl_parent, Control yb_ctrl, Point yb_offset_pnt)
        {
            // Uses the same edge tests and clamping as YB_DesignCtrl_Reset_Move_OverMargin but
            // returns nothing, and each pinned branch also calls LockCursor to place and confine
            // the screen pointer.
            if (yb_ctrl_parent == null)
            {
                return;
            }

            if (yb_ctrl.Left + yb_offset_pnt.X < 0 && yb_ctrl.Top + yb_offset_pnt.Y < 0)
            {
                Cursor.Current = Cursors.No; //禁止符号
                // LockCursor is called before Location changes because it re-runs the same edge
                // tests on yb_ctrl's current position. Moving first would make it see the clamped
                // position and pick a different branch or none.
                LockCursor(yb_ctrl_parent, yb_ctrl, yb_offset_pnt);
                yb_ctrl.Location = new Point(0, 0);

            }
            else if (yb_ctrl.Left + yb_ctrl.Width + yb_offset_pnt.X > yb_ctrl_parent.Width && yb_ctrl.Top + yb_ctrl.Height + yb_offset_pnt.Y > yb_ctrl_parent.Height)
            {
                Cursor.Current = Cursors.No; //禁止符号
                LockCursor(yb_ctrl_parent, yb_ctrl, yb_offset_pnt);
                yb_ctrl.Location = new Point(yb_ctrl_parent.Width - yb_ctrl.Width, yb_ctrl_parent.Height - yb_ctrl.Height);
            }
            else if (yb_ctrl.Left + yb_offset_pnt.X < 0)
            {

                Cursor.Current = Cursors.No; //禁止符号
                LockCursor(yb_ctrl_parent, yb_ctrl, yb_offset_pnt);
                yb_ctrl.Location = new Point(0, yb_ctrl.Location.Y + yb_offset_pnt.Y);

            }
            else if (yb_ctrl.Left + yb_ctrl.Width + yb_offset_pnt.X > yb_ctrl_parent.Width)
            {
                Cursor.Current = Cursors.No; //禁止符号
                LockCursor(yb_ctrl_parent, yb_ctrl, yb_offset_pnt);
                yb_ctrl.Location = new Point(yb_ctrl_parent.Width - yb_ctrl.Width, yb_ctrl.Location.Y + yb_offset_pnt.Y);

            }
            else if (yb_ctrl.Top + yb_offset_pnt.Y < 0)
            {
                Cursor.Current = Cursors.No; //禁止符号
                LockCursor(yb_ctrl_parent, yb_ctrl, yb_offset_pnt);
                yb_ctrl.Location = new Point(yb_ctrl.Location.X + yb_offset_pnt.X, 0);

            }
            else if (yb_ctrl.Top + yb_ctrl.Height + yb_offset_pnt.Y > yb_ctrl_parent.Height)
            {
                Cursor.Current = Cursors.No; //禁止符号
                LockCursor(yb_ctrl_parent, yb_ctrl, yb_offset_pnt);
                yb_ctrl.Location = new Point(yb_ctrl.Location.X + yb_offset_pnt.X, yb_ctrl_parent.Height - yb_ctrl.Height);

            }
            else
            {

                // The free-move branch leaves in place any clip set by an earlier LockCursor;
                // UnLockCursor() is what clears it.
                Cursor.Current = Cursors.SizeAll;
                yb_ctrl.Location = new Point(yb_ctrl.Location.X + yb_offset_pnt.X, yb_ctrl.Location.Y + yb_offset_pnt.Y);//正常
            }

        }



        /// <summary>
        /// 锁定鼠标在区域范围内(修正版,恢复鼠标原始坐标)
        /// </summary>
        /// <param name="parentctrl">父级控件</param>
        /// <param name="yb_ctrl">对象控件</param>
        /// <param name="yb_offset_pnt">移动偏移量</param>
        public static void LockCursor(Control parentctrl,Control yb_ctrl,  Point yb_offset_pnt)
        {
            // Bounds is in the parent's own parent's coordinates, so RectangleToScreen shifts it
            // by Bounds.X/Y beyond the client origin, and subtracting x and y undoes that.
            // Example: a client origin on screen at (300,200) and Bounds (10,20,800,600) give _rec
            // (310,220,800,600) and a clip of (300,200,800,600).
            Rectangle _rec = parentctrl.RectangleToScreen(parentctrl.Bounds);
            //原始位置坐标
            int x = parentctrl.Bounds.X;
            int y = parentctrl.Bounds.Y;

            //绝对坐标
            Point pnt = parentctrl.PointToScreen(parentctrl.Location);
            Control parentform = null;

            // The caller must place parentctrl exactly five Parent levels below a Form, with every
            // level non-null, because parentform is dereferenced on the lines that follow.
            if (parentctrl.Parent.Parent.Parent.Parent.Parent is Form)
            {
                parentform = parentctrl.Parent.Parent.Parent.Parent.Parent;
            }
            Point parentformpnt = parentform.PointToScreen(Cursor.Position);
            //修正至原坐标
            Cursor.Current = new Cursor(Cursor.Current.Handle);

            // The pointer is snapped in the same branch order as the move methods. A corner sends
            // it to that corner of the clip rectangle; an edge sends it to that edge and keeps the
            // other coordinate.
            if (yb_ctrl.Left + yb_offset_pnt.X < 0 && yb_ctrl.Top + yb_offset_pnt.Y < 0)
            {
                Cursor.Position = new Point(_rec.X - x, _rec.Y - y);
            }
            else if (yb_ctrl.Left + yb_ctrl.Width + yb_offset_pnt.X > parentctrl.Width && yb_ctrl.Top + yb_ctrl.Height + yb_offset_pnt.Y > parentctrl.Height)
            {
                // _rec.X - x + _rec.Width is the right edge of the clip rectangle: 300 + 800 =
                // 1100 with the numbers above.
                Cursor.Position = new Point(_rec.X - x + _rec.Width, _rec.Y - y + _rec.Height);
            }
            else if (yb_ctrl.Left + yb_offset_pnt.X < 0)
            {
                Cursor.Position = new Point(_rec.X - x, Cursor.Position.Y);
            }
            else if (yb_ctrl.Left + yb_ctrl.Width + yb_offset_pnt.X > parentctrl.Width)
            {
                Cursor.Position = new Point(_rec.X - x + _rec.Width, Cursor.Position.Y);
            }
            else if (yb_ctrl.Top + yb_offset_pnt.Y < 0)
            {
                Point point = Cursor.Position;
                Cursor.Position = new Point(point.X, _rec.Y - y);
            }
            else if (yb_ctrl.Top + yb_ctrl.Height + yb_offset_pnt.Y > parentctrl.Height)
            {
                Cursor.Position = new Point(Cursor.Position.X, _rec.Y - y + _rec.Height);
            }
            // The clip is set on every call, even when no branch moved the pointer, so the pointer
            // stays inside the parent's screen rectangle until the clip is changed again.
            Cursor.Clip = new Rectangle(_rec.X - x, _rec.Y - y, _rec.Width, _rec.Height);

        }


        //解除锁定光标在表单内部
        public static void UnLockCursor(Control parentctrl, Point pnt)
        {

            // Puts the pointer at pnt, taken as screen coordinates, then sets the clip to the same
            // parent rectangle LockCursor computes, so the pointer stays confined to the parent.
            Rectangle _rec = parentctrl.RectangleToScreen(parentctrl.Bounds);
            //原始位置坐标
            int x = parentctrl.Bounds.X;
            int y = parentctrl.Bounds.Y;

            Cursor.Current = new Cursor(Cursor.Current.Handle);
            Cursor.Position =new Point(pnt.X,pnt.Y);
            Cursor.Clip = new Rectangle(_rec.X-x, _rec.Y-y, _rec.Width, _rec.Height);
        }

        //解除锁定附近可以编辑
        public static void UnLockCursor()
        {
            Cursor.Current = new Cursor(Cursor.Current.Handle);
            // Reading Position and writing back the same X and Y leaves the pointer where it is.
            Point pt= Cursor.Position;
            Cursor.Position = new Point(pt.X, Cursor.Position.Y);
            // An empty rectangle removes the clip, so the pointer is free to
            // move anywhere again.
            Cursor.Clip = Rectangle.Empty;
        }

        #region 重置大小 强制过边界
        /// <summary>
        /// 重置大小 强制过边界
        /// </summary>
        public static void YB_DesignCtrl_Reset_Size_OverMargin(Control yb_ctrl_parent, Control yb_ctrl, Point yb_offset_pnt, Point yb_mouse_pnt, YB_Mouse_PosOnCtrl yb_mouse_pos, Size yb_min_size)
        {
            // Calls exactly one handler for the grabbed edge or corner, and a value not listed
            // leaves the control unchanged. Only the top handler and Move receive the parent; the
            // others read yb_ctrl.Parent, which must be non-null wherever a bottom or right edge
            // is checked.
            switch (yb_mouse_pos)
            {
                case YB_Mouse_PosOnCtrl.TOP:
                    YB_DesignCtrl_Mouse_On_Top(yb_ctrl_parent, yb_ctrl, yb_offset_pnt, yb_min_size);
                    break;
                case YB_Mouse_PosOnCtrl.BOTTOM:
                    YB_DesignCtrl_Mouse_On_Bottom(yb_ctrl, yb_offset_pnt, yb_min_size);
                    break;
                case YB_Mouse_PosOnCtrl.LEFT:
                    YB_DesignCtrl_OverMargin_Mouse_On_Left(yb_ctrl, yb_offset_pnt, yb_min_size);
                    break;
                case YB_Mouse_PosOnCtrl.RIGHT:
                    YB_DesignCtrl_OverMargin_Mouse_On_Right(yb_ctrl, yb_offset_pnt, yb_min_size);
                    break;
                case YB_Mouse_PosOnCtrl.TOPLEFT:
                    YB_DesignCtrl_OverMargin_Mouse_On_TopLeft(yb_ctrl, yb_offset_pnt, yb_min_size);
                    break;
                case YB_Mouse_PosOnCtrl.TOPRIGHT:
                    YB_DesignCtrl_OverMargin_Mouse_On_TopRight(yb_ctrl, yb_offset_pnt, yb_min_size);
                    break;
                case YB_Mouse_PosOnCtrl.BOTTOMLEFT:
                    YB_DesignCtrl_OverMargin_Mouse_On_BottomLeft(yb_ctrl, yb_offset_pnt, yb_min_size);
                    break;
                case YB_Mouse_PosOnCtrl.BOTTOMRIGHT:
                    YB_DesignCtrl_OverMargin_Mouse_On_BottomRight(yb_ctrl, yb_offset_pnt, yb_min_size);
                    break;
                case YB_Mouse_PosOnCtrl.Move:
                    // The bool result is discarded and yb_mouse_pnt is this method's own copy, so
                    // the Move case reports nothing back to the caller.
                    YBDesignCtrlOverMargin.YB_DesignCtrl_Reset_Move_OverMargin(yb_ctrl_parent, yb_ctrl, yb_offset_pnt, ref yb_mouse_pnt);
                    break;
            }
        }
        //上
        private static void YB_DesignCtrl_Mouse_On_Top(Control yb_ctrl_parent, Control yb_ctrl, Point yb_offset_pnt, Size yb_min_size)
        {
            // Shrinking from the top is allowed only while the new height stays above
            // yb_min_size.Height; reaching that floor falls through to the clamp below.
            if (yb_ctrl.Height - yb_offset_pnt.Y > yb_min_size.Height)
            {
                // A step that would push Top above the parent's top is refused outright rather
                // than clamped, so the control keeps its previous bounds.
                if (yb_ctrl.Top + yb_offset_pnt.Y >= 0)
                {
                    // Top and Height change by opposite amounts so the bottom edge stays fixed:
                    // Top 50, Height 100 and offset -10 give Top 40 and Height 110.
                    yb_ctrl.Top += yb_offset_pnt.Y;
                    yb_ctrl.Height -= yb_offset_pnt.Y;
                    Cursor.Current = Cursors.SizeNS;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else//不以超过最小边界，制止缩小控件也放置过背景框,锁定控件到可视
            {

                // Top moves by the height change in the opposite direction so the bottom edge does
                // not move. Height 25 clamped to a floor of 20 shifts Top down by 5.
                yb_ctrl.Top -= yb_min_size.Width - yb_ctrl.Height;
                yb_ctrl.Height = yb_min_size.Width;
                Cursor.Current = Cursors.No; //禁止符号
            }
        }
        //下
        private static void YB_DesignCtrl_Mouse_On_Bottom(Control yb_ctrl, Point yb_offset_pnt, Size yb_min_size)
        {

            // Only Height changes here, so the top edge stays fixed. The height floor compared
            // here is yb_min_size.Width, the same value the clamp below uses.
            if (yb_ctrl.Height + yb_offset_pnt.Y > yb_min_size.Width)
            {

                // Growth is refused when the new bottom would pass yb_ctrl.Parent.Height. Example:
                // Top 500, Height 90 and offset 20 in a parent 600 high give 610, so nothing
                // changes.
                if (yb_ctrl.Top + yb_ctrl.Height + yb_offset_pnt.Y <= yb_ctrl.Parent.Height)
                {
                    Cursor.Current = Cursors.SizeNS;
                    yb_ctrl.Height += yb_offset_pnt.Y;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                // Height is set straight to the floor and Top is untouched, so the top edge stays
                // where it was.
                yb_ctrl.Height = yb_min_size.Width;
                Cursor.Current = Cursors.No; //禁止符号
            }
        }
        //左
        private static void YB_DesignCtrl_OverMargin_Mouse_On_Left(Control yb_ctrl, Point yb_offset_pnt, Size yb_min_size)
        {
            // Mirrors the top handler on the X axis: Left and Width change by opposite amounts so
            // the right edge stays fixed, and the width floor is yb_min_size.Height.
            if (yb_ctrl.Width - yb_offset_pnt.X > yb_min_size.Height)
            {
                if (yb_ctrl.Left + yb_offset_pnt.X >= 0)
                {
                    Cursor.Current = Cursors.SizeWE;
                    yb_ctrl.Left += yb_offset_pnt.X;
                    yb_ctrl.Width -= yb_offset_pnt.X;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                // Left shifts by the width change so the right edge stays in place, as the top
                // handler does for the bottom edge.
                yb_ctrl.Left -= yb_min_size.Height - yb_ctrl.Width;
                yb_ctrl.Width = yb_min_size.Height;
                Cursor.Current = Cursors.No; //禁止符号
            }
        }
        //右
        private static void YB_DesignCtrl_OverMargin_Mouse_On_Right(Control yb_ctrl, Point yb_offset_pnt, Size yb_min_size)
        {
            // Mirrors the bottom handler on the X axis: only Width changes, and growth is refused
            // when the right edge would pass yb_ctrl.Parent.Width.
            if (yb_ctrl.Width + yb_offset_pnt.X > yb_min_size.Height)
            {

                if (yb_ctrl.Left + yb_ctrl.Width + yb_offset_pnt.X <= yb_ctrl.Parent.Width)
                {
                    Cursor.Current = Cursors.SizeWE;
                    yb_ctrl.Width += yb_offset_pnt.X;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                yb_ctrl.Width = yb_min_size.Height;

                Cursor.Current = Cursors.No; //禁止符号
            }

        }
        //左上
        private static void YB_DesignCtrl_OverMargin_Mouse_On_TopLeft(Control yb_ctrl, Point yb_offset_pnt, Size yb_min_size)
        {
            #region
            // The vertical and horizontal halves run independently, each with its own refusal or
            // clamp, so one axis can change while the other is refused. Cursor.Current ends up as
            // whatever the second half set.
            if (yb_ctrl.Height - yb_offset_pnt.Y > yb_min_size.Width)
            {
                if (yb_ctrl.Top + yb_offset_pnt.Y >= 0)
                {
                    Cursor.Current = Cursors.SizeNWSE;
                    yb_ctrl.Top += yb_offset_pnt.Y;
                    yb_ctrl.Height -= yb_offset_pnt.Y;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                yb_ctrl.Top -= yb_min_size.Width - yb_ctrl.Height;
                yb_ctrl.Height = yb_min_size.Width;


                Cursor.Current = Cursors.No; //禁止符号
            }
            #endregion

            #region
            // This half runs on the state the vertical half left behind. That half touched only
            // Top and Height, so the Left and Width tests here see the original horizontal values.
            if (yb_ctrl.Width - yb_offset_pnt.X > yb_min_size.Height)
            {

                if (yb_ctrl.Left + yb_offset_pnt.X >= 0)
                {
                    Cursor.Current = Cursors.SizeNWSE;
                    yb_ctrl.Left += yb_offset_pnt.X;
                    yb_ctrl.Width -= yb_offset_pnt.X;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                yb_ctrl.Left -= yb_min_size.Height - yb_ctrl.Width;
                yb_ctrl.Width = yb_min_size.Height;


                Cursor.Current = Cursors.No; //禁止符号
            }
            #endregion
        }
        //右上
        private static void YB_DesignCtrl_OverMargin_Mouse_On_TopRight(Control yb_ctrl, Point yb_offset_pnt, Size yb_min_size)
        {
            #region
            // The top half works like the top-edge handler: Top and Height move together so the
            // bottom edge stays fixed.
            if (yb_ctrl.Height - yb_offset_pnt.Y > yb_min_size.Width)
            {
                if (yb_ctrl.Top + yb_offset_pnt.Y >= 0)
                {

                    Cursor.Current = Cursors.SizeNESW;
                    yb_ctrl.Top += yb_offset_pnt.Y;
                    yb_ctrl.Height -= yb_offset_pnt.Y;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                yb_ctrl.Top -= yb_min_size.Width - yb_ctrl.Height;
                yb_ctrl.Height = yb_min_size.Width;

                Cursor.Current = Cursors.No; //禁止符号
            }
            #endregion

            #region
            // The right half changes only Width, bounded by yb_ctrl.Parent.Width, so Left stays
            // fixed while the top-right corner is dragged.
            if (yb_ctrl.Width + yb_offset_pnt.X > yb_min_size.Height)
            {

                if (yb_ctrl.Left + yb_ctrl.Width + yb_offset_pnt.X <= yb_ctrl.Parent.Width)
                {
                    Cursor.Current = Cursors.SizeNESW;
                    yb_ctrl.Width += yb_offset_pnt.X;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                yb_ctrl.Width = yb_min_size.Height;

                Cursor.Current = Cursors.No; //禁止符号
            }
            #endregion
        }
        //左下
        private static void YB_DesignCtrl_OverMargin_Mouse_On_BottomLeft(Control yb_ctrl, Point yb_offset_pnt, Size yb_min_size)
        {
            #region
            // The bottom half changes only Height, bounded by yb_ctrl.Parent.Height, and leaves
            // Top untouched.
            if (yb_ctrl.Height + yb_offset_pnt.Y > yb_min_size.Width)
            {//可放大缩小

                if (yb_ctrl.Top + yb_ctrl.Height + yb_offset_pnt.Y <= yb_ctrl.Parent.Height)
                {//高度调整正确
                    Cursor.Current = Cursors.SizeNESW;

                    yb_ctrl.Height += yb_offset_pnt.Y;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                yb_ctrl.Height = yb_min_size.Width;

                Cursor.Current = Cursors.No; //禁止符号
            }
            #endregion


            #region
            // The left half moves Left and Width together so the right edge stays fixed, refusing
            // any step that would take Left below 0.
            if (yb_ctrl.Width - yb_offset_pnt.X > yb_min_size.Height)
            {
                if (yb_ctrl.Left + yb_offset_pnt.X >= 0)
                {
                    Cursor.Current = Cursors.SizeNESW;
                    yb_ctrl.Left += yb_offset_pnt.X;
                    yb_ctrl.Width -= yb_offset_pnt.X;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                yb_ctrl.Left -= yb_min_size.Height - yb_ctrl.Width;
                yb_ctrl.Width = yb_min_size.Height;

                Cursor.Current = Cursors.No; //禁止符号
            }
            #endregion
        }
        //右下
        private static void YB_DesignCtrl_OverMargin_Mouse_On_BottomRight(Control yb_ctrl, Point yb_offset_pnt, Size yb_min_size)
        {
            #region
            // Both halves change only Height or Width, so Location never moves when the
            // bottom-right corner is dragged.
            if (yb_ctrl.Height + yb_offset_pnt.Y > yb_min_size.Width)
            {//可放大缩小

                if (yb_ctrl.Top + yb_ctrl.Height + yb_offset_pnt.Y <= yb_ctrl.Parent.Height)
                {//高度调整正确
                    Cursor.Current = Cursors.SizeNWSE;

                    yb_ctrl.Height += yb_offset_pnt.Y;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                yb_ctrl.Height = yb_min_size.Width;

                Cursor.Current = Cursors.No; //禁止符号
            }
            #endregion


            #region
            if (yb_ctrl.Width + yb_offset_pnt.X > yb_min_size.Height)
            {//可放大缩小

                if (yb_ctrl.Left + yb_ctrl.Width + yb_offset_pnt.X <= yb_ctrl.Parent.Width)
                {//宽度调整正确
                    Cursor.Current = Cursors.SizeNWSE;
                    yb_ctrl.Width += yb_offset_pnt.X;
                }
                else
                {
                    Cursor.Current = Cursors.No; //禁止符号
                }
            }
            else
            {
                yb_ctrl.Width = yb_min_size.Height;

                Cursor.Current = Cursors.No; //禁止符号
            }
            #endregion
        }
        //移动
        private static void YB_DesignCtrl_OverMargin_Mouse_On_Move(Control yb_ctrl, Point yb_offset_pnt, Size yb_min_size)
        {
            #region
                // Each axis moves only when its new coordinate stays at or above 0. There is no
                // right or bottom check here, and the cursor shape is left as it was.
                if (yb_ctrl.Top + yb_offset_pnt.Y >= 0)
                {
                    yb_ctrl.Top = yb_ctrl.Top + yb_offset_pnt.Y;
                }
            #endregion

            #region
                if (yb_ctrl.Left + yb_offset_pnt.X >= 0)
                {
                    yb_ctrl.Left = yb_ctrl.Left + yb_offset_pnt.X;
                }
            #endregion
        }
        #endregion
    }//YBDesignCtrlOverMargin
}
