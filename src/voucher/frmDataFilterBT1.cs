/*
 * Filter dialog that collects a date, two looked-up codes and a unit code. On load it seeds the
 * first date from voucher.ngay_ct_loc, binds the code boxes to their lookup tables and defaults
 * the unit code to the session's unit. The date and code inputs are public fields, and the OK
 * button closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using FA.Global;
using Npgsql;
using FA.Form;
using FA.Form.Control;


namespace voucher
{
    public class frmDataFilterBT1 : FAForm
    {

        #region Fields

        private FA.Form.Control.FAGroupBox faGroupBox1;
        public FA.Form.Control.FADateTime txtNgay_Ct1;
        private FA.Form.Control.FALabel faLabel2;
        private FA.Form.Control.FALabel faLabel1;
        private FA.Form.Control.FALabel faLabel3;
        private FA.Form.Control.FALabel lblTen_dvcs;
        private FA.Form.Control.FALabel lblTen_tb;
        public FA.Form.Control.FATextBox txtMa_tb;
        public FA.Form.Control.FATextBox txtMa_dvcs;
        private FA.Form.Control.FATextBox faTextBox1;
        private FA.Form.Control.FALabel faLabel4;
        public FA.Form.Control.FADateTime txtNgay_Ct2;
        private FA.Form.Control.FAButton btnOk;

        #endregion

        #region Constructors

        public frmDataFilterBT1()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers (2)
        
        private void frmDataFilterBT1_Load(object sender, EventArgs e)
        {
            txtNgay_Ct1.Value = voucher.ngay_ct_loc;
            // Each LookUpLib pairs a code box with the label that shows the matching name from the
            // named table; the returned objects are not kept in fields.
            FA.Form.LookUpLib ma_tb = new FA.Form.LookUpLib(txtMa_tb, lblTen_tb, false, true, "cmmshosothietbi");
            FA.Form.LookUpLib ma_dvcs = new FA.Form.LookUpLib(txtMa_dvcs, lblTen_dvcs, false, true, "dmdvcs");
            txtMa_dvcs.Value = Session.DfUnit;

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // btnOk has DialogResult.OK set in InitializeComponent, so a ShowDialog caller gets OK
            // back after this Close.
            this.Close();
        }


        #endregion
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.txtMa_tb = new FA.Form.Control.FATextBox();
            this.txtNgay_Ct2 = new FA.Form.Control.FADateTime();
            this.lblTen_tb = new FA.Form.Control.FALabel();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.lblTen_dvcs = new FA.Form.Control.FALabel();
            this.txtNgay_Ct1 = new FA.Form.Control.FADateTime();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.btnOk = new FA.Form.Control.FAButton();
            this.faTextBox1 = new FA.Form.Control.FATextBox();
            this.faLabel4 = new FA.Form.Control.FALabel();
            this.faGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_tb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_tb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).BeginInit();
            this.SuspendLayout();
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Controls.Add(this.faTextBox1);
            this.faGroupBox1.Controls.Add(this.faLabel4);
            this.faGroupBox1.Controls.Add(this.txtMa_tb);
            this.faGroupBox1.Controls.Add(this.txtNgay_Ct2);
            this.faGroupBox1.Controls.Add(this.lblTen_tb);
            this.faGroupBox1.Controls.Add(this.txtMa_dvcs);
            this.faGroupBox1.Controls.Add(this.faLabel3);
            this.faGroupBox1.Controls.Add(this.faLabel1);
            this.faGroupBox1.Controls.Add(this.lblTen_dvcs);
            this.faGroupBox1.Location = new System.Drawing.Point(5, -2);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(414, 111);
            this.faGroupBox1.TabIndex = 0;
            this.faGroupBox1.TabStop = false;
            // 
            // txtMa_tb
            // 
            this.txtMa_tb.AttachInGrid = false;
            this.txtMa_tb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMa_tb.Items = null;
            this.txtMa_tb.Location = new System.Drawing.Point(103, 57);
            this.txtMa_tb.MaxLength = 0;
            this.txtMa_tb.Name = "txtMa_tb";
            this.txtMa_tb.OldValue = null;
            this.txtMa_tb.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.List;
            this.txtMa_tb.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((C1.Win.C1Input.PreValidationInheritFlags.FormatMask | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.DisplayFormat) 
            | C1.Win.C1Input.PreValidationInheritFlags.MaxLength)));
            this.txtMa_tb.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.List;
            this.txtMa_tb.Size = new System.Drawing.Size(85, 20);
            this.txtMa_tb.TabIndex = 3;
            this.txtMa_tb.Tag = null;
            // 
            // txtNgay_Ct2
            // 
            this.txtNgay_Ct2.AttachInGrid = false;
            this.txtNgay_Ct2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNgay_Ct2.EmptyAsNull = true;
            this.txtNgay_Ct2.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct2.Location = new System.Drawing.Point(194, 12);
            this.txtNgay_Ct2.Name = "txtNgay_Ct2";
            this.txtNgay_Ct2.OldValue = null;
            this.txtNgay_Ct2.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct2.TabIndex = 0;
            this.txtNgay_Ct2.Tag = null;
            this.txtNgay_Ct2.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // lblTen_tb
            // 
            this.lblTen_tb.AutoSize = true;
            this.lblTen_tb.Location = new System.Drawing.Point(194, 61);
            this.lblTen_tb.Name = "lblTen_tb";
            this.lblTen_tb.Size = new System.Drawing.Size(51, 13);
            this.lblTen_tb.TabIndex = 139;
            this.lblTen_tb.Tag = null;
            this.lblTen_tb.Value = "faLabel11";
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(103, 80);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.List;
            this.txtMa_dvcs.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((C1.Win.C1Input.PreValidationInheritFlags.FormatMask | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.DisplayFormat) 
            | C1.Win.C1Input.PreValidationInheritFlags.MaxLength)));
            this.txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.List;
            this.txtMa_dvcs.Size = new System.Drawing.Size(85, 20);
            this.txtMa_dvcs.TabIndex = 4;
            this.txtMa_dvcs.Tag = null;
            // 
            // faLabel3
            // 
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(15, 61);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(48, 13);
            this.faLabel3.TabIndex = 62;
            this.faLabel3.Tag = "#L=133#";
            this.faLabel3.UseWaitCursor = true;
            this.faLabel3.Value = "Mã hàng";
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(15, 84);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 60;
            this.faLabel1.Tag = "#L=134#";
            this.faLabel1.UseWaitCursor = true;
            this.faLabel1.Value = "Mã đvcs";
            // 
            // lblTen_dvcs
            // 
            this.lblTen_dvcs.AutoSize = true;
            this.lblTen_dvcs.Location = new System.Drawing.Point(194, 84);
            this.lblTen_dvcs.Name = "lblTen_dvcs";
            this.lblTen_dvcs.Size = new System.Drawing.Size(65, 13);
            this.lblTen_dvcs.TabIndex = 138;
            this.lblTen_dvcs.Tag = null;
            this.lblTen_dvcs.Value = "faLabel11";
            // 
            // txtNgay_Ct1
            // 
            this.txtNgay_Ct1.AttachInGrid = false;
            this.txtNgay_Ct1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNgay_Ct1.EmptyAsNull = true;
            this.txtNgay_Ct1.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct1.Location = new System.Drawing.Point(108, 10);
            this.txtNgay_Ct1.Name = "txtNgay_Ct1";
            this.txtNgay_Ct1.OldValue = null;
            this.txtNgay_Ct1.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct1.TabIndex = 0;
            this.txtNgay_Ct1.Tag = null;
            this.txtNgay_Ct1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(20, 13);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.TabIndex = 56;
            this.faLabel2.Tag = "#L=130#";
            this.faLabel2.Value = "Đến ngày";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(13, 116);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 24);
            this.btnOk.TabIndex = 9;
            this.btnOk.Tag = "#L=116#";
            this.btnOk.Text = "&Nhận";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // faTextBox1
            // 
            this.faTextBox1.AttachInGrid = false;
            this.faTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.faTextBox1.Items = null;
            this.faTextBox1.Location = new System.Drawing.Point(103, 34);
            this.faTextBox1.MaxLength = 0;
            this.faTextBox1.Name = "faTextBox1";
            this.faTextBox1.OldValue = null;
            this.faTextBox1.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.List;
            this.faTextBox1.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((C1.Win.C1Input.PreValidationInheritFlags.FormatMask | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.DisplayFormat) 
            | C1.Win.C1Input.PreValidationInheritFlags.MaxLength)));
            this.faTextBox1.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.List;
            this.faTextBox1.Size = new System.Drawing.Size(85, 20);
            this.faTextBox1.TabIndex = 1;
            this.faTextBox1.Tag = null;
            // 
            // faLabel4
            // 
            this.faLabel4.AutoSize = true;
            this.faLabel4.Location = new System.Drawing.Point(15, 38);
            this.faLabel4.Name = "faLabel4";
            this.faLabel4.Size = new System.Drawing.Size(48, 13);
            this.faLabel4.TabIndex = 150;
            this.faLabel4.Tag = "#L=131#";
            this.faLabel4.UseWaitCursor = true;
            this.faLabel4.Value = "Ncc gốc";
            // 
            // frmDataFilterBT1
            // 
            this.ClientSize = new System.Drawing.Size(422, 152);
            this.Controls.Add(this.txtNgay_Ct1);
            this.Controls.Add(this.faLabel2);
            this.Controls.Add(this.faGroupBox1);
            this.Controls.Add(this.btnOk);
            this.Name = "frmDataFilterBT1";
            this.Load += new System.EventHandler(this.frmDataFilterBT1_Load);
            this.faGroupBox1.ResumeLayout(false);
            this.faGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_tb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_tb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
