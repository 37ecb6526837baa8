// Stand-in for the DevExpress grid (not served), built on a DataGridView with only the members that
// xfDownloadProgress's Designer uses: the bound rows in the main view's visible columns, read-only,
// and with ShowFooter a footer line with the columns' Count summaries.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly Label footer = new Label();

        public GridControl()
        {
            ViewCollection = new List<BaseView>();
            grid.Dock = DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            footer.Dock = DockStyle.Bottom;
            footer.Visible = false;
            Controls.Add(grid);
            Controls.Add(footer);
        }

        /// <summary>
        /// Only EndInit reads this. Setting it afterwards rebinds nothing in this stub, while the
        /// DevExpress grid rebinds on each set.
        /// </summary>
        public object DataSource { get; set; }

        public BaseView MainView { get; set; }

        public List<BaseView> ViewCollection { get; private set; }

        public void BeginInit()
        {
        }

        /// <summary>Lays out the main view's columns and binds the rows.</summary>
        public void EndInit()
        {
            GridView view = (GridView)MainView;
            // Visible and VisibleIndex are independent here. In DevExpress, setting VisibleIndex
            // to 0 or more also shows the column, and hiding a column sets its index to -1.
            List<GridColumn> columns = view.Columns.FindAll(c => c.Visible);
            columns.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            grid.Columns.Clear();
            foreach (GridColumn column in columns)
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn() { Name = column.Name, DataPropertyName = column.FieldName, HeaderText = column.Caption, Width = column.Width });
            }
            grid.ReadOnly = view.OptionsBehavior.ReadOnly || !view.OptionsBehavior.Editable;
            grid.MultiSelect = view.OptionsSelection.MultiSelect;
            grid.SelectionMode = view.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            footer.Visible = view.OptionsView.ShowFooter;
            grid.DataSource = DataSource;
            IBindingList rows = DataSource as IBindingList;
            if (rows != null)
            {
                rows.ListChanged += delegate { UpdateFooter(rows.Count); };
            }
            UpdateFooter(rows != null ? rows.Count : 0);
        }

        private void UpdateFooter(int count)
        {
            GridView view = (GridView)MainView;
            List<string> summaries = new List<string>();
            foreach (GridColumn column in view.Columns)
            {
                // Only Count summaries are computed, from the bound list's row count. The
                // DevExpress grid also offers Sum, Min, Max, Average and custom summaries.
                if (column.SummaryItem.SummaryType == DevExpress.Data.SummaryItemType.Count)
                {
                    summaries.Add(string.Format(column.SummaryItem.DisplayFormat ?? "{0}", count));
                }
            }
            footer.Text = string.Join("    ", summaries.ToArray());
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }

        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public enum ShowFilterPanelMode
    {
        Default,
        Never
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        public GridView()
        {
            Columns = new List<GridColumn>();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsFilter = new GridOptionsFilter();
            OptionsSelection = new GridOptionsSelection();
            OptionsView = new GridOptionsView();
        }

        public List<GridColumn> Columns { get; private set; }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsCustomization OptionsCustomization { get; private set; }

        public GridOptionsFilter OptionsFilter { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        public GridOptionsView OptionsView { get; private set; }
    }

    public class GridOptionsBehavior
    {
        public GridOptionsBehavior()
        {
            Editable = true;
        }

        public bool AllowIncrementalSearch { get; set; }

        public bool AutoSelectAllInEditor { get; set; }

        public bool Editable { get; set; }

        public bool ReadOnly { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }

        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class GridOptionsView
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowGroupPanel { get; set; }
    }

    public enum GridMultiSelectMode
    {
        RowSelect,
        CellSelect
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public GridColumn()
        {
            SummaryItem = new GridSummaryItem();
        }

        public string Caption { get; set; }

        public string FieldName { get; set; }

        public string Name { get; set; }

        public GridSummaryItem SummaryItem { get; private set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }

        public int Width { get; set; }
    }

    public class GridSummaryItem
    {
        public string DisplayFormat { get; set; }

        public DevExpress.Data.SummaryItemType SummaryType { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType
    {
        None,
        Count
    }
}
