/*
 * Lets a DataGridView column edit dates and times with a DateTimePicker. The column passes a
 * CalendarCell to the grid as its cell template, and CalendarEditingControl is the picker that
 * implements IDataGridViewEditingControl. Values enter the picker through
 * EditingControlFormattedValue and leave it as Value.ToString(). Each change of Value marks the
 * grid's current cell dirty, so the grid takes the edited value.
 */
using System;
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.ExControl
{
    /// <summary>
    /// DataGridViewで日付・時刻を編集する列
    /// </summary>
    public class CalendarColumn : DataGridViewColumn
    {
        /// <summary>
        /// The grid creates every cell in this column from the CalendarCell passed here as the cell
        /// template.
        /// </summary>
        public CalendarColumn() : base(new CalendarCell())
        {
        }
    }

    /// <summary>
    /// CalendarCellの編集コントロール。日付列と時刻列は一つの日時を共有するため、値は日付と時刻を併せた文字列で受け渡す
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private bool valueChanged = false;
        private int rowIndex;

        /// <summary>
        /// Both the getter's ToString() and the setter's DateTime.Parse use the current culture. A
        /// string that cannot be parsed throws FormatException. A value that is neither DateTime
        /// nor string, including null, leaves Value unchanged.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get { return this.Value.ToString(); }
            set
            {
                if (value is DateTime)
                {
                    this.Value = (DateTime)value;
                }
                else if (value is string)
                {
                    this.Value = DateTime.Parse((string)value);
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with Keys.KeyCode drops Shift, Ctrl and Alt, so Shift+Left also stays with
            // the picker. Navigation keys always go to the picker; other keys go to it only when
            // the grid does not claim them.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        /// <summary>
        /// Setting valueChanged and calling NotifyCurrentCellDirty tells the grid the cell has an
        /// uncommitted edit. The null check covers value changes made while no grid is attached.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            valueChanged = true;
            if (this.EditingControlDataGridView != null)
            {
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
            base.OnValueChanged(eventargs);
        }
    }
}
