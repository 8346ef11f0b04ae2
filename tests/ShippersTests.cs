/*
 * Exercises the list, filter, edit, validation, insert and lookup paths against the database named
 * by PSG_DB. xUnit builds a new instance per test, so the constructor resets the table before each
 * test.
 */
using System.Windows.Forms;
using Npgsql;
using PsgBase;
using Xunit;

public class ShippersTests {

public ShippersTests() {
     // Restarting identity gives the seed rows keys 1 and 2 and the next insert key 3.
     Sql("TRUNCATE shippers RESTART IDENTITY; INSERT INTO shippers (companyname, phone) VALUES ('Speedy Express', '5035559831'), ('United Package', '5035553199')");
}

/// <summary>
/// ExecuteScalar returns the first column of the first row.
/// </summary>
static object Sql(string sql) {
     using (NpgsqlConnection c = new NpgsqlConnection(Base.Db)) {
          c.Open();
          return new NpgsqlCommand(sql, c).ExecuteScalar();
     }
}

static psgTextBox Find(Form f, string name) {
     // Searches nested controls; indexing throws when nothing matches.
     return (psgTextBox) f.Controls.Find(name, true)[0];
}

[Fact]
public void ListShowsRowsAndCaptions() {
     ViewGrid g = new ViewGrid(typeof(Shippers.Shippers));
     g.Show();
     Assert.Equal("Shipper", g.Text);
     Assert.Equal("Phone numbers", g.grid.Columns[1].HeaderText);
     Assert.Equal(150, g.grid.Columns[1].Width);
     Assert.Equal(2, g.grid.Rows.Count);
     Assert.Equal("Speedy Express", g.grid.Rows[0].Cells[0].Value);
}

[Fact]
public void FiltersNarrowTheList() {
     ViewGrid g = new ViewGrid(typeof(Shippers.Shippers));
     g.Show();
     Control company = g.Controls.Find("companyname", true)[0];
     // Both rows stay because DataTable comparisons ignore case by default, so "E" also matches a
     // lowercase e.
     company.Text = "E";
     Assert.Equal(2, g.grid.Rows.Count);
     g.Controls.Find("phone", true)[0].Text = "3199";
     Assert.Equal("United Package", g.grid.Rows[0].Cells[0].Value);
     Assert.Equal(1, g.grid.Rows.Count);
     // Filter escapes the quote and brackets, so the text is matched literally and finds nothing
     // instead of breaking the expression.
     company.Text = "o'b[*";
     Assert.Equal(0, g.grid.Rows.Count);
}

[Fact]
public void OpenEditAndSave() {
     ViewGrid g = new ViewGrid(typeof(Shippers.Shippers));
     // Choose does not return the editor, so the newest open form is taken; index 1 is the row
     // with key 2.
     g.Choose(g.data.DefaultView[1]);
     Base f = (Base) Application.OpenForms[Application.OpenForms.Count - 1];
     Assert.Equal("United Package", Find(f, "edShipper").Text);
     Find(f, "edPhone").Text = "(503) 555-0000";
     Assert.True(f.Save());
     // Closing a form opened with Show disposes it.
     Assert.True(f.IsDisposed);
     Assert.Equal("(503) 555-0000", Sql("SELECT phone FROM shippers WHERE shipperid = 2"));
}

[Fact]
public void RulesRefuseWithoutSaving() {
     Base f = new ViewGrid(typeof(Shippers.Shippers)).Open(1);
     psgTextBox phone = Find(f, "edPhone"), company = Find(f, "edShipper");
     phone.PsgNumeric = true;
     phone.Text = "12ab";
     // Each refused save leaves the database unchanged, which the final query confirms.
     Assert.False(f.Save());
     Assert.NotEqual("", f.errors.GetError(phone));
     phone.Text = "12";
     company.PsgNotNull = true;
     company.Text = "";
     Assert.False(f.Save());
     company.PsgRegEx = "^[A-Z]";
     company.Text = "lower";
     Assert.False(f.Save());
     Assert.Equal("5035559831", Sql("SELECT phone FROM shippers WHERE shipperid = 1"));
}

[Fact]
public void NewShipperIsInserted() {
     ViewGrid g = new ViewGrid(typeof(Shippers.Shippers));
     // A null id yields a blank row, which Save inserts as key 3.
     Base f = g.Open(null);
     Find(f, "edShipper").Text = "Rapid Cargo";
     Assert.True(f.Save());
     Assert.Equal("Rapid Cargo", Sql("SELECT companyname FROM shippers WHERE shipperid = 3"));
     Assert.Equal(3, g.grid.Rows.Count);
}

[Fact]
public void LookupReturnsKeyAndDisplay() {
     LookupGrid l = new LookupGrid(typeof(Shippers.Shippers));
     l.Choose(l.data.DefaultView[1]);
     Assert.Equal(2, l.Key);
     Assert.Equal("United Package", l.Display);
     Assert.Equal(DialogResult.OK, l.DialogResult);
}
}
