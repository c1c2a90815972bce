/*
 * A filter dialog. On load it fills the unit box and both date boxes from shared values, then
 * attaches lookups to the unit box and to two boxes that query dmbp with opposite bp_me_yn values.
 * Its input controls are public, so the caller reads them once the OK button closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using FA.Global;
using C1.Win.C1Input;
using FA.Form;
using FA.Form.Control;
namespace voucher
{
    public class frmDataFilter : FAForm 
    {
 
        #region Auto Gen
        private FAGroupBox faGroupBox1;
        public FADateTime txtNgay_Ct1;
        private FALabel faLabel2;
        public FATextBox txtMa_dvcs;
        private FALabel faLabel24;
        private FALabel lblTen_dvcs;
  
        public FADateTime txtNgay_Ct2;
        private FALabel faLabel22;
        public FATextBoxPadL txtSo_ct;
        public FATextBox txtMa_phan_xuong;
        private FALabel faLabel1;
        private FALabel lblTen_phan_xuong;
        public FATextBox txtMa_kho;
        public FALabel faLabel3;
        public System.Windows.Forms.Button btnMa_kho;
        public FATextBox txtma_to;
        private FALabel faLabel4;
        private FALabel lblTen_to;
        private FAButton btnOk;
        #endregion
        public frmDataFilter()
        {
            InitializeComponent();


        }
        private void frmDataFilter_Load(object sender, EventArgs e)
        {

            txtMa_dvcs.Value = Session.DfUnit;
            txtNgay_Ct1.Value = voucher.ngay_ct_loc;
            txtNgay_Ct2.Value = voucher.ngay_ct_loc2;
            string DLDVCS = SmRightsLib.VoucherRights.GetBranchRights();
            // The branch-rights string is wrapped in inlist(ma_dvcs,'...') and passed to the unit
            // lookup as its filter condition.
            string condition_dvcs = string.Format("inlist(ma_dvcs,'{0}')", DLDVCS);
            LookUpLib lookdvcs = new LookUpLib(txtMa_dvcs, lblTen_dvcs, false, true, condition_dvcs, "dmdvcs");
            // The two dmbp lookups differ only by filter: bp_me_yn = 1 for txtMa_phan_xuong and 0
            // for txtma_to.
            LookUpLib lookphan_xuong = new LookUpLib(txtMa_phan_xuong, lblTen_phan_xuong, false, true, "bp_me_yn = 1", "dmbp");
            LookUpLib lookto_so = new LookUpLib(txtma_to, lblTen_to, false, true, "bp_me_yn = 0", "dmbp");

            this.Text = Message.Str("925");
        }

 

       


 

        private void btnOk_Click(object sender, EventArgs e)
        {
            // btnOk has DialogResult.OK set in InitializeComponent, so a ShowDialog caller gets OK
            // after this Close.
            this.Close();
        }

        private void btnMa_kho_Click(object sender, EventArgs e)
        {
            // The condition 1=1 is always true, so it applies no filter to dmkho rows.
            new Selectlib(txtMa_kho,"1=1","dmkho");
            
        }


        private void InitializeComponent()
        {
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.txtma_to = new FA.Form.Control.FATextBox();
            this.faLabel4 = new FA.Form.Control.FALabel();
            this.lblTen_to = new FA.Form.Control.FALabel();
            this.btnMa_kho = new System.Windows.Forms.Button();
            this.txtMa_kho = new FA.Form.Control.FATextBox();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.txtMa_phan_xuong = new FA.Form.Control.FATextBox();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.lblTen_phan_xuong = new FA.Form.Control.FALabel();
            this.txtNgay_Ct1 = new FA.Form.Control.FADateTime();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.btnOk = new FA.Form.Control.FAButton();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel24 = new FA.Form.Control.FALabel();
            this.lblTen_dvcs = new FA.Form.Control.FALabel();
            this.txtNgay_Ct2 = new FA.Form.Control.FADateTime();
            this.faLabel22 = new FA.Form.Control.FALabel();
            this.txtSo_ct = new FA.Form.Control.FATextBoxPadL();
            this.faGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtma_to)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_to)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_phan_xuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_phan_xuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct)).BeginInit();
            this.SuspendLayout();
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Controls.Add(this.txtma_to);
            this.faGroupBox1.Controls.Add(this.faLabel4);
            this.faGroupBox1.Controls.Add(this.lblTen_to);
            this.faGroupBox1.Controls.Add(this.btnMa_kho);
            this.faGroupBox1.Controls.Add(this.txtMa_kho);
            this.faGroupBox1.Controls.Add(this.faLabel3);
            this.faGroupBox1.Controls.Add(this.txtMa_phan_xuong);
            this.faGroupBox1.Controls.Add(this.faLabel1);
            this.faGroupBox1.Controls.Add(this.lblTen_phan_xuong);
            this.faGroupBox1.Location = new System.Drawing.Point(5, -2);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(377, 177);
            this.faGroupBox1.TabIndex = 2;
            this.faGroupBox1.TabStop = false;
            // 
            // txtma_to
            // 
            this.txtma_to.AttachInGrid = false;
            this.txtma_to.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtma_to.Items = null;
            this.txtma_to.Location = new System.Drawing.Point(107, 111);
            this.txtma_to.MaxLength = 0;
            this.txtma_to.Name = "txtma_to";
            this.txtma_to.OldValue = null;
            this.txtma_to.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RegularExpression;
            this.txtma_to.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing | C1.Win.C1Input.PreValidationInheritFlags.ImeMode | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtma_to.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.RegularExpression;
            this.txtma_to.Size = new System.Drawing.Size(85, 20);
            this.txtma_to.TabIndex = 186;
            this.txtma_to.Tag = null;
            // 
            // faLabel4
            // 
            this.faLabel4.AutoSize = true;
            this.faLabel4.Location = new System.Drawing.Point(7, 115);
            this.faLabel4.Name = "faLabel4";
            this.faLabel4.Size = new System.Drawing.Size(48, 13);
            this.faLabel4.TabIndex = 188;
            this.faLabel4.Tag = "#L=927#";
            this.faLabel4.Value = "Mã đvcs";
            // 
            // lblTen_to
            // 
            this.lblTen_to.AutoSize = true;
            this.lblTen_to.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_to.Location = new System.Drawing.Point(204, 115);
            this.lblTen_to.Name = "lblTen_to";
            this.lblTen_to.Size = new System.Drawing.Size(51, 13);
            this.lblTen_to.TabIndex = 187;
            this.lblTen_to.Tag = null;
            this.lblTen_to.Value = "faLabel11";
            // 
            // btnMa_kho
            // 
            this.btnMa_kho.Location = new System.Drawing.Point(198, 137);
            this.btnMa_kho.Name = "btnMa_kho";
            this.btnMa_kho.Size = new System.Drawing.Size(41, 23);
            this.btnMa_kho.TabIndex = 185;
            this.btnMa_kho.Text = "...";
            this.btnMa_kho.UseVisualStyleBackColor = true;
            this.btnMa_kho.Click += new System.EventHandler(this.btnMa_kho_Click);
            // 
            // txtMa_kho
            // 
            this.txtMa_kho.AttachInGrid = false;
            this.txtMa_kho.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMa_kho.Items = null;
            this.txtMa_kho.Location = new System.Drawing.Point(107, 138);
            this.txtMa_kho.MaxLength = 0;
            this.txtMa_kho.Name = "txtMa_kho";
            this.txtMa_kho.OldValue = null;
            this.txtMa_kho.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RegularExpression;
            this.txtMa_kho.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing | C1.Win.C1Input.PreValidationInheritFlags.ImeMode | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtMa_kho.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.RegularExpression;
            this.txtMa_kho.Size = new System.Drawing.Size(85, 20);
            this.txtMa_kho.TabIndex = 183;
            this.txtMa_kho.Tag = null;
            // 
            // faLabel3
            // 
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(7, 142);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(48, 13);
            this.faLabel3.TabIndex = 184;
            this.faLabel3.Tag = null;
            this.faLabel3.Value = "Mã kho";
            // 
            // txtMa_phan_xuong
            // 
            this.txtMa_phan_xuong.AttachInGrid = false;
            this.txtMa_phan_xuong.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMa_phan_xuong.Items = null;
            this.txtMa_phan_xuong.Location = new System.Drawing.Point(107, 85);
            this.txtMa_phan_xuong.MaxLength = 0;
            this.txtMa_phan_xuong.Name = "txtMa_phan_xuong";
            this.txtMa_phan_xuong.OldValue = null;
            this.txtMa_phan_xuong.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RegularExpression;
            this.txtMa_phan_xuong.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing | C1.Win.C1Input.PreValidationInheritFlags.ImeMode | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtMa_phan_xuong.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.RegularExpression;
            this.txtMa_phan_xuong.Size = new System.Drawing.Size(85, 20);
            this.txtMa_phan_xuong.TabIndex = 180;
            this.txtMa_phan_xuong.Tag = null;
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(7, 89);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 182;
            this.faLabel1.Tag = "#L=040#";
            this.faLabel1.Value = "Mã đvcs";
            // 
            // lblTen_phan_xuong
            // 
            this.lblTen_phan_xuong.AutoSize = true;
            this.lblTen_phan_xuong.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_phan_xuong.Location = new System.Drawing.Point(204, 89);
            this.lblTen_phan_xuong.Name = "lblTen_phan_xuong";
            this.lblTen_phan_xuong.Size = new System.Drawing.Size(101, 13);
            this.lblTen_phan_xuong.TabIndex = 181;
            this.lblTen_phan_xuong.Tag = null;
            this.lblTen_phan_xuong.Value = "faLabel11";
            // 
            // txtNgay_Ct1
            // 
            this.txtNgay_Ct1.AttachInGrid = false;
            this.txtNgay_Ct1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNgay_Ct1.EmptyAsNull = true;
            this.txtNgay_Ct1.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct1.Location = new System.Drawing.Point(112, 36);
            this.txtNgay_Ct1.Name = "txtNgay_Ct1";
            this.txtNgay_Ct1.OldValue = null;
            this.txtNgay_Ct1.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct1.TabIndex = 1;
            this.txtNgay_Ct1.Tag = null;
            this.txtNgay_Ct1.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)((C1.Win.C1Input.DropDownControlButtonFlags.None | C1.Win.C1Input.DropDownControlButtonFlags.DropDownList)));
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(12, 40);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.TabIndex = 56;
            this.faLabel2.Tag = "#L=121#";
            this.faLabel2.Value = "Từ ngày";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(13, 181);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 24);
            this.btnOk.TabIndex = 3;
            this.btnOk.Tag = "#L=921#";
            this.btnOk.Text = "&Nhận";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMa_dvcs.Enabled = false;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(112, 13);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RegularExpression;
            this.txtMa_dvcs.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing | C1.Win.C1Input.PreValidationInheritFlags.ImeMode | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.RegularExpression;
            this.txtMa_dvcs.Size = new System.Drawing.Size(85, 20);
            this.txtMa_dvcs.TabIndex = 0;
            this.txtMa_dvcs.Tag = null;
            // 
            // faLabel24
            // 
            this.faLabel24.AutoSize = true;
            this.faLabel24.Location = new System.Drawing.Point(12, 17);
            this.faLabel24.Name = "faLabel24";
            this.faLabel24.Size = new System.Drawing.Size(54, 13);
            this.faLabel24.TabIndex = 179;
            this.faLabel24.Tag = "#L=120#";
            this.faLabel24.Value = "Mã đvcs";
            // 
            // lblTen_dvcs
            // 
            this.lblTen_dvcs.AutoSize = true;
            this.lblTen_dvcs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_dvcs.Location = new System.Drawing.Point(209, 17);
            this.lblTen_dvcs.Name = "lblTen_dvcs";
            this.lblTen_dvcs.Size = new System.Drawing.Size(65, 13);
            this.lblTen_dvcs.TabIndex = 178;
            this.lblTen_dvcs.Tag = null;
            this.lblTen_dvcs.Value = "faLabel11";
            // 
            // txtNgay_Ct2
            // 
            this.txtNgay_Ct2.AttachInGrid = false;
            this.txtNgay_Ct2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNgay_Ct2.EmptyAsNull = true;
            this.txtNgay_Ct2.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct2.Location = new System.Drawing.Point(200, 36);
            this.txtNgay_Ct2.Name = "txtNgay_Ct2";
            this.txtNgay_Ct2.OldValue = null;
            this.txtNgay_Ct2.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct2.TabIndex = 2;
            this.txtNgay_Ct2.Tag = null;
            this.txtNgay_Ct2.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)((C1.Win.C1Input.DropDownControlButtonFlags.None | C1.Win.C1Input.DropDownControlButtonFlags.DropDownList)));
            // 
            // faLabel22
            // 
            this.faLabel22.AutoSize = true;
            this.faLabel22.Location = new System.Drawing.Point(12, 63);
            this.faLabel22.Name = "faLabel22";
            this.faLabel22.Size = new System.Drawing.Size(54, 13);
            this.faLabel22.TabIndex = 58;
            this.faLabel22.Tag = "#L=122#";
            this.faLabel22.Value = "Số đh";
            // 
            // txtSo_ct
            // 
            this.txtSo_ct.AttachInGrid = false;
            this.txtSo_ct.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtSo_ct.Items = null;
            this.txtSo_ct.Location = new System.Drawing.Point(112, 59);
            this.txtSo_ct.MaxLength = 0;
            this.txtSo_ct.Name = "txtSo_ct";
            this.txtSo_ct.OldValue = null;
            this.txtSo_ct.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RegularExpression;
            this.txtSo_ct.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CharacterCasing | C1.Win.C1Input.PreValidationInheritFlags.ImeMode | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtSo_ct.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.RegularExpression;
            this.txtSo_ct.Size = new System.Drawing.Size(85, 20);
            this.txtSo_ct.TabIndex = 3;
            this.txtSo_ct.Tag = null;
            this.txtSo_ct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSo_ct.TrimStart = true;
            // 
            // frmDataFilter
            // 
            this.ClientSize = new System.Drawing.Size(388, 212);
            this.Controls.Add(this.txtSo_ct);
            this.Controls.Add(this.txtNgay_Ct2);
            this.Controls.Add(this.txtMa_dvcs);
            this.Controls.Add(this.faLabel24);
            this.Controls.Add(this.lblTen_dvcs);
            this.Controls.Add(this.txtNgay_Ct1);
            this.Controls.Add(this.faLabel2);
            this.Controls.Add(this.faLabel22);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.faGroupBox1);
            this.Name = "frmDataFilter";
            this.Load += new System.EventHandler(this.frmDataFilter_Load);
            this.faGroupBox1.ResumeLayout(false);
            this.faGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtma_to)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_to)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_phan_xuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_phan_xuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
