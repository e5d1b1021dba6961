/*
 * Drop-down grid of priority levels 1 to 5. Each row shows an image from EventHelper.LevelImgLs
 * and a "N级" label, and the bare number sits in a hidden third column. BindData fills the rows and
 * preselects the first one. Next and ToHomeEnd move the selection for keyboard use, and a click
 * stores the clicked level and raises Selected. Callers read SelectStr for the chosen level.
 */
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Selvetix.dorviRo.WinPc.WinUI.Events
{
    [DefaultEvent("Selected"), ToolboxItem(false)]
    public sealed class UcPriorSimplePopup : UserControl, IAutoPopup
    {
        private IContainer components = null;
        private DataGridView dvUser;
        private DataGridViewImageColumn colImg;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colStr;

        private string _selectStr = "";

        public event EventHandler Selected;

        public UcPriorSimplePopup()
        {
            InitializeComponent();
        }

        public string SelectStr
        {
            get { return _selectStr; }
        }

        /// <summary>
        /// Moves n rows from the current selection, jumping to the far end on overshoot. With 5
        /// rows, index 4 plus 1 goes to 0, and index 0 minus 1 goes to 4.
        /// </summary>
        public void Next(int n)
        {
            int rc = dvUser.Rows.Count;
            if (rc < 1) return;
            int i = dvUser.SelectedRows[0].Index;
            i = i + n;

            if (i < 0)
                i = rc - 1;
            if (i >= rc)
                i = 0;

            dvUser.Rows[i].Selected = true;
            // Cells[2] is the hidden colStr column, which holds the plain level number.
            this._selectStr = dvUser.Rows[i].Cells[2].Value.ToString();
            // Scrolls only when the new row is off screen.
            if (!dvUser.Rows[i].Displayed)
                dvUser.FirstDisplayedScrollingRowIndex = i;
        }

        public void ToHomeEnd(bool isHome)
        {
            int rc = dvUser.Rows.Count;
            if (rc < 1) return;
            int i = isHome ? 0 : rc - 1;
            dvUser.Rows[i].Selected = true;
            this._selectStr = dvUser.Rows[i].Cells[2].Value.ToString();
            if (!dvUser.Rows[i].Displayed)
                dvUser.FirstDisplayedScrollingRowIndex = i;
        }

        public void BindData(string key)
        {
            dvUser.SuspendLayout();
            dvUser.Rows.Clear();
            // Levels 1 to 5 use images 0 to 4, so the image list needs at least five entries.
            for (int i = 1; i < 6; i++)
            {
                string v = i.ToString();
                // An empty key lists all five levels, a key of "3" lists one row, and any other
                // key lists none.
                if ((key == string.Empty) || (v == key))
                    dvUser.Rows.Add(new object[]{EventHelper.LevelImgLs.Images[i - 1]//colImg
									               ,v +"级"//colName
									            ,v});//colStr                    
            }
            dvUser.ResumeLayout();
            if (dvUser.Rows.Count < 1)
            {
                this._selectStr = "";
                return;
            }

            this._selectStr = dvUser.Rows[0].Cells[2].Value.ToString();
            // Rows are 23 px high, per RowTemplate.Height, and the total is capped at 210 px: five
            // rows give 115 and one row gives 23. Height is not changed when no rows match.
            int rh = dvUser.Rows.Count * 23;
            this.Height = rh > 210 ? 210 : rh;
        }

        private void dvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // MultiSelect is off, so at most one full row is selected.
            if (dvUser.SelectedRows.Count < 1)
                return;
            _selectStr = dvUser.SelectedRows[0].Cells[2].Value.ToString();
            if (Selected != null)
                Selected(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.dvUser = new DataGridView();
            this.colImg = new DataGridViewImageColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.colStr = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dvUser)).BeginInit();
            this.SuspendLayout();
            // 
            // dvUser
            // 
            this.dvUser.AllowUserToAddRows = false;
            this.dvUser.AllowUserToDeleteRows = false;
            this.dvUser.AllowUserToResizeColumns = false;
            this.dvUser.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            this.dvUser.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dvUser.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dvUser.BackgroundColor = Color.White;
            this.dvUser.BorderStyle = BorderStyle.None;
            this.dvUser.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dvUser.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dvUser.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvUser.ColumnHeadersVisible = false;
            this.dvUser.Columns.AddRange(new DataGridViewColumn[] {
            this.colImg,
            this.colName,
            this.colStr});
            this.dvUser.Dock = DockStyle.Fill;
            this.dvUser.Location = new Point(0, 0);
            this.dvUser.MultiSelect = false;
            this.dvUser.Name = "dvUser";
            this.dvUser.ReadOnly = true;
            this.dvUser.RowHeadersVisible = false;
            this.dvUser.RowTemplate.Height = 23;
            this.dvUser.ScrollBars = ScrollBars.Vertical;
            this.dvUser.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dvUser.Size = new Size(66, 141);
            this.dvUser.TabIndex = 6;
            this.dvUser.CellClick += new DataGridViewCellEventHandler(this.dvUser_CellClick);
            // 
            // colImg
            // 
            this.colImg.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colImg.FillWeight = 10.15228F;
            this.colImg.HeaderText = "Column1";
            this.colImg.ImageLayout = DataGridViewImageCellLayout.Stretch;
            this.colImg.MinimumWidth = 10;
            this.colImg.Name = "colImg";
            this.colImg.ReadOnly = true;
            this.colImg.Resizable = DataGridViewTriState.False;
            this.colImg.Width = 10;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Padding = new Padding(5, 0, 0, 0);
            this.colName.DefaultCellStyle = dataGridViewCellStyle2;
            this.colName.FillWeight = 189.8477F;
            this.colName.HeaderText = "colName";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colStr
            // 
            this.colStr.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colStr.DefaultCellStyle = dataGridViewCellStyle3;
            this.colStr.HeaderText = "colStr";
            this.colStr.MinimumWidth = 50;
            this.colStr.Name = "colStr";
            this.colStr.ReadOnly = true;
            this.colStr.Resizable = DataGridViewTriState.False;
            this.colStr.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colStr.Visible = false;
            this.colStr.Width = 50;
            // 
            // UcPriorSimplePopup
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.dvUser);
            this.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Name = "UcPriorSimplePopup";
            this.Size = new Size(66, 141);
            ((ISupportInitialize)(this.dvUser)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
