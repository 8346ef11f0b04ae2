/*
 * Provides a generic list-and-edit framework over PostgreSQL. ViewGrid instantiates a Base-derived
 * editor type as a template, lets its PsgView override add grid columns and filter boxes, and
 * loads rows from its PsgCommand. Opening a row creates a fresh editor of the same type, sets ID
 * and calls PsgStart before showing it. GetTables passes each recorded table's rows to PsgData and
 * then calls PsgBind. Save validates the bound boxes, writes the main table through the last
 * adapter, reloads the owning list and closes. LookupGrid reuses the list but records key and
 * display values instead of opening an editor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Npgsql;
using PsgIntl;

namespace PsgBase {

public class EditorClassAttribute : Attribute {}
public class ViewGridAttribute : Attribute {}

public interface IContext {
     string PsgFieldKey { get; set; }
     string PsgFieldDisplay { get; set; }
     string PsgCommand { get; set; }
     string PsgServerTableName { get; set; }
}

public class psgLabel : Label {
     public Intl PsgIntl;
}

public class psgTextBox : TextBox {
     public string PsgFieldKey, PsgValueKey, PsgFieldName, PsgRegEx, PsgServerTableName, PsgFieldType;
     public bool PsgNotNull, PsgNumeric;
}

public class Base : Form, IContext {
     public static string Db = Environment.GetEnvironmentVariable("PSG_DB");
     protected Panel panelAntet = new Panel();
     public Intl PsgIntl;
     public object ID;
     public string alias_name;
     public string PsgFieldKey { get; set; }
     public string PsgFieldDisplay { get; set; }
     public string PsgCommand { get; set; }
     public string PsgServerTableName { get; set; }
     public ViewGrid browser;
     public ErrorProvider errors = new ErrorProvider();
     /// <summary>
     /// Each entry is a table name and the id value to select by.
     /// </summary>
     List<object[]> tables = new List<object[]>();
     List<psgTextBox> edits = new List<psgTextBox>();
     /// <summary>
     /// Holds the adapter for the last table loaded in GetTables, which is the one Save writes
     /// through.
     /// </summary>
     NpgsqlDataAdapter adapter;
     DataTable main;

public Base() {
     Button save = new Button();
     save.Text = "Save";
     save.Dock = DockStyle.Bottom;
     save.Click += (s, e) => Save();
     panelAntet.Dock = DockStyle.Fill;
     Controls.Add(panelAntet);
     Controls.Add(save);
     // Called from the base constructor, so an override runs before any derived constructor body.
     PsgContext(this);
}

/// <summary>
/// ViewGrid creates editors through this constructor, so every editor type needs one that takes a
/// ViewGrid.
/// </summary>
public Base(ViewGrid _browser) : this() {
     browser = _browser;
}

public virtual void PsgContext(IContext context) {}
public virtual void PsgStart() {}
public virtual void PsgData(DataTable dt) {}
public virtual void PsgBind() {}
public virtual void PsgView() {}

/// <summary>
/// For example, Intl.Phone_numbers becomes "Phone numbers".
/// </summary>
public static string GetIntl(Intl id) {
     return id.ToString().Replace("_", " ");
}

public void AddTable(string name, object id, string type) {
     tables.Add(new object[] { name, id });
}

/// <summary>
/// alias_name is set before each PsgData call so the override can tell which table arrived. With a
/// null id the query compares with NULL, which matches no rows and yields an empty table.
/// </summary>
public void GetTables(Base form, bool bind) {
     foreach (object[] t in tables) {
          adapter = new NpgsqlDataAdapter("SELECT * FROM " + t[0] + " WHERE " + PsgFieldKey + " = @id", Db);
          adapter.SelectCommand.Parameters.AddWithValue("id", t[1] ?? DBNull.Value);
          DataTable dt = new DataTable();
          adapter.Fill(dt);
          alias_name = (string) t[0];
          form.PsgData(dt);
     }
     if (bind) form.PsgBind();
}

public DataTable SetMainData(DataTable dt, DataTable table) {
     table.Merge(dt);
     // An empty result, as for a new record, gets one blank row so bound boxes have something to
     // edit and Update inserts it.
     if (table.Rows.Count == 0) table.Rows.Add(table.NewRow());
     main = table;
     return table;
}

public void BindEdit(psgTextBox edit, DataColumn column) {
     // OnPropertyChanged pushes every keystroke into the row, and the edits list is what Save
     // validates.
     edit.DataBindings.Add("Text", column.Table, column.ColumnName, true, DataSourceUpdateMode.OnPropertyChanged);
     edits.Add(edit);
}

public void ColumnsView(DataColumn column, string caption, int width, ContentAlignment align, string style) {
     DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
     c.DataPropertyName = column.ColumnName;
     c.HeaderText = caption;
     c.Width = width;
     c.DefaultCellStyle.Alignment = (DataGridViewContentAlignment) align;
     // The grid does not generate columns, so only columns added here appear, matched to data by
     // DataPropertyName.
     browser.grid.Columns.Add(c);
}

public void FiltersView(DataColumn column, string caption, string value, int type, string mask, string style) {
     Label l = new Label();
     l.Text = caption;
     l.AutoSize = true;
     TextBox t = new TextBox();
     // The box name doubles as the column name in Filter's expression, and each change re-filters.
     t.Name = column.ColumnName;
     t.TextChanged += (s, e) => browser.Filter();
     browser.filters.Controls.Add(l);
     browser.filters.Controls.Add(t);
}

public bool Save() {
     bool ok = true;
     foreach (psgTextBox e in edits) {
          string t = e.Text, error = "";
          // Checks run in order required, digits only, then the box's pattern, and the first
          // failure wins. For example, "12ab" on a numeric box gives "Digits only", and empty text
          // skips the pattern check.
          if (e.PsgNotNull && t == "") error = "Required";
          else if (e.PsgNumeric && !Regex.IsMatch(t, "^[0-9]*$")) error = "Digits only";
          else if (t != "" && !Regex.IsMatch(t, e.PsgRegEx)) error = "Invalid value";
          // Setting an empty error clears any earlier marker on boxes that now pass.
          errors.SetError(e, error);
          ok &= error == "";
     }
     // A refused save returns before anything is written.
     if (!ok) return false;
     // Commits the pending edit on the bound row so Update sees it.
     BindingContext[main].EndCurrentEdit();
     // The builder attaches to the adapter and generates insert, update and delete commands from
     // its select.
     new NpgsqlCommandBuilder(adapter);
     adapter.Update(main);
     // Refreshes the list so saved or inserted rows show.
     browser.Reload();
     Close();
     return true;
}
}

public class ViewGrid : Form {
     public DataGridView grid = new DataGridView();
     public FlowLayoutPanel filters = new FlowLayoutPanel();
     public DataTable data = new DataTable();
     public Base editor;

/// <summary>
/// The editor instance only supplies caption, columns, filters and query; it is never shown itself.
/// </summary>
public ViewGrid(Type type) {
     Button add = new Button();
     add.Text = "New";
     add.Click += (s, e) => Open(null);
     filters.Controls.Add(add);
     filters.Dock = DockStyle.Top;
     filters.AutoSize = true;
     grid.Dock = DockStyle.Fill;
     grid.AllowUserToAddRows = false;
     grid.ReadOnly = true;
     grid.AutoGenerateColumns = false;
     grid.DataSource = data;
     // Row index -1 is the header; bound items are DataRowViews because the source is a DataTable.
     grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose((DataRowView) grid.Rows[e.RowIndex].DataBoundItem); };
     // The fill control is added before the top strip, so docking gives the strip its edge first
     // and the grid takes the rest.
     Controls.Add(grid);
     Controls.Add(filters);
     editor = (Base) Activator.CreateInstance(type, this);
     Text = editor.Text;
     editor.PsgView();
     Reload();
}

public void Reload() {
     // Refilling the same table keeps the grid binding and the current row filter.
     data.Clear();
     new NpgsqlDataAdapter("SELECT * FROM " + editor.PsgCommand, Base.Db).Fill(data);
}

public void Filter() {
     // The "1 = 1" seed lets every term start with AND. Quotes are doubled and [ ] * % are
     // bracketed so they match literally: "o'b[*" becomes LIKE '%o''b[[][*]%'.
     string f = "1 = 1";
     foreach (Control c in filters.Controls)
          if (c is TextBox && c.Text != "")
               f += " AND [" + c.Name + "] LIKE '%" + Regex.Replace(c.Text.Replace("'", "''"), @"[\[\]*%]", "[$0]") + "%'";
     data.DefaultView.RowFilter = f;
}

public virtual void Choose(DataRowView row) {
     Open(row[editor.PsgFieldKey]);
}

public Base Open(object id) {
     // Each open gets its own instance, so tables, edits and adapter are never shared; a null id
     // means a new record.
     Base f = (Base) Activator.CreateInstance(editor.GetType(), this);
     f.ID = id;
     f.PsgStart();
     f.Show();
     return f;
}
}

public class LookupGrid : ViewGrid {
     public object Key, Display;

public LookupGrid(Type _type) : base(_type) {
}

public override void Choose(DataRowView row) {
     Key = row[editor.PsgFieldKey];
     Display = row[editor.PsgFieldDisplay];
     // On a form shown with ShowDialog, setting DialogResult closes it.
     DialogResult = DialogResult.OK;
}
}
}
