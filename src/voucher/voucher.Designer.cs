using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FA.Form.Control;

namespace voucher
{
    public partial class voucher : FAForm
    {
        /// <summary>
        /// Each control stays between BeginInit and EndInit until all its properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(voucher));
            FA.Form.Control.FAList fAList1 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList fAList2 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList fAList3 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList fAList4 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            this.tabCt = new FA.Form.Control.FATabControl();
            this.tabPageCt = new System.Windows.Forms.TabPage();
            this.grpGrid = new FA.Form.Control.FAGroupBox();
            this.tabCt1 = new System.Windows.Forms.TabPage();
            this.tabPh = new FA.Form.Control.FATabControl();
            this.tabpagePh_page0 = new System.Windows.Forms.TabPage();
            this.txtEcn_yn = new FA.Form.Control.FATextBox();
            this.faLabel12 = new FA.Form.Control.FALabel();
            this.faLabel9 = new FA.Form.Control.FALabel();
            this.txtTen_phan_xuong = new FA.Form.Control.FALabel();
            this.faLabel7 = new FA.Form.Control.FALabel();
            this.txtma_phan_xuong = new FA.Form.Control.FATextBox();
            this.lblMa_kh = new FA.Form.Control.FALabel();
            this.txtTen_kh = new FA.Form.Control.FALabel();
            this.txtMa_kh = new FA.Form.Control.FATextBox();
            this.txtMa_Gd = new FA.Form.Control.FANumeric();
            this.txtTen_gd = new FA.Form.Control.FALabel();
            this.faLabel11 = new FA.Form.Control.FALabel();
            this.lblLoai_ECN1 = new FA.Form.Control.FALabel();
            this.lblLoai_ECN = new FA.Form.Control.FALabel();
            this.txtLoai_ecn = new FA.Form.Control.FATextBox();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.txtTen_bp = new FA.Form.Control.FALabel();
            this.txtMa_bp = new FA.Form.Control.FATextBox();
            this.faLabel21 = new FA.Form.Control.FALabel();
            this.txtMa_dvcs2 = new FA.Form.Control.FATextBox();
            this.lblDvcd = new FA.Form.Control.FALabel();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel17 = new FA.Form.Control.FALabel();
            this.txtTen_nv = new FA.Form.Control.FALabel();
            this.txtMa_nv = new FA.Form.Control.FATextBox();
            this.faLabel8 = new FA.Form.Control.FALabel();
            this.txtDien_giai = new FA.Form.Control.FATextBox();
            this.txtNgay_Lct = new FA.Form.Control.FADateTime();
            this.txtSo_Ct = new FA.Form.Control.FATextBoxPadL();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.txtNgay_Ct = new FA.Form.Control.FADateTime();
            this.faLabel5 = new FA.Form.Control.FALabel();
            this.txtStatus = new FA.Form.Control.FACombo();
            this.faLabel6 = new FA.Form.Control.FALabel();
            this.cboAction = new FA.Form.Control.FACombo();
            this.txtT_so_luong = new FA.Form.Control.FANumericHeSo();
            this.faLabel4 = new FA.Form.Control.FALabel();
            this.tabPageTTVT = new System.Windows.Forms.TabPage();
            this.tabCt.SuspendLayout();
            this.tabPageCt.SuspendLayout();
            this.tabPh.SuspendLayout();
            this.tabpagePh_page0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEcn_yn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_phan_xuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtma_phan_xuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMa_kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Gd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_gd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLoai_ECN1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLoai_ECN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoai_ecn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_bp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_bp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDvcd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_nv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_nv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDien_giai)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_so_luong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCt
            // 
            this.tabCt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCt.Controls.Add(this.tabPageCt);
            this.tabCt.Controls.Add(this.tabCt1);
            this.tabCt.Location = new System.Drawing.Point(0, 241);
            this.tabCt.Name = "tabCt";
            this.tabCt.SelectedIndex = 0;
            this.tabCt.Size = new System.Drawing.Size(783, 205);
            this.tabCt.TabIndex = 1;
            // 
            // tabPageCt
            // 
            this.tabPageCt.Controls.Add(this.grpGrid);
            this.tabPageCt.Location = new System.Drawing.Point(4, 22);
            this.tabPageCt.Name = "tabPageCt";
            this.tabPageCt.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCt.Size = new System.Drawing.Size(775, 179);
            this.tabPageCt.TabIndex = 0;
            this.tabPageCt.Tag = "#L=009#";
            this.tabPageCt.Text = "Sản phẩm";
            this.tabPageCt.UseVisualStyleBackColor = true;
            // 
            // grpGrid
            // 
            this.grpGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpGrid.Location = new System.Drawing.Point(3, 3);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Size = new System.Drawing.Size(769, 173);
            this.grpGrid.TabIndex = 0;
            this.grpGrid.TabStop = false;
            this.grpGrid.Tag = "#L=009#";
            // 
            // tabCt1
            // 
            this.tabCt1.Location = new System.Drawing.Point(4, 22);
            this.tabCt1.Name = "tabCt1";
            this.tabCt1.Padding = new System.Windows.Forms.Padding(3);
            this.tabCt1.Size = new System.Drawing.Size(775, 179);
            this.tabCt1.TabIndex = 1;
            this.tabCt1.Tag = "#L=928#";
            this.tabCt1.Text = "Chi tiết";
            this.tabCt1.UseVisualStyleBackColor = true;
            // 
            // tabPh
            // 
            this.tabPh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPh.Controls.Add(this.tabpagePh_page0);
            this.tabPh.Location = new System.Drawing.Point(0, 21);
            this.tabPh.Name = "tabPh";
            this.tabPh.SelectedIndex = 0;
            this.tabPh.Size = new System.Drawing.Size(783, 214);
            this.tabPh.TabIndex = 0;
            // 
            // tabpagePh_page0
            // 
            this.tabpagePh_page0.Controls.Add(this.txtEcn_yn);
            this.tabpagePh_page0.Controls.Add(this.faLabel12);
            this.tabpagePh_page0.Controls.Add(this.faLabel9);
            this.tabpagePh_page0.Controls.Add(this.txtTen_phan_xuong);
            this.tabpagePh_page0.Controls.Add(this.faLabel7);
            this.tabpagePh_page0.Controls.Add(this.txtma_phan_xuong);
            this.tabpagePh_page0.Controls.Add(this.lblMa_kh);
            this.tabpagePh_page0.Controls.Add(this.txtTen_kh);
            this.tabpagePh_page0.Controls.Add(this.txtMa_kh);
            this.tabpagePh_page0.Controls.Add(this.txtMa_Gd);
            this.tabpagePh_page0.Controls.Add(this.txtTen_gd);
            this.tabpagePh_page0.Controls.Add(this.faLabel11);
            this.tabpagePh_page0.Controls.Add(this.lblLoai_ECN1);
            this.tabpagePh_page0.Controls.Add(this.lblLoai_ECN);
            this.tabpagePh_page0.Controls.Add(this.txtLoai_ecn);
            this.tabpagePh_page0.Controls.Add(this.faLabel2);
            this.tabpagePh_page0.Controls.Add(this.txtTen_bp);
            this.tabpagePh_page0.Controls.Add(this.txtMa_bp);
            this.tabpagePh_page0.Controls.Add(this.faLabel21);
            this.tabpagePh_page0.Controls.Add(this.txtMa_dvcs2);
            this.tabpagePh_page0.Controls.Add(this.lblDvcd);
            this.tabpagePh_page0.Controls.Add(this.txtMa_dvcs);
            this.tabpagePh_page0.Controls.Add(this.faLabel17);
            this.tabpagePh_page0.Controls.Add(this.txtTen_nv);
            this.tabpagePh_page0.Controls.Add(this.txtMa_nv);
            this.tabpagePh_page0.Controls.Add(this.faLabel8);
            this.tabpagePh_page0.Controls.Add(this.txtDien_giai);
            this.tabpagePh_page0.Controls.Add(this.txtNgay_Lct);
            this.tabpagePh_page0.Controls.Add(this.txtSo_Ct);
            this.tabpagePh_page0.Controls.Add(this.faLabel1);
            this.tabpagePh_page0.Controls.Add(this.faLabel3);
            this.tabpagePh_page0.Controls.Add(this.txtNgay_Ct);
            this.tabpagePh_page0.Controls.Add(this.faLabel5);
            this.tabpagePh_page0.Controls.Add(this.txtStatus);
            this.tabpagePh_page0.Controls.Add(this.faLabel6);
            this.tabpagePh_page0.Controls.Add(this.cboAction);
            this.tabpagePh_page0.Location = new System.Drawing.Point(4, 22);
            this.tabpagePh_page0.Name = "tabpagePh_page0";
            this.tabpagePh_page0.Padding = new System.Windows.Forms.Padding(3);
            this.tabpagePh_page0.Size = new System.Drawing.Size(775, 188);
            this.tabpagePh_page0.TabIndex = 0;
            this.tabpagePh_page0.Tag = "#L=007#";
            this.tabpagePh_page0.Text = "Chi tiet";
            this.tabpagePh_page0.UseVisualStyleBackColor = true;
            this.tabpagePh_page0.Click += new System.EventHandler(this.tabpagePh_page0_Click);
            // 
            // txtEcn_yn
            // 
            this.txtEcn_yn.AttachInGrid = false;
            this.txtEcn_yn.BorderColor = System.Drawing.Color.Gray;
            this.txtEcn_yn.Items = null;
            this.txtEcn_yn.Location = new System.Drawing.Point(125, 153);
            this.txtEcn_yn.MaxLength = 0;
            this.txtEcn_yn.Name = "txtEcn_yn";
            this.txtEcn_yn.OldValue = null;
            this.txtEcn_yn.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtEcn_yn.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtEcn_yn.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtEcn_yn.Size = new System.Drawing.Size(42, 20);
            this.txtEcn_yn.TabIndex = 253;
            this.txtEcn_yn.Tag = null;
            this.txtEcn_yn.Visible = false;
            this.txtEcn_yn.Validated += new System.EventHandler(this.txtEcn_yn_Validated);
            // 
            // faLabel12
            // 
            this.faLabel12.AutoSize = true;
            this.faLabel12.Location = new System.Drawing.Point(182, 156);
            this.faLabel12.Name = "faLabel12";
            this.faLabel12.Size = new System.Drawing.Size(54, 13);
            this.faLabel12.TabIndex = 252;
            this.faLabel12.Tag = "#L=TL1#";
            this.faLabel12.Value = "Nguoi giao hang";
            this.faLabel12.Visible = false;
            // 
            // faLabel9
            // 
            this.faLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel9.AutoSize = true;
            this.faLabel9.Location = new System.Drawing.Point(6, 156);
            this.faLabel9.Name = "faLabel9";
            this.faLabel9.Size = new System.Drawing.Size(48, 13);
            this.faLabel9.TabIndex = 251;
            this.faLabel9.Tag = "#L=TL2#";
            this.faLabel9.Value = "Trang thai";
            this.faLabel9.Visible = false;
            // 
            // txtTen_phan_xuong
            // 
            this.txtTen_phan_xuong.AutoSize = true;
            this.txtTen_phan_xuong.BackColor = System.Drawing.Color.Transparent;
            this.txtTen_phan_xuong.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTen_phan_xuong.ForeColor = System.Drawing.Color.Blue;
            this.txtTen_phan_xuong.Location = new System.Drawing.Point(231, 29);
            this.txtTen_phan_xuong.Name = "txtTen_phan_xuong";
            this.txtTen_phan_xuong.Size = new System.Drawing.Size(102, 13);
            this.txtTen_phan_xuong.TabIndex = 250;
            this.txtTen_phan_xuong.Tag = null;
            this.txtTen_phan_xuong.Value = "";
            // 
            // faLabel7
            // 
            this.faLabel7.AutoSize = true;
            this.faLabel7.Location = new System.Drawing.Point(6, 29);
            this.faLabel7.Name = "faLabel7";
            this.faLabel7.Size = new System.Drawing.Size(48, 13);
            this.faLabel7.TabIndex = 249;
            this.faLabel7.Tag = "#L=926#";
            this.faLabel7.Value = "Nguoi giao hang";
            // 
            // txtma_phan_xuong
            // 
            this.txtma_phan_xuong.AttachInGrid = false;
            this.txtma_phan_xuong.BorderColor = System.Drawing.Color.Gray;
            this.txtma_phan_xuong.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtma_phan_xuong.Items = null;
            this.txtma_phan_xuong.Location = new System.Drawing.Point(125, 26);
            this.txtma_phan_xuong.MaxLength = 0;
            this.txtma_phan_xuong.Name = "txtma_phan_xuong";
            this.txtma_phan_xuong.OldValue = null;
            this.txtma_phan_xuong.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtma_phan_xuong.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtma_phan_xuong.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtma_phan_xuong.Size = new System.Drawing.Size(103, 20);
            this.txtma_phan_xuong.TabIndex = 1;
            this.txtma_phan_xuong.Tag = "#NB#";
            this.txtma_phan_xuong.Validated += new System.EventHandler(this.txtma_phan_xuong_Validated);
            // 
            // lblMa_kh
            // 
            this.lblMa_kh.AutoSize = true;
            this.lblMa_kh.Location = new System.Drawing.Point(6, 130);
            this.lblMa_kh.Name = "lblMa_kh";
            this.lblMa_kh.Size = new System.Drawing.Size(50, 13);
            this.lblMa_kh.TabIndex = 247;
            this.lblMa_kh.Tag = "#L=016#";
            this.lblMa_kh.Value = "Nguoi giao hang";
            // 
            // txtTen_kh
            // 
            this.txtTen_kh.AutoSize = true;
            this.txtTen_kh.BackColor = System.Drawing.Color.Transparent;
            this.txtTen_kh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTen_kh.ForeColor = System.Drawing.Color.Blue;
            this.txtTen_kh.Location = new System.Drawing.Point(237, 131);
            this.txtTen_kh.Name = "txtTen_kh";
            this.txtTen_kh.Size = new System.Drawing.Size(55, 13);
            this.txtTen_kh.TabIndex = 246;
            this.txtTen_kh.Tag = null;
            this.txtTen_kh.Value = "";
            // 
            // txtMa_kh
            // 
            this.txtMa_kh.AttachInGrid = false;
            this.txtMa_kh.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_kh.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_kh.Items = null;
            this.txtMa_kh.Location = new System.Drawing.Point(125, 127);
            this.txtMa_kh.MaxLength = 0;
            this.txtMa_kh.Name = "txtMa_kh";
            this.txtMa_kh.OldValue = null;
            this.txtMa_kh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_kh.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtMa_kh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtMa_kh.Size = new System.Drawing.Size(103, 20);
            this.txtMa_kh.TabIndex = 2;
            this.txtMa_kh.Tag = null;
            this.txtMa_kh.Validated += new System.EventHandler(this.txtMa_kh_Validated);
            // 
            // txtMa_Gd
            // 
            this.txtMa_Gd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Gd.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtMa_Gd.Location = new System.Drawing.Point(125, 3);
            this.txtMa_Gd.MaxLength = 0;
            this.txtMa_Gd.Name = "txtMa_Gd";
            this.txtMa_Gd.OldValue = null;
            this.txtMa_Gd.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_Gd.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtMa_Gd.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtMa_Gd.Size = new System.Drawing.Size(42, 20);
            this.txtMa_Gd.TabIndex = 0;
            this.txtMa_Gd.Tag = "#NB#";
            this.txtMa_Gd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMa_Gd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.txtMa_Gd.Validated += new System.EventHandler(this.txtMa_Gd_Validated);
            // 
            // txtTen_gd
            // 
            this.txtTen_gd.AutoSize = true;
            this.txtTen_gd.Location = new System.Drawing.Point(173, 7);
            this.txtTen_gd.Name = "txtTen_gd";
            this.txtTen_gd.Size = new System.Drawing.Size(55, 13);
            this.txtTen_gd.TabIndex = 244;
            this.txtTen_gd.Tag = null;
            this.txtTen_gd.Value = "Ten Gd";
            // 
            // faLabel11
            // 
            this.faLabel11.AutoSize = true;
            this.faLabel11.Location = new System.Drawing.Point(6, 6);
            this.faLabel11.Name = "faLabel11";
            this.faLabel11.Size = new System.Drawing.Size(54, 13);
            this.faLabel11.TabIndex = 243;
            this.faLabel11.Tag = "#L=015#";
            this.faLabel11.Value = "Loai phieu";
            // 
            // lblLoai_ECN1
            // 
            this.lblLoai_ECN1.Location = new System.Drawing.Point(237, 131);
            this.lblLoai_ECN1.Name = "lblLoai_ECN1";
            this.lblLoai_ECN1.Size = new System.Drawing.Size(374, 39);
            this.lblLoai_ECN1.TabIndex = 241;
            this.lblLoai_ECN1.Tag = "#L=014#";
            this.lblLoai_ECN1.Value = "Nguoi giao hang";
            this.lblLoai_ECN1.Visible = false;
            // 
            // lblLoai_ECN
            // 
            this.lblLoai_ECN.AutoSize = true;
            this.lblLoai_ECN.Location = new System.Drawing.Point(6, 131);
            this.lblLoai_ECN.Name = "lblLoai_ECN";
            this.lblLoai_ECN.Size = new System.Drawing.Size(65, 13);
            this.lblLoai_ECN.TabIndex = 240;
            this.lblLoai_ECN.Tag = "#L=013#";
            this.lblLoai_ECN.Value = "Nguoi giao hang";
            // 
            // txtLoai_ecn
            // 
            this.txtLoai_ecn.AttachInGrid = false;
            this.txtLoai_ecn.BorderColor = System.Drawing.Color.Gray;
            this.txtLoai_ecn.Items = "1|2|3|4|5|6";
            this.txtLoai_ecn.Location = new System.Drawing.Point(125, 127);
            this.txtLoai_ecn.MaxLength = 1;
            this.txtLoai_ecn.Name = "txtLoai_ecn";
            this.txtLoai_ecn.OldValue = null;
            this.txtLoai_ecn.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtLoai_ecn.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtLoai_ecn.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtLoai_ecn.Size = new System.Drawing.Size(52, 20);
            this.txtLoai_ecn.TabIndex = 5;
            this.txtLoai_ecn.Tag = null;
            this.txtLoai_ecn.Value = "1";
            this.txtLoai_ecn.Validated += new System.EventHandler(this.txtLoai_ecn_Validated);
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(6, 54);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.TabIndex = 238;
            this.faLabel2.Tag = "#L=012#";
            this.faLabel2.Value = "Nguoi giao hang";
            // 
            // txtTen_bp
            // 
            this.txtTen_bp.AutoSize = true;
            this.txtTen_bp.BackColor = System.Drawing.Color.Transparent;
            this.txtTen_bp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTen_bp.ForeColor = System.Drawing.Color.Blue;
            this.txtTen_bp.Location = new System.Drawing.Point(231, 55);
            this.txtTen_bp.Name = "txtTen_bp";
            this.txtTen_bp.Size = new System.Drawing.Size(55, 13);
            this.txtTen_bp.TabIndex = 237;
            this.txtTen_bp.Tag = null;
            this.txtTen_bp.Value = "";
            // 
            // txtMa_bp
            // 
            this.txtMa_bp.AttachInGrid = false;
            this.txtMa_bp.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_bp.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_bp.Items = null;
            this.txtMa_bp.Location = new System.Drawing.Point(125, 51);
            this.txtMa_bp.MaxLength = 0;
            this.txtMa_bp.Name = "txtMa_bp";
            this.txtMa_bp.OldValue = null;
            this.txtMa_bp.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_bp.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtMa_bp.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtMa_bp.Size = new System.Drawing.Size(103, 20);
            this.txtMa_bp.TabIndex = 1;
            this.txtMa_bp.Tag = "#NB#";
            this.txtMa_bp.Validated += new System.EventHandler(this.txtMa_bp_Validated);
            // 
            // faLabel21
            // 
            this.faLabel21.AutoSize = true;
            this.faLabel21.Location = new System.Drawing.Point(6, 79);
            this.faLabel21.Name = "faLabel21";
            this.faLabel21.Size = new System.Drawing.Size(54, 13);
            this.faLabel21.TabIndex = 235;
            this.faLabel21.Tag = "#L=005#";
            this.faLabel21.Value = "Nguoi giao hang";
            // 
            // txtMa_dvcs2
            // 
            this.txtMa_dvcs2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_dvcs2.AttachInGrid = false;
            this.txtMa_dvcs2.BackColor = System.Drawing.Color.LightGray;
            this.txtMa_dvcs2.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_dvcs2.Items = null;
            this.txtMa_dvcs2.Location = new System.Drawing.Point(721, 3);
            this.txtMa_dvcs2.MaxLength = 0;
            this.txtMa_dvcs2.Name = "txtMa_dvcs2";
            this.txtMa_dvcs2.OldValue = null;
            this.txtMa_dvcs2.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_dvcs2.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtMa_dvcs2.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtMa_dvcs2.ReadOnly = true;
            this.txtMa_dvcs2.Size = new System.Drawing.Size(51, 20);
            this.txtMa_dvcs2.TabIndex = 7;
            this.txtMa_dvcs2.TabStop = false;
            this.txtMa_dvcs2.Tag = null;
            // 
            // lblDvcd
            // 
            this.lblDvcd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDvcd.AutoSize = true;
            this.lblDvcd.Location = new System.Drawing.Point(568, 7);
            this.lblDvcd.Name = "lblDvcd";
            this.lblDvcd.Size = new System.Drawing.Size(43, 13);
            this.lblDvcd.TabIndex = 232;
            this.lblDvcd.Tag = "#L=001#";
            this.lblDvcd.Value = "Đơn vị";
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMa_dvcs.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_dvcs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_dvcs.Enabled = false;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(668, 3);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_dvcs.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtMa_dvcs.ReadOnly = true;
            this.txtMa_dvcs.Size = new System.Drawing.Size(52, 20);
            this.txtMa_dvcs.TabIndex = 6;
            this.txtMa_dvcs.Tag = "#NB#";
            // 
            // faLabel17
            // 
            this.faLabel17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel17.AutoSize = true;
            this.faLabel17.Location = new System.Drawing.Point(568, 51);
            this.faLabel17.Name = "faLabel17";
            this.faLabel17.Size = new System.Drawing.Size(54, 13);
            this.faLabel17.TabIndex = 149;
            this.faLabel17.Tag = "#L=003#";
            this.faLabel17.Value = "Ngày lct";
            // 
            // txtTen_nv
            // 
            this.txtTen_nv.AutoSize = true;
            this.txtTen_nv.BackColor = System.Drawing.Color.Transparent;
            this.txtTen_nv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTen_nv.ForeColor = System.Drawing.Color.Blue;
            this.txtTen_nv.Location = new System.Drawing.Point(231, 80);
            this.txtTen_nv.Name = "txtTen_nv";
            this.txtTen_nv.Size = new System.Drawing.Size(55, 13);
            this.txtTen_nv.TabIndex = 148;
            this.txtTen_nv.Tag = null;
            this.txtTen_nv.Value = "";
            // 
            // txtMa_nv
            // 
            this.txtMa_nv.AttachInGrid = false;
            this.txtMa_nv.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_nv.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_nv.Items = null;
            this.txtMa_nv.Location = new System.Drawing.Point(125, 76);
            this.txtMa_nv.MaxLength = 0;
            this.txtMa_nv.Name = "txtMa_nv";
            this.txtMa_nv.OldValue = null;
            this.txtMa_nv.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_nv.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtMa_nv.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtMa_nv.Size = new System.Drawing.Size(103, 20);
            this.txtMa_nv.TabIndex = 3;
            this.txtMa_nv.Tag = "#NB#";
            this.txtMa_nv.Validated += new System.EventHandler(this.txtMa_nv_Validated);
            // 
            // faLabel8
            // 
            this.faLabel8.AutoSize = true;
            this.faLabel8.Location = new System.Drawing.Point(6, 106);
            this.faLabel8.Name = "faLabel8";
            this.faLabel8.Size = new System.Drawing.Size(48, 13);
            this.faLabel8.TabIndex = 80;
            this.faLabel8.Tag = "#L=006#";
            this.faLabel8.Value = "Nguoi giao hang";
            // 
            // txtDien_giai
            // 
            this.txtDien_giai.AttachInGrid = false;
            this.txtDien_giai.BorderColor = System.Drawing.Color.Gray;
            this.txtDien_giai.Items = null;
            this.txtDien_giai.Location = new System.Drawing.Point(125, 102);
            this.txtDien_giai.MaxLength = 0;
            this.txtDien_giai.Name = "txtDien_giai";
            this.txtDien_giai.OldValue = null;
            this.txtDien_giai.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtDien_giai.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtDien_giai.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtDien_giai.Size = new System.Drawing.Size(303, 20);
            this.txtDien_giai.TabIndex = 4;
            this.txtDien_giai.Tag = "#NB#";
            // 
            // txtNgay_Lct
            // 
            this.txtNgay_Lct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_Lct.AttachInGrid = false;
            this.txtNgay_Lct.EmptyAsNull = true;
            this.txtNgay_Lct.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Lct.Location = new System.Drawing.Point(687, 47);
            this.txtNgay_Lct.Name = "txtNgay_Lct";
            this.txtNgay_Lct.OldValue = null;
            this.txtNgay_Lct.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Lct.TabIndex = 9;
            this.txtNgay_Lct.Tag = "#NB#";
            this.txtNgay_Lct.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // txtSo_Ct
            // 
            this.txtSo_Ct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSo_Ct.AttachInGrid = false;
            this.txtSo_Ct.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_Ct.Items = null;
            this.txtSo_Ct.Location = new System.Drawing.Point(669, 25);
            this.txtSo_Ct.MaxLength = 0;
            this.txtSo_Ct.Name = "txtSo_Ct";
            this.txtSo_Ct.OldValue = null;
            this.txtSo_Ct.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_Ct.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd;
            this.txtSo_Ct.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Wildcards;
            this.txtSo_Ct.Size = new System.Drawing.Size(103, 20);
            this.txtSo_Ct.TabIndex = 8;
            this.txtSo_Ct.Tag = "#NB#";
            this.txtSo_Ct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSo_Ct.TrimStart = true;
            // 
            // faLabel1
            // 
            this.faLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(568, 29);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 63;
            this.faLabel1.Tag = "#L=002#";
            this.faLabel1.Value = "So chung tu";
            // 
            // faLabel3
            // 
            this.faLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(568, 73);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(48, 13);
            this.faLabel3.TabIndex = 69;
            this.faLabel3.Tag = "#L=004#";
            this.faLabel3.Value = "Ngay hieu luc";
            // 
            // txtNgay_Ct
            // 
            this.txtNgay_Ct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_Ct.AttachInGrid = false;
            this.txtNgay_Ct.EmptyAsNull = true;
            this.txtNgay_Ct.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct.Location = new System.Drawing.Point(688, 69);
            this.txtNgay_Ct.Name = "txtNgay_Ct";
            this.txtNgay_Ct.OldValue = null;
            this.txtNgay_Ct.Size = new System.Drawing.Size(84, 20);
            this.txtNgay_Ct.TabIndex = 10;
            this.txtNgay_Ct.Tag = "#NB#";
            this.txtNgay_Ct.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel5
            // 
            this.faLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel5.AutoSize = true;
            this.faLabel5.Location = new System.Drawing.Point(568, 95);
            this.faLabel5.Name = "faLabel5";
            this.faLabel5.Size = new System.Drawing.Size(48, 13);
            this.faLabel5.TabIndex = 74;
            this.faLabel5.Tag = "#LS011#";
            this.faLabel5.Value = "Trang thai";
            // 
            // txtStatus
            // 
            this.txtStatus.AddItemSeparator = ';';
            this.txtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStatus.Caption = "";
            this.txtStatus.CaptionHeight = 17;
            this.txtStatus.CaptionStyle = style1;
            this.txtStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStatus.ColumnCaptionHeight = 17;
            this.txtStatus.ColumnFooterHeight = 17;
            this.txtStatus.ContentHeight = 15;
            this.txtStatus.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtStatus.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtStatus.EditorHeight = 15;
            this.txtStatus.Enabled = false;
            this.txtStatus.EvenRowStyle = style2;
            this.txtStatus.FooterStyle = style3;
            this.txtStatus.HeadingStyle = style4;
            this.txtStatus.HighLightRowStyle = style5;
            this.txtStatus.Images.Add(((System.Drawing.Image)(resources.GetObject("txtStatus.Images"))));
            this.txtStatus.ItemHeight = 15;
            this.txtStatus.ItemsString = null;
            fAList1.Display = "Sử dụng";
            fAList1.Value = "1";
            this.txtStatus.List = new FA.Form.Control.FAList[] {
        fAList1};
            this.txtStatus.Location = new System.Drawing.Point(634, 91);
            this.txtStatus.MatchEntryTimeout = ((long)(2000));
            this.txtStatus.MaxDropDownItems = ((short)(5));
            this.txtStatus.MaxLength = 32767;
            this.txtStatus.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.OddRowStyle = style6;
            this.txtStatus.OldValue = null;
            this.txtStatus.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtStatus.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txtStatus.RowSubDividerColor = System.Drawing.Color.DarkGray;
            fAList2.Display = "Sử dụng";
            fAList2.Value = "1";
            this.txtStatus.select = fAList2;
            this.txtStatus.SelectedStyle = style7;
            this.txtStatus.Size = new System.Drawing.Size(138, 21);
            this.txtStatus.Style = style8;
            this.txtStatus.TabIndex = 11;
            this.txtStatus.Text = "faCombo1";
            this.txtStatus.PropBag = resources.GetString("txtStatus.PropBag");
            // 
            // faLabel6
            // 
            this.faLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel6.AutoSize = true;
            this.faLabel6.Location = new System.Drawing.Point(568, 117);
            this.faLabel6.Name = "faLabel6";
            this.faLabel6.Size = new System.Drawing.Size(48, 13);
            this.faLabel6.TabIndex = 76;
            this.faLabel6.Tag = "#LS033#";
            this.faLabel6.Value = "Xu ly";
            // 
            // cboAction
            // 
            this.cboAction.AddItemSeparator = ';';
            this.cboAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAction.Caption = "";
            this.cboAction.CaptionHeight = 17;
            this.cboAction.CaptionStyle = style9;
            this.cboAction.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboAction.ColumnCaptionHeight = 17;
            this.cboAction.ColumnFooterHeight = 17;
            this.cboAction.ContentHeight = 15;
            this.cboAction.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboAction.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboAction.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboAction.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboAction.EditorHeight = 15;
            this.cboAction.EvenRowStyle = style10;
            this.cboAction.FooterStyle = style11;
            this.cboAction.HeadingStyle = style12;
            this.cboAction.HighLightRowStyle = style13;
            this.cboAction.Images.Add(((System.Drawing.Image)(resources.GetObject("cboAction.Images"))));
            this.cboAction.ItemHeight = 15;
            this.cboAction.ItemsString = null;
            fAList3.Display = "Sử dụng";
            fAList3.Value = "1";
            this.cboAction.List = new FA.Form.Control.FAList[] {
        fAList3};
            this.cboAction.Location = new System.Drawing.Point(634, 114);
            this.cboAction.MatchEntryTimeout = ((long)(2000));
            this.cboAction.MaxDropDownItems = ((short)(5));
            this.cboAction.MaxLength = 32767;
            this.cboAction.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboAction.Name = "cboAction";
            this.cboAction.OddRowStyle = style14;
            this.cboAction.OldValue = null;
            this.cboAction.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboAction.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboAction.RowSubDividerColor = System.Drawing.Color.DarkGray;
            fAList4.Display = "Sử dụng";
            fAList4.Value = "1";
            this.cboAction.select = fAList4;
            this.cboAction.SelectedStyle = style15;
            this.cboAction.Size = new System.Drawing.Size(138, 21);
            this.cboAction.Style = style16;
            this.cboAction.TabIndex = 12;
            this.cboAction.TabStop = false;
            this.cboAction.Text = "faCombo2";
            this.cboAction.SelectedValueChanged += new System.EventHandler(this.cboAction_SelectedValueChanged);
            this.cboAction.PropBag = resources.GetString("cboAction.PropBag");
            // 
            // txtT_so_luong
            // 
            this.txtT_so_luong.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_so_luong.Enabled = false;
            this.txtT_so_luong.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtT_so_luong.Location = new System.Drawing.Point(650, 452);
            this.txtT_so_luong.Name = "txtT_so_luong";
            this.txtT_so_luong.OldValue = null;
            this.txtT_so_luong.Size = new System.Drawing.Size(84, 20);
            this.txtT_so_luong.TabIndex = 1;
            this.txtT_so_luong.Tag = null;
            this.txtT_so_luong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_so_luong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel4
            // 
            this.faLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel4.AutoSize = true;
            this.faLabel4.Location = new System.Drawing.Point(567, 456);
            this.faLabel4.Name = "faLabel4";
            this.faLabel4.Size = new System.Drawing.Size(48, 13);
            this.faLabel4.TabIndex = 229;
            this.faLabel4.Tag = "#L=008#";
            this.faLabel4.Value = "Tong cong";
            // 
            // tabPageTTVT
            // 
            this.tabPageTTVT.Location = new System.Drawing.Point(4, 22);
            this.tabPageTTVT.Name = "tabPageTTVT";
            this.tabPageTTVT.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTTVT.Size = new System.Drawing.Size(775, 179);
            this.tabPageTTVT.TabIndex = 1;
            this.tabPageTTVT.Text = "Vât tư thay thế";
            this.tabPageTTVT.UseVisualStyleBackColor = true;
            // 
            // voucher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 506);
            this.Controls.Add(this.faLabel4);
            this.Controls.Add(this.tabPh);
            this.Controls.Add(this.txtT_so_luong);
            this.Controls.Add(this.tabCt);
            this.Name = "voucher";
            this.Text = "voucher";
            this.Load += new System.EventHandler(this.voucher_Load);
            this.tabCt.ResumeLayout(false);
            this.tabPageCt.ResumeLayout(false);
            this.tabPh.ResumeLayout(false);
            this.tabpagePh_page0.ResumeLayout(false);
            this.tabpagePh_page0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEcn_yn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_phan_xuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtma_phan_xuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMa_kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Gd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_gd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLoai_ECN1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLoai_ECN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoai_ecn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_bp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_bp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDvcd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_nv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_nv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDien_giai)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_so_luong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
