-- Schema of the voucher program (material requisition "Britevel": phdxnvl / ctdxnvl).
-- Re-runnable: everything lives in schema public, which is dropped and created again.
-- Column conventions: code and link columns NOT NULL DEFAULT '', quantities NOT NULL DEFAULT 0,
-- integers and flags used in SQL text NOT NULL DEFAULT 0, dates nullable. Every table has a
-- primary key (the data tier writes changes by key).

SET client_min_messages = warning;
DROP SCHEMA IF EXISTS public CASCADE;
CREATE SCHEMA public;

-- ---------------------------------------------------------------------------------------------
-- Domains (casts in the code: 'BT1'::ud_ma, 0::ud_float, '0'::ud_status, '...'::ud_ten)
-- ---------------------------------------------------------------------------------------------
CREATE DOMAIN ud_ma     AS varchar(32);    -- codes and keys
CREATE DOMAIN ud_ten    AS varchar(256);   -- names
CREATE DOMAIN ud_float  AS numeric;        -- quantities
-- Status codes '0'..'5', '*'. character(1), not varchar(1): voucher.Save.cs compares
-- phdxnvl.status = 0 (an integer) while everything else compares it with text literals; with
-- character(1) the built-in bpchar = bpchar still takes the text literals and the operator below
-- takes the integer. (An "=" for varchar/integer would be chosen for every varchar = 'literal'
-- comparison of the program and fail on non-numeric literals.)
CREATE DOMAIN ud_status AS character(1);

CREATE FUNCTION bpchar_eq_int(character, integer) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text = $2::text $$;
CREATE OPERATOR = (LEFTARG = character, RIGHTARG = integer, FUNCTION = bpchar_eq_int);

-- ---------------------------------------------------------------------------------------------
-- System tables
-- ---------------------------------------------------------------------------------------------
CREATE TABLE users (
    user_id   integer PRIMARY KEY,
    user_name varchar NOT NULL UNIQUE,
    password  varchar NOT NULL DEFAULT '',
    ma_dvcs   varchar NOT NULL DEFAULT '',
    is_admin  smallint NOT NULL DEFAULT 0
);

CREATE TABLE rights (
    user_id integer NOT NULL,
    sysid   varchar NOT NULL,
    action  varchar NOT NULL,          -- read, new, edit, delete, print
    PRIMARY KEY (user_id, sysid, action)
);

CREATE TABLE message (
    sysid varchar NOT NULL,
    code  varchar NOT NULL,
    text  varchar NOT NULL DEFAULT '', -- Vietnamese
    text2 varchar NOT NULL DEFAULT '', -- English
    PRIMARY KEY (sysid, code)
);

CREATE TABLE sysmessage (
    code  varchar PRIMARY KEY,
    text  varchar NOT NULL DEFAULT '',
    text2 varchar NOT NULL DEFAULT ''
);

CREATE TABLE options (
    name varchar PRIMARY KEY,
    val  varchar NOT NULL DEFAULT ''
);

CREATE TABLE griddef (
    grid_id    varchar NOT NULL,
    ma_ct      varchar NOT NULL DEFAULT '',
    stt        integer NOT NULL DEFAULT 0,
    field      varchar NOT NULL,
    caption    varchar NOT NULL DEFAULT '',
    caption2   varchar NOT NULL DEFAULT '',
    width      integer NOT NULL DEFAULT 80,
    format     varchar NOT NULL DEFAULT '',
    visible    smallint NOT NULL DEFAULT 1,
    allow_edit smallint NOT NULL DEFAULT 1,
    PRIMARY KEY (grid_id, ma_ct, field)
);

CREATE TABLE menu (
    sysid    varchar NOT NULL,
    stt      integer NOT NULL,
    text     varchar NOT NULL DEFAULT '',
    text2    varchar NOT NULL DEFAULT '',
    command  varchar NOT NULL DEFAULT '',
    shortcut varchar NOT NULL DEFAULT '',
    pic      varchar NOT NULL DEFAULT '',
    PRIMARY KEY (sysid, stt)
);

CREATE TABLE lookup (
    id             varchar PRIMARY KEY,
    table_name     varchar NOT NULL DEFAULT '',
    code_field     varchar NOT NULL DEFAULT '',
    name_field     varchar NOT NULL DEFAULT '',
    name_field2    varchar NOT NULL DEFAULT '',
    list_fields    varchar NOT NULL DEFAULT '',
    list_captions  varchar NOT NULL DEFAULT '',
    list_captions2 varchar NOT NULL DEFAULT '',
    order_by       varchar NOT NULL DEFAULT ''
);

CREATE TABLE reports (
    sysid    varchar NOT NULL,
    stt      integer NOT NULL,
    rep_file varchar NOT NULL DEFAULT '',
    ten_bc   varchar NOT NULL DEFAULT '',
    ten_bc2  varchar NOT NULL DEFAULT '',
    PRIMARY KEY (sysid, stt)
);

-- Voucher types (DmCt(ma_ct)): M_Ph / M_Ct table names, M_Sl_Ct0 vouchers loaded, M_Ngay_Ct 1 =
-- ngay_ct editable, print titles and copies.
CREATE TABLE dmct (
    ma_ct       ud_ma PRIMARY KEY,
    ten_ct      ud_ten NOT NULL DEFAULT '',
    ten_ct2     ud_ten NOT NULL DEFAULT '',
    m_ph        varchar NOT NULL DEFAULT '',
    m_ct        varchar NOT NULL DEFAULT '',
    m_sl_ct0    integer NOT NULL DEFAULT 0,
    m_ngay_ct   integer NOT NULL DEFAULT 0,
    tieu_de_ct  ud_ten NOT NULL DEFAULT '',
    tieu_de_ct2 ud_ten NOT NULL DEFAULT '',
    so_lien     integer NOT NULL DEFAULT 1
);

-- Statuses of each voucher type (status combo, Search.cs:247-250).
CREATE TABLE dmttct (
    ma_ct       ud_ma NOT NULL,
    status      ud_status NOT NULL,
    statusname  ud_ten NOT NULL DEFAULT '',
    statusname2 ud_ten NOT NULL DEFAULT '',
    PRIMARY KEY (ma_ct, status)
);

-- Voucher defaults per unit and voucher type: solib.VoucherDefault(ma_dvcs, ma_ct).
-- allow_xuat_am = 1: the save refuses a request above the stock on hand (voucher.Save.cs);
-- ds_kho13: stock warehouse for items without one; st_recalc = 1: recompute stock (recalc flag).
CREATE TABLE dmctdf (
    ma_dvcs       ud_ma NOT NULL,
    ma_ct         ud_ma NOT NULL,
    allow_xuat_am integer NOT NULL DEFAULT 0,
    ds_kho13      varchar NOT NULL DEFAULT '',
    st_recalc     integer NOT NULL DEFAULT 0,
    PRIMARY KEY (ma_dvcs, ma_ct)
);

-- ---------------------------------------------------------------------------------------------
-- Master data
-- ---------------------------------------------------------------------------------------------
CREATE TABLE dmdvcs (                      -- units / branches
    ma_dvcs  ud_ma PRIMARY KEY,
    ten_dvcs ud_ten NOT NULL DEFAULT ''
);

CREATE TABLE dmvt (                        -- items
    ma_vt       ud_ma PRIMARY KEY,
    ten_vt      ud_ten NOT NULL DEFAULT '',
    ten_vt2     ud_ten NOT NULL DEFAULT '',
    dvt         ud_ma NOT NULL DEFAULT '',   -- base unit
    ma_kho      ud_ma NOT NULL DEFAULT '',   -- default warehouse
    ma_vv       ud_ma NOT NULL DEFAULT '',
    ma_kh       ud_ma NOT NULL DEFAULT '',
    model       varchar NOT NULL DEFAULT '',
    ma_version  ud_ma NOT NULL DEFAULT '',
    nhom_sp     ud_ma NOT NULL DEFAULT '',
    loai_vt     ud_ma NOT NULL DEFAULT '',   -- '51' = item with a structure (dmbom1)
    status_name varchar NOT NULL DEFAULT '',
    kieu_th     integer NOT NULL DEFAULT 0,  -- 1 = product
    vt_ton_kho  integer NOT NULL DEFAULT 0   -- 1 = stock-kept (checked against stock on save)
);

CREATE TABLE dmvv (                        -- jobs
    ma_vv  ud_ma PRIMARY KEY,
    ten_vv ud_ten NOT NULL DEFAULT ''
);

CREATE TABLE dmkh (                        -- customers and staff
    ma_kh   ud_ma PRIMARY KEY,
    ten_kh  ud_ten NOT NULL DEFAULT '',
    dia_chi varchar NOT NULL DEFAULT '',
    ong_ba  varchar NOT NULL DEFAULT '',
    nv_yn   integer NOT NULL DEFAULT 0,      -- 1 = staff
    kh_yn   integer NOT NULL DEFAULT 0       -- 1 = customer
);

CREATE TABLE dmbp (                        -- departments, workshops, teams
    ma_bp    ud_ma PRIMARY KEY,
    ten_bp   ud_ten NOT NULL DEFAULT '',
    ma_dvcs  ud_ma NOT NULL DEFAULT '',
    ma_kho   ud_ma NOT NULL DEFAULT '',      -- the workshop's own warehouse
    ma_bp_me ud_ma NOT NULL DEFAULT '',      -- parent department
    bp_me_yn integer NOT NULL DEFAULT 0      -- 1 = workshop (parent), 0 = team
);

CREATE TABLE dmmagd (                      -- transaction types per voucher type
    ma_ct   ud_ma NOT NULL,
    ma_gd   integer NOT NULL,
    ten_gd  ud_ten NOT NULL DEFAULT '',
    ten_gd2 ud_ten NOT NULL DEFAULT '',
    status  ud_status NOT NULL DEFAULT '1',  -- '1' = in use
    PRIMARY KEY (ma_ct, ma_gd)
);

-- Transaction-type lookup (voucher.DeletePrintHeaderFields.cs, txtMa_Gd_Validated) over dmmagd; its codes as text, as lookups take them.
CREATE VIEW dmgd AS
    SELECT ma_ct, ma_gd::varchar AS ma_gd, ten_gd, ten_gd2, status FROM dmmagd;

CREATE TABLE dmkho (                       -- warehouses
    ma_kho  ud_ma PRIMARY KEY,
    ten_kho ud_ten NOT NULL DEFAULT '',
    ng_yn   integer NOT NULL DEFAULT 0       -- 1 = warehouse of rejected goods (left out of stock lists)
);

-- Warehouse lookup of the search form (Search.cs:214) over dmkho.
CREATE VIEW dmkho2 AS
    SELECT ma_kho, ten_kho, ng_yn FROM dmkho;

CREATE TABLE dmdvt (                       -- units of measure
    dvt     ud_ma PRIMARY KEY,
    ten_dvt ud_ten NOT NULL DEFAULT ''
);

CREATE TABLE dmqddvt (                     -- unit conversion: 1 dvt = he_so base units
    ma_vt ud_ma NOT NULL,
    dvt   ud_ma NOT NULL,
    he_so ud_float NOT NULL DEFAULT 1,
    PRIMARY KEY (ma_vt, dvt)
);

CREATE TABLE dmnt (                        -- currencies
    ma_nt  ud_ma PRIMARY KEY,
    ten_nt ud_ten NOT NULL DEFAULT ''
);

CREATE TABLE dmbom (                       -- product structures (BOM header)
    ma_cau_truc ud_ma PRIMARY KEY,
    ma_sp       ud_ma NOT NULL DEFAULT '',
    ngay_hl1    date,                        -- valid from
    ngay_hl2    date,                        -- valid to
    sl_sp       ud_float NOT NULL DEFAULT 0  -- product quantity the structure is for
);

CREATE TABLE dmbom1 (                      -- structure lines
    ma_cau_truc      ud_ma NOT NULL,
    ma_vt            ud_ma NOT NULL,
    ma_sp            ud_ma NOT NULL DEFAULT '',
    status           ud_status NOT NULL DEFAULT '1',
    dvt              ud_ma NOT NULL DEFAULT '',
    he_so            ud_float NOT NULL DEFAULT 1,
    so_luong         ud_float NOT NULL DEFAULT 0,
    so_luong_hao_hut ud_float NOT NULL DEFAULT 0,
    sl_sp            ud_float NOT NULL DEFAULT 0,
    thoi_gian_th     ud_float NOT NULL DEFAULT 0,
    PRIMARY KEY (ma_cau_truc, ma_vt)
);

CREATE TABLE dmbom4 (                      -- structure lines per component item (CreateBom)
    ma_cau_truc      ud_ma NOT NULL,
    ma_vt            ud_ma NOT NULL,
    ma_vt_item       ud_ma NOT NULL,
    status           ud_status NOT NULL DEFAULT '1',
    dvt              ud_ma NOT NULL DEFAULT '',
    he_so            ud_float NOT NULL DEFAULT 1,
    so_luong         ud_float NOT NULL DEFAULT 0,
    so_luong_hao_hut ud_float NOT NULL DEFAULT 0,
    sl_sp            ud_float NOT NULL DEFAULT 0,
    PRIMARY KEY (ma_cau_truc, ma_vt, ma_vt_item)
);

CREATE TABLE dmdmvtphu1 (                  -- weekly allowance per workshop, item and year
    ma_phan_xuong ud_ma NOT NULL,
    ma_vt         ud_ma NOT NULL,
    nam           integer NOT NULL,
    tuan_01 ud_float NOT NULL DEFAULT 0, tuan_02 ud_float NOT NULL DEFAULT 0, tuan_03 ud_float NOT NULL DEFAULT 0, tuan_04 ud_float NOT NULL DEFAULT 0,
    tuan_05 ud_float NOT NULL DEFAULT 0, tuan_06 ud_float NOT NULL DEFAULT 0, tuan_07 ud_float NOT NULL DEFAULT 0, tuan_08 ud_float NOT NULL DEFAULT 0,
    tuan_09 ud_float NOT NULL DEFAULT 0, tuan_10 ud_float NOT NULL DEFAULT 0, tuan_11 ud_float NOT NULL DEFAULT 0, tuan_12 ud_float NOT NULL DEFAULT 0,
    tuan_13 ud_float NOT NULL DEFAULT 0, tuan_14 ud_float NOT NULL DEFAULT 0, tuan_15 ud_float NOT NULL DEFAULT 0, tuan_16 ud_float NOT NULL DEFAULT 0,
    tuan_17 ud_float NOT NULL DEFAULT 0, tuan_18 ud_float NOT NULL DEFAULT 0, tuan_19 ud_float NOT NULL DEFAULT 0, tuan_20 ud_float NOT NULL DEFAULT 0,
    tuan_21 ud_float NOT NULL DEFAULT 0, tuan_22 ud_float NOT NULL DEFAULT 0, tuan_23 ud_float NOT NULL DEFAULT 0, tuan_24 ud_float NOT NULL DEFAULT 0,
    tuan_25 ud_float NOT NULL DEFAULT 0, tuan_26 ud_float NOT NULL DEFAULT 0, tuan_27 ud_float NOT NULL DEFAULT 0, tuan_28 ud_float NOT NULL DEFAULT 0,
    tuan_29 ud_float NOT NULL DEFAULT 0, tuan_30 ud_float NOT NULL DEFAULT 0, tuan_31 ud_float NOT NULL DEFAULT 0, tuan_32 ud_float NOT NULL DEFAULT 0,
    tuan_33 ud_float NOT NULL DEFAULT 0, tuan_34 ud_float NOT NULL DEFAULT 0, tuan_35 ud_float NOT NULL DEFAULT 0, tuan_36 ud_float NOT NULL DEFAULT 0,
    tuan_37 ud_float NOT NULL DEFAULT 0, tuan_38 ud_float NOT NULL DEFAULT 0, tuan_39 ud_float NOT NULL DEFAULT 0, tuan_40 ud_float NOT NULL DEFAULT 0,
    tuan_41 ud_float NOT NULL DEFAULT 0, tuan_42 ud_float NOT NULL DEFAULT 0, tuan_43 ud_float NOT NULL DEFAULT 0, tuan_44 ud_float NOT NULL DEFAULT 0,
    tuan_45 ud_float NOT NULL DEFAULT 0, tuan_46 ud_float NOT NULL DEFAULT 0, tuan_47 ud_float NOT NULL DEFAULT 0, tuan_48 ud_float NOT NULL DEFAULT 0,
    tuan_49 ud_float NOT NULL DEFAULT 0, tuan_50 ud_float NOT NULL DEFAULT 0, tuan_51 ud_float NOT NULL DEFAULT 0, tuan_52 ud_float NOT NULL DEFAULT 0,
    tuan_53 ud_float NOT NULL DEFAULT 0,
    PRIMARY KEY (ma_phan_xuong, ma_vt, nam)
);

CREATE TABLE dmdmtest1 (                   -- test-issue allowances (ma_gd 10, 11, 12)
    ma_phan_xuong     ud_ma NOT NULL,
    nhom_sp           ud_ma NOT NULL,
    ma_kh             ud_ma NOT NULL,
    ngay_bd           date NOT NULL,
    ngay_kt           date,
    so_luong_test_do  ud_float NOT NULL DEFAULT 0,
    so_luong_test_moi ud_float NOT NULL DEFAULT 0,
    so_luong_test_sx  ud_float NOT NULL DEFAULT 0,
    PRIMARY KEY (ma_phan_xuong, nhom_sp, ma_kh, ngay_bd)
);

CREATE TABLE mfdmthaotac (                 -- operations
    ma_thao_tac  ud_ma PRIMARY KEY,
    ten_thao_tac ud_ten NOT NULL DEFAULT ''
);

CREATE TABLE cmmshosothietbi (             -- equipment records
    ma_tb ud_ma PRIMARY KEY,
    ten   ud_ten NOT NULL DEFAULT ''
);

-- Period calendar: weeks ('W') numbered 1..53 inside each year (voucher.Save.cs).
CREATE TABLE date (
    period_type  varchar(1) NOT NULL,
    nam          integer NOT NULL,
    period_no    integer NOT NULL,
    period_start date NOT NULL,
    period_end   date NOT NULL,
    PRIMARY KEY (period_type, nam, period_no)
);

CREATE TABLE userinfopic (                 -- signature pictures (print)
    user_id        integer PRIMARY KEY,
    chu_ky_dien_tu bytea
);

-- Stock ledger. One row per movement line of any stock document; stock on hand =
-- sum(so_luong_nhap - so_luong_xuat) in the base unit.
CREATE TABLE ct00 (
    stt_rec       ud_ma NOT NULL,
    ln            integer NOT NULL,
    ngay_ct       date NOT NULL,
    ma_kho        ud_ma NOT NULL DEFAULT '',
    ma_vt         ud_ma NOT NULL DEFAULT '',
    so_luong_nhap ud_float NOT NULL DEFAULT 0,
    so_luong_xuat ud_float NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-- ---------------------------------------------------------------------------------------------
-- Voucher tables of this program
-- ---------------------------------------------------------------------------------------------
CREATE TABLE phdxnvl (                     -- header
    stt_rec        ud_ma PRIMARY KEY,
    ma_ct          ud_ma NOT NULL DEFAULT '',
    so_ct          varchar(12) NOT NULL DEFAULT '',   -- width read through view "columns"
    ngay_ct        date,
    ngay_lct       date,
    ma_dvcs        ud_ma NOT NULL DEFAULT '',
    ma_dvcs2       ud_ma NOT NULL DEFAULT '',
    ma_gd          integer NOT NULL DEFAULT 0,        -- 1..14
    status         ud_status NOT NULL DEFAULT '0',    -- '0', '1', '2'; '*' = hidden
    ma_bp          ud_ma NOT NULL DEFAULT '',
    ma_nv          ud_ma NOT NULL DEFAULT '',
    ma_kh          ud_ma NOT NULL DEFAULT '',
    ma_phan_xuong  ud_ma NOT NULL DEFAULT '',
    ten_phan_xuong ud_ten NOT NULL DEFAULT '',
    ma_nt          ud_ma NOT NULL DEFAULT '',
    dien_giai      varchar NOT NULL DEFAULT '',
    t_so_luong     ud_float NOT NULL DEFAULT 0,
    loai_ecn       smallint NOT NULL DEFAULT 1,       -- 1..6
    ecn_yn         smallint NOT NULL DEFAULT 0,       -- 0 scrap, 1 reuse
    app_yn         smallint NOT NULL DEFAULT 0,
    xuat_bo_sung   smallint NOT NULL DEFAULT 0,
    user_id0       integer NOT NULL DEFAULT 0,        -- creator
    user_duyet     integer NOT NULL DEFAULT 0         -- approver
);

CREATE TABLE ctdxnvl (                     -- request lines
    stt_rec         ud_ma NOT NULL,
    ln              integer NOT NULL,
    ngay_ct         date,                             -- the header's, filled by postdxv
    ma_vt           ud_ma NOT NULL DEFAULT '',
    ma_vt1          ud_ma NOT NULL DEFAULT '',
    dvt             ud_ma NOT NULL DEFAULT '',
    he_so           ud_float NOT NULL DEFAULT 1,
    ma_kho          ud_ma NOT NULL DEFAULT '',
    ton13           ud_float NOT NULL DEFAULT 0,
    so_luong        ud_float NOT NULL DEFAULT 0,
    sl_xuat_kho     ud_float NOT NULL DEFAULT 0,
    ma_vv           ud_ma NOT NULL DEFAULT '',
    ma_version      ud_ma NOT NULL DEFAULT '',
    app_yn_i        smallint NOT NULL DEFAULT 0,
    ma_lo           ud_ma NOT NULL DEFAULT '',
    -- production order ct87 (PD1)
    stt_rec_pd1     ud_ma NOT NULL DEFAULT '',
    ln_pd1          integer NOT NULL DEFAULT 0,
    so_ct_pd1       varchar(12) NOT NULL DEFAULT '',
    ln_pd12         integer NOT NULL DEFAULT 0,
    sl_pd1_0        ud_float NOT NULL DEFAULT 0,
    so_luong_pd1    ud_float NOT NULL DEFAULT 0,
    sl_pd1_con_lai  ud_float NOT NULL DEFAULT 0,
    sl_ton_px       ud_float NOT NULL DEFAULT 0,
    sl_ton_px_lk    ud_float NOT NULL DEFAULT 0,
    -- production order, second link (PD1B / PD1C)
    stt_rec_pd1b    ud_ma NOT NULL DEFAULT '',
    ln_pd1b         integer NOT NULL DEFAULT 0,
    so_ct_pd1b      varchar(12) NOT NULL DEFAULT '',
    ln_pd12b        integer NOT NULL DEFAULT 0,
    -- rework ctrew
    stt_rec_rew     ud_ma NOT NULL DEFAULT '',
    ln_rew          integer NOT NULL DEFAULT 0,
    so_ct_rew       varchar(12) NOT NULL DEFAULT '',
    so_luong_rew    ud_float NOT NULL DEFAULT 0,
    -- issue slip ct84 (PXA)
    stt_rec_pxa     ud_ma NOT NULL DEFAULT '',
    ln_pxa          integer NOT NULL DEFAULT 0,
    so_ct_pxa       varchar(12) NOT NULL DEFAULT '',
    po_khsx         varchar NOT NULL DEFAULT '',
    dau_tuan        varchar NOT NULL DEFAULT '',
    -- receipt ct74 (PND)
    stt_rec_pnd     ud_ma NOT NULL DEFAULT '',
    ln_pnd          integer NOT NULL DEFAULT 0,
    so_ct_pnd       varchar(12) NOT NULL DEFAULT '',
    -- issue slip ct85 (PXB)
    stt_rec_pxb     ud_ma NOT NULL DEFAULT '',
    ln_pxb          integer NOT NULL DEFAULT 0,
    so_ct_pxb       varchar(12) NOT NULL DEFAULT '',
    -- maintenance document ctbtbd (BT1)
    stt_rec_bt1     ud_ma NOT NULL DEFAULT '',
    so_ct_bt1       varchar(12) NOT NULL DEFAULT '',
    ln_bt1          integer NOT NULL DEFAULT 0,
    ma_bang_ct_bt1  ud_ma NOT NULL DEFAULT '',
    -- repair plan ctkhsc (TN1)
    stt_rec_tn1     ud_ma NOT NULL DEFAULT '',
    so_ct_tn1       varchar(12) NOT NULL DEFAULT '',
    ln_tn1          integer NOT NULL DEFAULT 0,
    -- other line fields
    ma_sp           ud_ma NOT NULL DEFAULT '',
    ma_thao_tac     ud_ma NOT NULL DEFAULT '',
    bien_phap_xu_ly varchar NOT NULL DEFAULT '',
    ghi_chu         varchar NOT NULL DEFAULT '',
    quy_cach        varchar NOT NULL DEFAULT '',
    ten_loi         varchar NOT NULL DEFAULT '',
    dien_giai       varchar NOT NULL DEFAULT '',
    ngay_nhan_hang  date,
    ngay_tra_hang   date,
    ngay_bd         date,
    ngay_kt         date,
    ngay_xuat_kho   date,
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE ctdxnvl1 (                    -- material lines (read and saved by the business tier only)
    stt_rec ud_ma NOT NULL,
    ln      integer NOT NULL,
    ln_vt   integer NOT NULL,
    ma_vt   ud_ma NOT NULL DEFAULT '',
    ma_vt1  ud_ma NOT NULL DEFAULT '',
    ma_vv   ud_ma NOT NULL DEFAULT '',
    PRIMARY KEY (stt_rec, ln, ln_vt)
);

CREATE TABLE ctdxnvl2 (                    -- component lines of a product line (ln_item = its ln)
    stt_rec    ud_ma NOT NULL,
    ln         integer NOT NULL,
    ln_item    integer NOT NULL,
    ma_vt      ud_ma NOT NULL DEFAULT '',
    ma_vt_item ud_ma NOT NULL DEFAULT '',
    ma_vt1     ud_ma NOT NULL DEFAULT '',
    ten_vt1    ud_ten NOT NULL DEFAULT '',
    dvt        ud_ma NOT NULL DEFAULT '',
    he_so      ud_float NOT NULL DEFAULT 1,
    so_luong   ud_float NOT NULL DEFAULT 0,
    ma_kho     ud_ma NOT NULL DEFAULT '',
    ma_vv      ud_ma NOT NULL DEFAULT '',
    ten_vv     ud_ten NOT NULL DEFAULT '',
    ma_version ud_ma NOT NULL DEFAULT '',
    ton13      ud_float NOT NULL DEFAULT 0,
    ecn_yn     smallint NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln, ln_item)
);

-- Width of phdxnvl.so_ct for the search form: GetValue(cn, "columns", "length",
-- "trim(column_name) = 'so_ct'") (Search.cs:113).
CREATE VIEW columns AS
    SELECT column_name::varchar AS column_name, character_maximum_length::integer AS length
    FROM information_schema.columns
    WHERE table_schema = current_schema() AND table_name = 'phdxnvl';

-- ---------------------------------------------------------------------------------------------
-- Source documents of the imports
-- ---------------------------------------------------------------------------------------------
CREATE TABLE ph87 (                        -- production order header
    stt_rec       ud_ma PRIMARY KEY,
    so_ct         varchar(12) NOT NULL DEFAULT '',
    ngay_ct       date,
    ma_dvcs       ud_ma NOT NULL DEFAULT '',
    status        ud_status NOT NULL DEFAULT '0',
    ma_gd         integer NOT NULL DEFAULT 0,
    ma_phan_xuong ud_ma NOT NULL DEFAULT '',
    ma_bp         ud_ma NOT NULL DEFAULT '',
    ma_vt         ud_ma NOT NULL DEFAULT '',     -- product
    ma_vv         ud_ma NOT NULL DEFAULT '',
    ma_lo         ud_ma NOT NULL DEFAULT '',
    so_luong      ud_float NOT NULL DEFAULT 0    -- quantity to produce
);

CREATE TABLE ct87sp (                      -- production order products
    stt_rec  ud_ma NOT NULL,
    ln       integer NOT NULL,
    ma_vt    ud_ma NOT NULL DEFAULT '',
    so_luong ud_float NOT NULL DEFAULT 0,
    close_yn smallint NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE ct87 (                        -- production order materials
    stt_rec    ud_ma NOT NULL,
    ln         integer NOT NULL,
    ln_item    integer NOT NULL DEFAULT 0,   -- ct87sp.ln of the product
    ma_vt      ud_ma NOT NULL DEFAULT '',
    ten_vt     ud_ten NOT NULL DEFAULT '',
    dvt        ud_ma NOT NULL DEFAULT '',
    ma_vt_item ud_ma NOT NULL DEFAULT '',    -- the product
    ma_vv      ud_ma NOT NULL DEFAULT '',
    so_luong   ud_float NOT NULL DEFAULT 0,
    sl_nhap_qt ud_float NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE phrew (                       -- rework header
    stt_rec       ud_ma PRIMARY KEY,
    so_ct         varchar(12) NOT NULL DEFAULT '',
    ngay_ct       date,
    ma_dvcs       ud_ma NOT NULL DEFAULT '',
    status        ud_status NOT NULL DEFAULT '0',
    ma_gd         integer NOT NULL DEFAULT 0,
    ma_phan_xuong ud_ma NOT NULL DEFAULT ''
);

CREATE TABLE ctrew (                       -- rework lines
    stt_rec  ud_ma NOT NULL,
    ln       integer NOT NULL,
    ma_vt    ud_ma NOT NULL DEFAULT '',
    ten_vt   ud_ten NOT NULL DEFAULT '',
    dvt      ud_ma NOT NULL DEFAULT '',
    sl_duyet ud_float NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE ph84 (                        -- issue slip A header
    stt_rec ud_ma PRIMARY KEY,
    so_ct   varchar(12) NOT NULL DEFAULT '',
    ngay_ct date,
    ma_dvcs ud_ma NOT NULL DEFAULT '',
    status  ud_status NOT NULL DEFAULT '0',
    ma_gd   integer NOT NULL DEFAULT 0,
    ma_kh   ud_ma NOT NULL DEFAULT ''
);

CREATE TABLE ct84 (                        -- issue slip A lines
    stt_rec      ud_ma NOT NULL,
    ln           integer NOT NULL,
    ma_vt        ud_ma NOT NULL DEFAULT '',
    ten_vt       ud_ten NOT NULL DEFAULT '',
    dvt          ud_ma NOT NULL DEFAULT '',
    ma_kho       ud_ma NOT NULL DEFAULT '',
    ma_vv        ud_ma NOT NULL DEFAULT '',
    so_luong     ud_float NOT NULL DEFAULT 0,
    stt_rec_pd1  ud_ma NOT NULL DEFAULT '',
    ln_pd1       integer NOT NULL DEFAULT 0,
    so_ct_pd1    varchar(12) NOT NULL DEFAULT '',
    so_luong_pd1 ud_float NOT NULL DEFAULT 0,
    po_khsx      varchar NOT NULL DEFAULT '',
    dau_tuan     varchar NOT NULL DEFAULT '',
    stt_rec_dxv  ud_ma NOT NULL DEFAULT '',  -- the requisition it issues
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE ph85 (                        -- issue slip B header
    stt_rec ud_ma PRIMARY KEY,
    so_ct   varchar(12) NOT NULL DEFAULT '',
    ngay_ct date,
    ma_dvcs ud_ma NOT NULL DEFAULT '',
    status  ud_status NOT NULL DEFAULT '0',
    ma_kh   ud_ma NOT NULL DEFAULT ''
);

CREATE TABLE ct85 (                        -- issue slip B lines
    stt_rec      ud_ma NOT NULL,
    ln           integer NOT NULL,
    ma_vt        ud_ma NOT NULL DEFAULT '',
    ten_vt       ud_ten NOT NULL DEFAULT '',
    dvt          ud_ma NOT NULL DEFAULT '',
    ma_kho       ud_ma NOT NULL DEFAULT '',
    ma_vv        ud_ma NOT NULL DEFAULT '',
    so_luong     ud_float NOT NULL DEFAULT 0,
    stt_rec_pd1  ud_ma NOT NULL DEFAULT '',
    ln_pd1       integer NOT NULL DEFAULT 0,
    so_ct_pd1    varchar(12) NOT NULL DEFAULT '',
    stt_rec_pxb2 ud_ma NOT NULL DEFAULT '',
    stt_rec_dxv  ud_ma NOT NULL DEFAULT '',
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE ph74 (                        -- receipt header
    stt_rec ud_ma PRIMARY KEY,
    so_ct   varchar(12) NOT NULL DEFAULT '',
    ngay_ct date,
    ma_dvcs ud_ma NOT NULL DEFAULT '',
    status  ud_status NOT NULL DEFAULT '0',
    ma_gd   integer NOT NULL DEFAULT 0,
    ma_kh   ud_ma NOT NULL DEFAULT ''
);

CREATE TABLE ct74 (                        -- receipt lines
    stt_rec     ud_ma NOT NULL,
    ln          integer NOT NULL,
    ma_vt       ud_ma NOT NULL DEFAULT '',
    ten_vt      ud_ten NOT NULL DEFAULT '',
    dvt         ud_ma NOT NULL DEFAULT '',
    ma_kho      ud_ma NOT NULL DEFAULT '',
    ma_vv       ud_ma NOT NULL DEFAULT '',
    so_luong    ud_float NOT NULL DEFAULT 0,
    stt_rec_pd1 ud_ma NOT NULL DEFAULT '',
    ln_pd1      integer NOT NULL DEFAULT 0,
    so_ct_pd1   varchar(12) NOT NULL DEFAULT '',
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE phhkg (                       -- cut-down ("hạ khổ") request header
    stt_rec ud_ma PRIMARY KEY,
    so_ct   varchar(12) NOT NULL DEFAULT '',
    ngay_ct date,
    ma_dvcs ud_ma NOT NULL DEFAULT '',
    status  ud_status NOT NULL DEFAULT '0'
);

CREATE TABLE cthkg (
    stt_rec     ud_ma NOT NULL,
    ln          integer NOT NULL,
    stt_rec_dxv ud_ma NOT NULL DEFAULT '',
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE ph96 (                        -- DO header
    stt_rec ud_ma PRIMARY KEY,
    so_ct   varchar(12) NOT NULL DEFAULT '',
    ngay_ct date,
    ma_dvcs ud_ma NOT NULL DEFAULT ''
);

CREATE TABLE ct96 (
    stt_rec ud_ma NOT NULL,
    ln      integer NOT NULL,
    ma_vt   ud_ma NOT NULL DEFAULT '',
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE dmecn (                       -- engineering change notices
    stt_rec       ud_ma PRIMARY KEY,
    so_ct         varchar(12) NOT NULL DEFAULT '',
    ngay_ct       date,
    ma_dvcs       ud_ma NOT NULL DEFAULT '',
    ma_phan_xuong ud_ma NOT NULL DEFAULT '',
    dien_giai     varchar NOT NULL DEFAULT ''
);

CREATE TABLE dmecn1 (                      -- items of a change notice and the approved quantity
    stt_rec  ud_ma NOT NULL,
    ln       integer NOT NULL,
    ma_vt    ud_ma NOT NULL DEFAULT '',
    sl_duyet ud_float NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE phbtbd (                      -- maintenance document (BT1)
    stt_rec        ud_ma PRIMARY KEY,
    ma_ct          ud_ma NOT NULL DEFAULT 'BT1',
    so_ct          varchar(12) NOT NULL DEFAULT '',
    ngay_ct        date,
    ma_dvcs        ud_ma NOT NULL DEFAULT '',
    ma_tb          ud_ma NOT NULL DEFAULT '',
    nguoi_lap      ud_ma NOT NULL DEFAULT '',
    nguoi_giam_sat ud_ma NOT NULL DEFAULT ''
);

CREATE TABLE ctbtbd (                      -- its material lines (read by BT1TranDXV_ct)
    stt_rec    ud_ma NOT NULL,
    ln         integer NOT NULL,
    ma_bang_ct ud_ma NOT NULL DEFAULT '',
    ma_vt      ud_ma NOT NULL DEFAULT '',
    dvt        ud_ma NOT NULL DEFAULT '',
    so_luong   ud_float NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE phbaosuco (                   -- fault report
    stt_rec                ud_ma PRIMARY KEY,
    so_ct                  varchar(12) NOT NULL DEFAULT '',
    ngay_ct                date,
    loi_lan_dau            smallint NOT NULL DEFAULT 0,
    loi_lap_lai            smallint NOT NULL DEFAULT 0,
    thoi_gian_hong_gannhat timestamp,
    mo_ta                  varchar NOT NULL DEFAULT ''
);

CREATE TABLE phkhsc (                      -- repair plan (TN1)
    stt_rec          ud_ma PRIMARY KEY,
    ma_ct            ud_ma NOT NULL DEFAULT 'TN1',
    so_ct            varchar(12) NOT NULL DEFAULT '',
    ngay_ct          date,
    ma_dvcs          ud_ma NOT NULL DEFAULT '',
    status           ud_status NOT NULL DEFAULT '0',   -- '0'..'3'
    ma_phan_xuong    ud_ma NOT NULL DEFAULT '',
    ma_tb            ud_ma NOT NULL DEFAULT '',
    nguoi_tiep_nhan2 ud_ma NOT NULL DEFAULT '',
    truong_bp        ud_ma NOT NULL DEFAULT '',
    nguoi_ban_giao   ud_ma NOT NULL DEFAULT '',
    nguoi_tiep_nhan  ud_ma NOT NULL DEFAULT '',
    nguoi_bao        ud_ma NOT NULL DEFAULT '',
    stt_rec_baosuco  ud_ma NOT NULL DEFAULT ''
);

CREATE TABLE ctkhsc (                      -- its material lines (read by TN1TranDXV_ct)
    stt_rec  ud_ma NOT NULL,
    ln       integer NOT NULL,
    ma_vt    ud_ma NOT NULL DEFAULT '',
    dvt      ud_ma NOT NULL DEFAULT '',
    so_luong ud_float NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-- ---------------------------------------------------------------------------------------------
-- Functions called from the program's SQL
-- Date arguments arrive as text ('yyyyMMdd'); '19000101' (the empty date) or '' = bound not set.
-- ---------------------------------------------------------------------------------------------

-- inlist(value, 'a, b,c'): value is one of the comma-separated codes (items trimmed).
CREATE FUNCTION inlist(p_value text, p_list text) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS $$
    SELECT coalesce(p_value = ANY (SELECT trim(x) FROM unnest(string_to_array(p_list, ',')) AS x), false)
$$;

-- Posting of a saved requisition (run after every save, PostDXV.cs): copies the header's
-- ngay_ct onto its lines; when the header no longer exists (deleted voucher) deletes its lines.
CREATE FUNCTION postdxv(p_stt_rec text) RETURNS void
    LANGUAGE plpgsql AS $$
BEGIN
    IF EXISTS (SELECT 1 FROM phdxnvl WHERE stt_rec = p_stt_rec) THEN
        UPDATE ctdxnvl c SET ngay_ct = h.ngay_ct
        FROM phdxnvl h
        WHERE h.stt_rec = p_stt_rec AND c.stt_rec = h.stt_rec
          AND c.ngay_ct IS DISTINCT FROM h.ngay_ct;
    ELSE
        DELETE FROM ctdxnvl  WHERE stt_rec = p_stt_rec;
        DELETE FROM ctdxnvl1 WHERE stt_rec = p_stt_rec;
        DELETE FROM ctdxnvl2 WHERE stt_rec = p_stt_rec;
    END IF;
END
$$;

-- Lines of maintenance documents (phbtbd / ctbtbd) that can be pulled into a requisition
-- (ma_gd 13, Cmmctbt1.cs): date range, document number, equipment and unit when given.
CREATE FUNCTION BT1TranDXV_ct(p_ngay_ct1 text, p_ngay_ct2 text, p_so_ct text, p_ma_tb text, p_ma_dvcs text)
    RETURNS TABLE (stt_rec varchar, ln integer, ma_bang_ct varchar, ma_vt varchar, ten_vt varchar,
                   dvt varchar, so_luong numeric, tag integer)
    LANGUAGE sql STABLE AS $$
    SELECT d.stt_rec::varchar, d.ln, d.ma_bang_ct::varchar, d.ma_vt::varchar,
           coalesce(v.ten_vt, '')::varchar, d.dvt::varchar, d.so_luong::numeric, 0
    FROM phbtbd h
    JOIN ctbtbd d ON d.stt_rec = h.stt_rec
    LEFT JOIN dmvt v ON v.ma_vt = d.ma_vt
    WHERE (nullif(nullif(p_ngay_ct1, ''), '19000101') IS NULL
           OR h.ngay_ct >= nullif(nullif(p_ngay_ct1, ''), '19000101')::date)
      AND (nullif(nullif(p_ngay_ct2, ''), '19000101') IS NULL
           OR h.ngay_ct <= nullif(nullif(p_ngay_ct2, ''), '19000101')::date)
      AND (coalesce(p_so_ct, '') = '' OR trim(h.so_ct) = trim(p_so_ct))
      AND (coalesce(p_ma_tb, '') = '' OR h.ma_tb = p_ma_tb)
      AND (coalesce(p_ma_dvcs, '') = '' OR h.ma_dvcs = p_ma_dvcs)
    ORDER BY d.stt_rec, d.ln
$$;

-- Lines of repair plans (phkhsc / ctkhsc) that can be pulled into a requisition (ma_gd 14,
-- Cmmcttn1.cs): date range, document number, workshop, equipment and unit when given.
CREATE FUNCTION TN1TranDXV_ct(p_ngay_ct1 text, p_ngay_ct2 text, p_so_ct text, p_ma_phan_xuong text,
                              p_ma_tb text, p_ma_dvcs text)
    RETURNS TABLE (stt_rec varchar, ln integer, ma_vt varchar, ten_vt varchar, dvt varchar,
                   so_luong numeric, tag integer)
    LANGUAGE sql STABLE AS $$
    SELECT d.stt_rec::varchar, d.ln, d.ma_vt::varchar, coalesce(v.ten_vt, '')::varchar,
           d.dvt::varchar, d.so_luong::numeric, 0
    FROM phkhsc h
    JOIN ctkhsc d ON d.stt_rec = h.stt_rec
    LEFT JOIN dmvt v ON v.ma_vt = d.ma_vt
    WHERE (nullif(nullif(p_ngay_ct1, ''), '19000101') IS NULL
           OR h.ngay_ct >= nullif(nullif(p_ngay_ct1, ''), '19000101')::date)
      AND (nullif(nullif(p_ngay_ct2, ''), '19000101') IS NULL
           OR h.ngay_ct <= nullif(nullif(p_ngay_ct2, ''), '19000101')::date)
      AND (coalesce(p_so_ct, '') = '' OR trim(h.so_ct) = trim(p_so_ct))
      AND (coalesce(p_ma_phan_xuong, '') = '' OR h.ma_phan_xuong = p_ma_phan_xuong)
      AND (coalesce(p_ma_tb, '') = '' OR h.ma_tb = p_ma_tb)
      AND (coalesce(p_ma_dvcs, '') = '' OR h.ma_dvcs = p_ma_dvcs)
    ORDER BY d.stt_rec, d.ln
$$;

-- Production-order materials offered for a requisition (Mfctwo1.cs Mfctpd1, voucher.cs
-- ImportItemLSX_Old): per approved order (ph87 status 2, 3, 4) and item, the ct87 quantity less
-- the quantity already requested by live requisitions (status <> '0') linked through
-- stt_rec_pd1; only items with a quantity left. so_luong_sx = the order's production quantity;
-- sl_duyet (quantity to approve) starts at the quantity left.
CREATE FUNCTION mfctpd1()
    RETURNS TABLE (stt_rec varchar, so_ct varchar, so_luong numeric, so_luong_sx numeric,
                   ma_vt varchar, ten_vt varchar, dvt varchar, ma_kho varchar, sl_duyet numeric)
    LANGUAGE sql STABLE AS $$
    WITH orders AS (
        SELECT c.stt_rec, c.ma_vt, sum(c.so_luong) AS so_luong
        FROM ct87 c
        JOIN ph87 h ON h.stt_rec = c.stt_rec
        WHERE h.status IN ('2', '3', '4')
        GROUP BY c.stt_rec, c.ma_vt
    ), requested AS (
        SELECT x.stt_rec_pd1, x.ma_vt, sum(x.so_luong) AS so_luong
        FROM ctdxnvl x
        JOIN phdxnvl p ON p.stt_rec = x.stt_rec
        WHERE x.stt_rec_pd1 <> '' AND p.status <> '0'
        GROUP BY x.stt_rec_pd1, x.ma_vt
    )
    SELECT o.stt_rec::varchar, h.so_ct::varchar,
           (o.so_luong - coalesce(r.so_luong, 0))::numeric,
           h.so_luong::numeric,
           o.ma_vt::varchar, coalesce(v.ten_vt, '')::varchar, coalesce(v.dvt, '')::varchar,
           coalesce(v.ma_kho, '')::varchar,
           (o.so_luong - coalesce(r.so_luong, 0))::numeric
    FROM orders o
    JOIN ph87 h ON h.stt_rec = o.stt_rec
    LEFT JOIN requested r ON r.stt_rec_pd1 = o.stt_rec AND r.ma_vt = o.ma_vt
    LEFT JOIN dmvt v ON v.ma_vt = o.ma_vt
    WHERE o.so_luong - coalesce(r.so_luong, 0) > 0
    ORDER BY o.stt_rec, o.ma_vt
$$;

-- Stock the workshop already holds for the item (voucher.ImportPD1.cs, ImportItemsPD1): balance of the ledger in
-- the workshop's warehouse (dmbp.ma_kho of the workshop in that unit, as ImportItemsPD1C) up
-- to the end of the month; 0 when the workshop has no warehouse.
CREATE FUNCTION get_ton_px(p_nam integer, p_thang integer, p_ma_vt text, p_ma_dvcs text, p_ma_phan_xuong text)
    RETURNS numeric
    LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(l.so_luong_nhap - l.so_luong_xuat), 0)::numeric
    FROM ct00 l
    WHERE l.ma_vt = p_ma_vt
      AND l.ma_kho = (SELECT b.ma_kho FROM dmbp b
                      WHERE b.ma_bp = p_ma_phan_xuong AND b.ma_dvcs = p_ma_dvcs AND b.ma_kho <> '')
      AND l.ngay_ct < (make_date(p_nam, p_thang, 1) + interval '1 month')::date
$$;

-- Stock on hand of an item in a warehouse at a date (voucher.Save.cs, Get_Stock_13),
-- leaving out the movements of document p_stt_rec, in unit p_dvt (base quantity / dmqddvt.he_so;
-- base unit when p_dvt has no conversion row). An empty date means no date bound.
CREATE FUNCTION getiemstock(p_ngay text, p_ma_kho text, p_ma_vt text, p_dvt text, p_stt_rec text)
    RETURNS numeric
    LANGUAGE sql STABLE AS $$
    SELECT trim_scale(coalesce(sum(l.so_luong_nhap - l.so_luong_xuat), 0)
                      / coalesce((SELECT nullif(q.he_so, 0) FROM dmqddvt q
                                  WHERE q.ma_vt = p_ma_vt AND q.dvt = p_dvt), 1))::numeric
    FROM ct00 l
    WHERE l.ma_kho = p_ma_kho
      AND l.ma_vt = p_ma_vt
      AND l.stt_rec <> coalesce(p_stt_rec, '')
      AND (nullif(p_ngay, '') IS NULL OR l.ngay_ct <= nullif(p_ngay, '')::date)
$$;

-- First and last day of the business cycle of a month (voucher.Save.cs): the calendar
-- month. Arguments are the month and year as text ('5', '2024').
CREATE FUNCTION getstartdateofcycle(p_month text, p_year text) RETURNS date
    LANGUAGE sql IMMUTABLE AS $$
    SELECT make_date(trim(p_year)::integer, trim(p_month)::integer, 1)
$$;

CREATE FUNCTION getenddateofcycle(p_month text, p_year text) RETURNS date
    LANGUAGE sql IMMUTABLE AS $$
    SELECT (make_date(trim(p_year)::integer, trim(p_month)::integer, 1) + interval '1 month - 1 day')::date
$$;

-- Items of engineering change notices to request (ma_gd 3, RetrieveItemsFromECN): notices of the
-- unit and workshop (when given) dated from p_ngay on, each item with its approved quantity,
-- to be issued from warehouse p_ma_kho (ton13 = its stock there now).
CREATE FUNCTION ECNTranDXV(p_ma_dvcs text, p_ngay text, p_ma_phan_xuong text, p_ma_kho text)
    RETURNS TABLE (tag integer, stt_rec varchar, so_ct varchar, ma_vt varchar, ten_vt varchar,
                   dvt varchar, ma_version varchar, ma_kho varchar, ma_vv varchar, ten_vv varchar,
                   ton13 numeric, so_luong numeric)
    LANGUAGE sql STABLE AS $$
    SELECT 0, h.stt_rec::varchar, h.so_ct::varchar, d.ma_vt::varchar,
           coalesce(v.ten_vt, '')::varchar, coalesce(v.dvt, '')::varchar,
           coalesce(v.ma_version, '')::varchar, coalesce(p_ma_kho, '')::varchar,
           coalesce(v.ma_vv, '')::varchar, coalesce(j.ten_vv, '')::varchar,
           (SELECT coalesce(sum(l.so_luong_nhap - l.so_luong_xuat), 0)
            FROM ct00 l WHERE l.ma_kho = p_ma_kho AND l.ma_vt = d.ma_vt)::numeric,
           d.sl_duyet::numeric
    FROM dmecn h
    JOIN dmecn1 d ON d.stt_rec = h.stt_rec
    LEFT JOIN dmvt v ON v.ma_vt = d.ma_vt
    LEFT JOIN dmvv j ON j.ma_vv = v.ma_vv
    WHERE (coalesce(p_ma_dvcs, '') = '' OR h.ma_dvcs = p_ma_dvcs)
      AND (nullif(nullif(p_ngay, ''), '19000101') IS NULL
           OR h.ngay_ct >= nullif(nullif(p_ngay, ''), '19000101')::date)
      AND (coalesce(p_ma_phan_xuong, '') = '' OR h.ma_phan_xuong = p_ma_phan_xuong)
      AND d.sl_duyet <> 0
    ORDER BY h.ngay_ct, h.so_ct, d.ln
$$;
