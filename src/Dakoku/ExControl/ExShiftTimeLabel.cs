/*
 * A label shows one shift's time span on an ExShiftTimePicture container and lets the user drag it
 * or either edge with the mouse. SetData places and colours it through the container's calcLabel
 * and KINMU_COLOR. A press picks a drag mode from where it lands, each move clamps the new
 * position with checkPointRange, and calcTime turns the pixel change back into start and end
 * times. Mouse up saves the record through CShift.UpdShift. The context menu deletes the shift or
 * opens FormTimeEdit, bounded by the neighbouring shifts. ShiftContainer must be set before
 * SetData or any mouse handling, since both dereference _container.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.Forms;

namespace jp.dip.pellara.Dakoku.ExControl
{
	class ExShiftTimeLabel : Label
	{
        /// <summary>
        /// The shift shown here; dragging edits it in place and mouse up writes it back.
        /// </summary>
        private jp.dip.pellara.Dakoku.Data.ShiftInfo _shift_info;
        /// <summary>
        /// Row passed to calcLabel after subtracting the vertical offset.
        /// </summary>
        private int _row;
        /// <summary>
        /// Pointer X inside the label at the press; move mode measures displacement from it.
        /// </summary>
        private int _mouseX;
        /// <summary>
        /// 0 drags the left edge, 1 moves the whole label, 2 drags the right edge.
        /// </summary>
        private int _mouseMode;
        private Boolean _MouseDn;
        /// <summary>
        /// Left as of the last time calculation; calcTime shifts the start by the difference
        /// between it and the current Left.
        /// </summary>
        private int _SelectPos;

        private jp.dip.pellara.Dakoku.Data.CShift _objShift = new Data.CShift();
        private ExShiftTimePicture _container;
        private CDbConfig _objConf = new CDbConfig();
        private ContextMenuStrip mnuContext;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem mnuDel;
        private ToolStripMenuItem mnuDet;
        private ToolStripSeparator mnuSep;

        public ExShiftTimeLabel()
		{
            InitializeComponent();

			return;
		}
        public ExShiftTimePicture ShiftContainer
        {
            get { return _container; }
            set { _container = value; }
        }
        /// <summary>
        /// Sets the owner, records the current Left as the reference position and stores the id
        /// that AddShift returns for the new record.
        /// </summary>
        public void InitData(DakokuCom.PROFILE_TYPE target_type,
                             Int32 target_id)
        {
            _shift_info.target_type = target_type;
            _shift_info.target_id = target_id;
            _SelectPos = this.Left;

            _shift_info.shift_id = _objShift.AddShift(_shift_info);
            return;
        }
        /// <summary>
        /// pos is the vertical offset, so the label lands on row minus pos; the text is refreshed
        /// here but not in the other overloads.
        /// </summary>
        public void SetData(jp.dip.pellara.Dakoku.Data.ShiftInfo si, Int32 row, int pos)
        {
            _shift_info = si;
            _row = row;

            Rectangle rect = _container.calcLabel(row - pos,
                                                  _shift_info.dt_kaishi_datetime,
                                                  _shift_info.dt_syuryo_datetime);
            this.Location = rect.Location;
            this.Size = rect.Size;
            // One pixel is added to each dimension, so a zero-width rectangle from calcLabel
            // becomes width 1, which the check below hides.
            this.Width = this.Width + 1;
            this.Height = this.Height + 1;

            this.BackColor = _container.KINMU_COLOR[(int)(_shift_info.kinmu_kbn)];
            setText();

            if (this.Width == 1)
            {
                this.Visible = false;
                return;
            }
            this.Visible = true;
            return;
        }
        /// <summary>
        /// Repositions after a vertical offset change, keeping the stored row and text.
        /// </summary>
        public void SetData(int vpos)
        {
            Rectangle rect = _container.calcLabel(_row - vpos,
                                                  _shift_info.dt_kaishi_datetime,
                                                  _shift_info.dt_syuryo_datetime);
            this.Location = rect.Location;
            this.Size = rect.Size;
            this.Width = this.Width + 1;
            this.Height = this.Height + 1;

            this.BackColor = _container.KINMU_COLOR[(int)((int)_shift_info.kinmu_kbn)];

            if (this.Width == 1)
            {
                this.Visible = false;
                return;
            }
            this.Visible = true;
            return;
        }
        /// <summary>
        /// Recomputes only Left and Width, keeping Top and Height; used after the detail dialog
        /// changes the times.
        /// </summary>
        public void SetData()
        {
            Rectangle rect = _container.calcLabel(0,
                                                  _shift_info.dt_kaishi_datetime,
                                                  _shift_info.dt_syuryo_datetime);

            this.Left = rect.Left;
            this.Width = rect.Width + 1;

            this.BackColor = _container.KINMU_COLOR[(int)(_shift_info.kinmu_kbn)];
            if (this.Width == 1)
            {
                this.Visible = false;
                return;
            }
            this.Visible = true;
            return;
        }

        /// <summary>
        /// A temporary label is built only for its CShift object and disposed when the lookup
        /// returns.
        /// </summary>
        public static ShiftInfo[] getUnderShift(DakokuCom.PROFILE_TYPE target_type,
                                                Int32 target_id,
                                                DateTime tm)
        {
            using (ExShiftTimeLabel obj = new ExShiftTimeLabel())
            {
                return obj._objShift.GetLowerShift(target_type, target_id, tm);
            }
        }
        public static ShiftInfo[] getOverShift(DakokuCom.PROFILE_TYPE target_type,
                                               Int32 target_id,
                                               DateTime tm)
        {
            using (ExShiftTimeLabel obj = new ExShiftTimeLabel())
            {
                return obj._objShift.GetUpperShift(target_type, target_id, tm);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuContext.SuspendLayout();
            this.SuspendLayout();
            // mnuContext
            this.mnuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDel,
            this.mnuSep,
            this.mnuDet});
            this.mnuContext.Name = "mnuContext";
            this.mnuContext.Size = new System.Drawing.Size(169, 70);
            // mnuDel
            this.mnuDel.Name = "mnuDel";
            this.mnuDel.Size = new System.Drawing.Size(168, 22);
            this.mnuDel.Text = "削除";
            this.mnuDel.Click += new System.EventHandler(this.mnuDel_Click);
            // mnuDet
            this.mnuDet.Name = "mnuDet";
            this.mnuDet.Size = new System.Drawing.Size(168, 22);
            this.mnuDet.Text = "詳細...";
            this.mnuDet.Click += new System.EventHandler(this.mnuDet_Click);
            // mnuSep
            this.mnuSep.Name = "mnuSep";
            this.mnuSep.Size = new System.Drawing.Size(165, 6);
            this.mnuContext.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void setText()
        {
            this.Text = string.Format("{0:G} - {1:G}",
                                      _shift_info.dt_kaishi_datetime,
                                      _shift_info.dt_syuryo_datetime);

            return;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            return;
        }
        /// <summary>
        /// Restores the arrow, since OnMouseMove sets resize or move cursors.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Cursor = Cursors.Arrow;
            return;
        }
        /// <summary>
        /// A right press only opens the menu and starts no drag. Edge zones are 10 px wide: with
        /// Width 100, X above 88 gives mode 2, X below 10 gives mode 0, otherwise mode 1.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                Point pt = this.PointToScreen(new Point(e.X,e.Y));
                mnuContext.Show(pt);
                return;
            }

            this._SelectPos = this.Left;
            this._mouseX = e.X;

            if ((this.Width - 2 - 10 < e.X))
            {
                this._mouseMode = 2;
            }
            else if((10 > e.X))
            {
                this._mouseMode = 0;
            }
            else
            {
                this._mouseMode = 1;
            }

            // These three calls run in this order before dragging; their results are not read
            // here, so any effect stays in the container.
            _container.getLowerLimit(_shift_info.target_type,
                                     _shift_info.target_id,
                                     _shift_info.dt_kaishi_datetime,
                                     _shift_info.kinmu_kbn);
            _container.getUpperLimit(_shift_info.target_type,
                                     _shift_info.target_id,
                                     _shift_info.dt_syuryo_datetime,
                                     _shift_info.kinmu_kbn);
            _container.updLabelLimit(this._mouseMode,
                                     this.Left,
                                     this.Right);

            this._MouseDn = true;

            return;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Cursor hints use the same edge zones as OnMouseDown and apply only while no button
            // is held.
            if ((!_MouseDn && (this.Width - 2 - 10 < e.X)))
            {
                this.Cursor = Cursors.SizeWE;
            }
            else if ((!_MouseDn && (10 > e.X)))
            {
                this.Cursor = Cursors.SizeWE;
            }
            else if ((!_MouseDn))
            {
                this.Cursor = Cursors.SizeAll;
            }

            if (!_MouseDn)
            {
                return;
            }

            switch (_mouseMode)
            {
                case 0:
                    // e.X is relative to the label, so Left + e.X is the pointer in container
                    // coordinates. Example: Left 100, Width 50, e.X -20 gives newLeft 80 and Width
                    // 70, keeping the right edge fixed.
                    int newLeft = _container.checkPointRange(this.Left + e.X);
                    this.Width = this.Width + (this.Left - newLeft);
                    this.Left = newLeft;
                    break;
                case 1:
                    // Moves by the pointer's displacement since the press; Width is unchanged.
                    this.Left = _container.checkPointRange(this.Left + (e.X - this._mouseX));
                    break;
                case 2:
                    // Puts the right edge under the pointer: Left 100 and e.X 60 give Width 61.
                    this.Width = _container.checkPointRange(this.Left + e.X) - this.Left + 1;
                    break;
                default:
                    break;
            }

            // The reference position is reset after calcTime so the next move adds only its own
            // change.
            calcTime();
            this._SelectPos = this.Left;

            return;
        }
        /// <summary>
        /// Runs after every release, whichever button, so the record is written even when nothing
        /// was dragged.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this._MouseDn = false;
            updateData();

            return;
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            if (e.Button == MouseButtons.Left)
            {
                mnuDet_Click(null, null);
            }

            return;
        }
        /// <summary>
        /// The start moves by the rounded minutes of the Left change. The end is then start plus
        /// the minutes of the whole Width, including the extra pixel, so the duration follows the
        /// width rather than the old end. Example: _SelectPos 120, Left 100 gives dist 20, and the
        /// start moves back by convertPixelToTime of 20.
        /// </summary>
        private void calcTime()
        {
            Int64 iTime = 0;

            int dist;

            if (this._SelectPos > this.Left)
            {
                dist = this._SelectPos - this.Left;
                iTime = _container.convertPixelToTime(ExShiftBasePicture.ROUND_TYPE.RT_ROUND,
                                                      dist);

                this._shift_info.dt_kaishi_datetime =
                    this._shift_info.dt_kaishi_datetime.AddMinutes(-iTime);
            }
            else if (this._SelectPos < this.Left)
            {
                dist = this.Left - this._SelectPos;
                iTime = _container.convertPixelToTime(ExShiftBasePicture.ROUND_TYPE.RT_ROUND,
                                                   dist);
                this._shift_info.dt_kaishi_datetime =
                    this._shift_info.dt_kaishi_datetime.AddMinutes(iTime);
            }

            iTime = _container.convertPixelToTime(ExShiftBasePicture.ROUND_TYPE.RT_ROUND,
                                                   this.Width);

            this._shift_info.dt_syuryo_datetime =
                this._shift_info.dt_kaishi_datetime.AddMinutes(iTime);

            setText();
            return;
        }
        private void updateData()
        {
            this._objShift.UpdShift(this._shift_info);

            return;
        }

        /// <summary>
        /// Cancel leaves everything as is. A positive count from DeleteShift removes the label from
        /// the container; otherwise an error is shown and the label stays.
        /// </summary>
        private void mnuDel_Click(object sender, EventArgs e)
        {
            DialogResult ret;

            ret = MessageBox.Show("削除しますか？",
                                this.Text,
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question);

            if (ret == DialogResult.Cancel)
            {
                return;
            }

            if (this._objShift.DeleteShift(this._shift_info) > 0)
            {
                //更新成功時はControlを削除して終了
                MessageBox.Show("削除しました。",
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                this._container.Controls.Remove(this);
            }
            else
            {
                MessageBox.Show("失敗しました。",
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The allowed range starts as the configured span and narrows to the end of the shift
        /// below and the start of the shift above. Their kinds are passed along, and remain unknown
        /// when no neighbour exists.
        /// </summary>
        private void mnuDet_Click(object sender, EventArgs e)
        {
            DateTime min_date = new DateTime();
            DateTime max_date = new DateTime();
            // Overwrites both default dates through the ref parameters.
            _objConf.GetDakokuDateSpan(ref min_date, ref max_date);

            DakokuCom.KINMU_KBN prev_kbn = DakokuCom.KINMU_KBN.KINMU_KBN_UNKOWN;
            ShiftInfo[] si;
            si = _objShift.GetLowerShift(this._shift_info.target_type,
                                                        this._shift_info.target_id,
                                                        this._shift_info.dt_kaishi_datetime);

            if (si.Length > 0)
            {
                // Only the first returned shift is used.
                min_date = si[0].dt_syuryo_datetime;
                prev_kbn = si[0].kinmu_kbn;
            }

            DakokuCom.KINMU_KBN next_kbn = DakokuCom.KINMU_KBN.KINMU_KBN_UNKOWN;
            si = _objShift.GetUpperShift(this._shift_info.target_type,
                                                        this._shift_info.target_id,
                                                        this._shift_info.dt_syuryo_datetime);
            if (si.Length > 0)
            {
                max_date = si[0].dt_kaishi_datetime;
                next_kbn = si[0].kinmu_kbn;
            }

            FormTimeEdit frm = new FormTimeEdit();
            frm.ShiftInfo = this._shift_info;
            frm.SetLimit(min_date, prev_kbn, max_date, next_kbn);

            DialogResult dr = frm.ShowDialog();
            frm.Dispose();
            if (dr == DialogResult.OK)
            {
                // A shift_id of 0 coming back from the dialog means the shift was deleted, so the
                // label is removed.
                if (frm.ShiftInfo.shift_id == 0)
                {
                    //削除
                    this._container.Controls.Remove(this);
                    return;
                }
                this._shift_info = frm.ShiftInfo;
                // SetData() leaves the text alone, hence the separate setText call.
                SetData();
                setText();
            }
        }
    }
}
