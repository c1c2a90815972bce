namespace voucher
{
    partial class frmDataFilterECN
    {
        private FA.Form.Control.FAGroupBox faGroupBox1;
        private FA.Form.Control.FALabel faLabel2;
        public FA.Form.Control.FATextBox txtMa_dvcs;
        private FA.Form.Control.FALabel faLabel24;
        private FA.Form.Control.FALabel lblTen_dvcs;
        public FA.Form.Control.FATextBox txtMa_phan_xuong;
        private FA.Form.Control.FALabel faLabel1;
        private FA.Form.Control.FALabel lblTen_phan_xuong;
        public FA.Form.Control.FATextBox txtMa_kho;
        public FA.Form.Control.FALabel faLabel3;
        public FA.Form.Control.FADateTime txtNgay_Ct1;
        private FA.Form.Control.FALabel lblTen_kho;
        private FA.Form.Control.FAButton btnOk;

        private void InitializeComponent()
        {
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.lblTen_kho = new FA.Form.Control.FALabel();
            this.txtMa_kho = new FA.Form.Control.FATextBox();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.txtMa_phan_xuong = new FA.Form.Control.FATextBox();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.lblTen_phan_xuong = new FA.Form.Control.FALabel();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.btnOk = new FA.Form.Control.FAButton();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel24 = new FA.Form.Control.FALabel();
            this.lblTen_dvcs = new FA.Form.Control.FALabel();
            this.txtNgay_Ct1 = new FA.Form.Control.FADateTime();
            this.faGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_phan_xuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_phan_xuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).BeginInit();
            this.SuspendLayout();
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Controls.Add(this.lblTen_kho);
            this.faGroupBox1.Controls.Add(this.txtMa_kho);
            this.faGroupBox1.Controls.Add(this.faLabel3);
            this.faGroupBox1.Controls.Add(this.txtMa_phan_xuong);
            this.faGroupBox1.Controls.Add(this.faLabel1);
            this.faGroupBox1.Controls.Add(this.lblTen_phan_xuong);
            this.faGroupBox1.Location = new System.Drawing.Point(5, -2);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(377, 121);
            this.faGroupBox1.TabIndex = 2;
            this.faGroupBox1.TabStop = false;
            // 
            // lblTen_kho
            // 
            this.lblTen_kho.AutoSize = true;
            this.lblTen_kho.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lblTen_kho.Location = new System.Drawing.Point(204, 91);
            this.lblTen_kho.Name = "lblTen_kho";
            this.lblTen_kho.Size = new System.Drawing.Size(60, 13);
            this.lblTen_kho.TabIndex = 185;
            this.lblTen_kho.Tag = null;
            this.lblTen_kho.Value = "";
            // 
            // txtMa_kho
            // 
            this.txtMa_kho.AttachInGrid = false;
            this.txtMa_kho.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtMa_kho.Items = null;
            this.txtMa_kho.Location = new System.Drawing.Point(107, 87);
            this.txtMa_kho.MaxLength = 0;
            this.txtMa_kho.Name = "txtMa_kho";
            this.txtMa_kho.OldValue = null;
            this.txtMa_kho.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_kho.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_kho.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtMa_kho.Size = new System.Drawing.Size(85, 20);
            this.txtMa_kho.TabIndex = 183;
            this.txtMa_kho.Tag = null;
            // 
            // faLabel3
            // 
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(7, 91);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(48, 13);
            this.faLabel3.TabIndex = 184;
            this.faLabel3.Tag = null;
            this.faLabel3.Value = "Mã kho";
            // 
            // txtMa_phan_xuong
            // 
            this.txtMa_phan_xuong.AttachInGrid = false;
            this.txtMa_phan_xuong.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtMa_phan_xuong.Items = null;
            this.txtMa_phan_xuong.Location = new System.Drawing.Point(107, 62);
            this.txtMa_phan_xuong.MaxLength = 0;
            this.txtMa_phan_xuong.Name = "txtMa_phan_xuong";
            this.txtMa_phan_xuong.OldValue = null;
            this.txtMa_phan_xuong.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_phan_xuong.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_phan_xuong.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtMa_phan_xuong.Size = new System.Drawing.Size(85, 20);
            this.txtMa_phan_xuong.TabIndex = 180;
            this.txtMa_phan_xuong.Tag = null;
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(7, 66);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 182;
            this.faLabel1.Tag = "#L=040#";
            this.faLabel1.Value = "Mã đvcs";
            // 
            // lblTen_phan_xuong
            // 
            this.lblTen_phan_xuong.AutoSize = true;
            this.lblTen_phan_xuong.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lblTen_phan_xuong.Location = new System.Drawing.Point(204, 66);
            this.lblTen_phan_xuong.Name = "lblTen_phan_xuong";
            this.lblTen_phan_xuong.Size = new System.Drawing.Size(101, 13);
            this.lblTen_phan_xuong.TabIndex = 181;
            this.lblTen_phan_xuong.Tag = null;
            this.lblTen_phan_xuong.Value = "faLabel11";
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
            this.btnOk.Location = new System.Drawing.Point(13, 124);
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
            this.txtMa_dvcs.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtMa_dvcs.Enabled = false;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(112, 13);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_dvcs.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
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
            this.lblTen_dvcs.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lblTen_dvcs.Location = new System.Drawing.Point(209, 17);
            this.lblTen_dvcs.Name = "lblTen_dvcs";
            this.lblTen_dvcs.Size = new System.Drawing.Size(65, 13);
            this.lblTen_dvcs.TabIndex = 178;
            this.lblTen_dvcs.Tag = null;
            this.lblTen_dvcs.Value = "faLabel11";
            // 
            // txtNgay_Ct1
            // 
            this.txtNgay_Ct1.AttachInGrid = false;
            this.txtNgay_Ct1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtNgay_Ct1.EmptyAsNull = true;
            this.txtNgay_Ct1.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.txtNgay_Ct1.Location = new System.Drawing.Point(112, 36);
            this.txtNgay_Ct1.Name = "txtNgay_Ct1";
            this.txtNgay_Ct1.OldValue = null;
            this.txtNgay_Ct1.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct1.TabIndex = 1;
            this.txtNgay_Ct1.Tag = null;
            this.txtNgay_Ct1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // frmDataFilterECN
            // 
            this.ClientSize = new System.Drawing.Size(388, 155);
            this.Controls.Add(this.txtMa_dvcs);
            this.Controls.Add(this.faLabel24);
            this.Controls.Add(this.lblTen_dvcs);
            this.Controls.Add(this.txtNgay_Ct1);
            this.Controls.Add(this.faLabel2);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.faGroupBox1);
            this.Name = "frmDataFilterECN";
            this.Load += new System.EventHandler(this.frmDataFilterECN_Load);
            this.faGroupBox1.ResumeLayout(false);
            this.faGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_phan_xuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_phan_xuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
