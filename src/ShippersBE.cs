/*
 * Defines a typed table named shippers with an integer shipperid column and string companyname and
 * phone columns, each kept as a field for binding.
 */
using System.Data;

namespace ShippersBE {

public class ShippersDataTable : DataTable {
     public DataColumn shipperidColumn, companynameColumn, phoneColumn;

public ShippersDataTable() : base("shippers") {
     shipperidColumn = Columns.Add("shipperid", typeof(int));
     companynameColumn = Columns.Add("companyname", typeof(string));
     phoneColumn = Columns.Add("phone", typeof(string));
}

/// <summary>
/// NewRow goes through this override, so rows created by the table are ShippersRow.
/// </summary>
protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
     return new ShippersRow(builder);
}
}

public class ShippersRow : DataRow {
public ShippersRow(DataRowBuilder builder) : base(builder) {
}
}
}
