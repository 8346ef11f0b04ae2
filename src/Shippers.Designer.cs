using System;
using System.Data;
using System.Drawing;
using PsgBase;
using ShippersBE;
using PsgIntl;
using System.Windows.Forms;


namespace Shippers {

[EditorClass()]
[ViewGrid()]
public class Shippers : PsgBase.Base {

private System.ComponentModel.IContainer components = null;

     private PsgBase.psgLabel label2;
     private PsgBase.psgLabel label1;
     private PsgBase.psgTextBox edPhone;
     private PsgBase.psgTextBox edShipper;
     protected override void Dispose(bool disposing)
     {
          if (disposing && (components != null))
          {
               components.Dispose();
          }
          base.Dispose(disposing);
     }

     /// <summary>
     /// Required method for Designer support - do not modify
     /// the contents of this method with the code editor.
     /// </summary>
     private void InitializeComponent()
     {
          this.label2 = new PsgBase.psgLabel();
          this.edPhone = new PsgBase.psgTextBox();
          this.label1 = new PsgBase.psgLabel();
          this.edShipper = new PsgBase.psgTextBox();
          this.panelAntet.SuspendLayout();
          this.SuspendLayout();
          // 
          // panelAntet
          // 
          this.panelAntet.Controls.Add(this.label2);
          this.panelAntet.Controls.Add(this.label1);
          this.panelAntet.Controls.Add(this.edPhone);
          this.panelAntet.Controls.Add(this.edShipper);
          this.panelAntet.Size = new System.Drawing.Size(348, 181);
          this.panelAntet.Controls.SetChildIndex(this.edShipper, 0);
          this.panelAntet.Controls.SetChildIndex(this.edPhone, 0);
          this.panelAntet.Controls.SetChildIndex(this.label1, 0);
          this.panelAntet.Controls.SetChildIndex(this.label2, 0);
          // 
          // label2
          // 
          this.label2.AutoSize = true;
          this.label2.Location = new System.Drawing.Point(35, 69);
          this.label2.Name = "label2";
          this.label2.PsgIntl = Intl.Phone_numbers;
          this.label2.Size = new System.Drawing.Size(38, 13);
          this.label2.TabIndex = 9;
          this.label2.Text = "Phone";
          // 
          // edPhone
          // 
          this.edPhone.PsgFieldKey = "shipperid";
          this.edPhone.PsgValueKey = "";
          this.edPhone.Location = new System.Drawing.Point(38, 86);
          this.edPhone.Name = "edPhone";
          this.edPhone.PsgNotNull = false;
          this.edPhone.PsgFieldName = "phone";
          this.edPhone.PsgNumeric = false;
          this.edPhone.PsgRegEx = "";
          this.edPhone.PsgServerTableName = "Shippers";
          this.edPhone.PsgFieldType = "C";
          this.edPhone.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
          this.edPhone.Size = new System.Drawing.Size(272, 20);
          this.edPhone.TabIndex = 1;
          // 
          // label1
          // 
          this.label1.AutoSize = true;
          this.label1.Location = new System.Drawing.Point(35, 17);
          this.label1.Name = "label1";
          this.label1.PsgIntl = Intl.Shipper;
          this.label1.Size = new System.Drawing.Size(43, 13);
          this.label1.TabIndex = 8;
          this.label1.Text = "Shipper";
          // 
          // edShipper
          // 
          this.edShipper.PsgFieldKey = "shipperid";
          this.edShipper.PsgValueKey = "";
          this.edShipper.Location = new System.Drawing.Point(38, 34);
          this.edShipper.Name = "edShipper";
          this.edShipper.PsgNotNull = false;
          this.edShipper.PsgFieldName = "companyname";
          this.edShipper.PsgNumeric = false;
          this.edShipper.PsgRegEx = "";
          this.edShipper.PsgServerTableName = "Shippers";
          this.edShipper.PsgFieldType = "C";
          this.edShipper.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
          this.edShipper.Size = new System.Drawing.Size(272, 20);
          this.edShipper.TabIndex = 0;
          // 
          // Shippers
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(348, 181);
          this.Name = "Shippers";
          this.PsgIntl = Intl.Shipper;
          this.Text = "Shipper";
          this.panelAntet.ResumeLayout(false);
          this.panelAntet.PerformLayout();
          this.ResumeLayout(false);

     }

     private ShippersBE.ShippersDataTable table = new ShippersBE.ShippersDataTable();
     private ShippersBE.ShippersRow row = null;

public Shippers() {
     InitializeComponent();
}

public Shippers(PsgBase.ViewGrid _browser) : base(_browser)   {
     InitializeComponent();
}

public Shippers(PsgBase.LookupGrid _search) : base(_search)   {
     InitializeComponent();
}

public override void PsgContext(PsgBase.IContext context) {
     base.PsgContext(context);

     context.PsgFieldKey      = "shipperid";
     context.PsgFieldDisplay  = "companyname";
     context.PsgCommand       = "shippers";
     context.PsgServerTableName = "shippers";

}

public override void PsgStart() {
     base.PsgStart();

     AddTable("Shippers", ID, "C");
     GetTables(this, true);
}

public override void PsgData(DataTable dt) {

     base.PsgData(this.table);
     switch (alias_name.ToUpper())
     {
          case "SHIPPERS":
               this.table = (ShippersBE.ShippersDataTable) SetMainData(dt, this.table);
               this.row = (ShippersBE.ShippersRow) this.table.Rows[0];
               break;
     }
}

public override void PsgBind() {
     BindEdit(edShipper, this.table.companynameColumn);
     BindEdit(edPhone, this.table.phoneColumn);
     base.PsgBind();
}

public override void PsgView() {
     base.PsgView();

     this.ColumnsView(this.table.companynameColumn, Base.GetIntl(Intl.Shipper), 200,
          ContentAlignment.MiddleLeft, "default");
     this.ColumnsView(this.table.phoneColumn, Base.GetIntl(Intl.Phone_numbers), 150,
          ContentAlignment.MiddleLeft, "default");
     
     this.FiltersView(this.table.companynameColumn, Base.GetIntl(Intl.Shipper), "", 0, "", "default");
     this.FiltersView(this.table.phoneColumn, Base.GetIntl(Intl.Phone_numbers), "", 0, "", "default");
}
}
}
