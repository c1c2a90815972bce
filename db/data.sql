-- System rows of the voucher program (no business data). Loaded after schema.sql, which
-- recreates every table, so plain INSERTs are re-runnable.

-- =============================================================================================
-- Users and rights
-- =============================================================================================
INSERT INTO users (user_id, user_name, password, ma_dvcs, is_admin) VALUES
    (1, 'admin', 'admin', '01', 1);

INSERT INTO rights (user_id, sysid, action) VALUES
    (1, 'Britevel', 'read'),
    (1, 'Britevel', 'new'),
    (1, 'Britevel', 'edit'),
    (1, 'Britevel', 'delete'),
    (1, 'Britevel', 'print');

-- =============================================================================================
-- Units
-- =============================================================================================
INSERT INTO dmdvcs (ma_dvcs, ten_dvcs) VALUES
    ('01', 'Đơn vị 01');

-- =============================================================================================
-- Voucher type DXV, its statuses and transaction types
-- =============================================================================================
INSERT INTO dmct (ma_ct, ten_ct, ten_ct2, m_ph, m_ct, m_sl_ct0, m_ngay_ct, tieu_de_ct, tieu_de_ct2, so_lien) VALUES
    ('DXV', 'Phiếu yêu cầu xuất nguyên vật liệu', 'Material requisition', 'phdxnvl', 'ctdxnvl', 50, 1,
     'PHIẾU YÊU CẦU XUẤT NGUYÊN VẬT LIỆU', 'MATERIAL REQUISITION', 1);

INSERT INTO dmttct (ma_ct, status, statusname, statusname2) VALUES
    ('DXV', '0', '0 - Lập phiếu', '0 - Draft'),
    ('DXV', '1', '1 - Chờ duyệt', '1 - Awaiting approval'),
    ('DXV', '2', '2 - Đã duyệt', '2 - Approved');

-- Codes the program distinguishes; code 7 has no meaning in the code.
INSERT INTO dmmagd (ma_ct, ma_gd, ten_gd, ten_gd2, status) VALUES
    ('DXV',  1, 'Yêu cầu xuất theo lệnh sản xuất', 'Request for a production order', '1'),
    ('DXV',  2, 'Yêu cầu xuất theo yêu cầu khách hàng', 'Request required by a customer', '1'),
    ('DXV',  3, 'Yêu cầu xuất theo ECN / BOM', 'Request by change notice / BOM', '1'),
    ('DXV',  4, 'Yêu cầu xuất theo phiếu xuất kho', 'Request from issue slips', '1'),
    ('DXV',  5, 'Yêu cầu xuất theo phiếu nhập kho', 'Request from receipts', '1'),
    ('DXV',  6, 'Yêu cầu xuất theo lệnh sản xuất loại 2', 'Request for a type-2 production order', '1'),
    ('DXV',  8, 'Yêu cầu xuất hàng làm lại (rework)', 'Request for rework', '1'),
    ('DXV',  9, 'Yêu cầu xuất bổ sung vượt lệnh sản xuất', 'Supplementary request over the production order', '1'),
    ('DXV', 10, 'Yêu cầu xuất test DO', 'Test issue - DO', '1'),
    ('DXV', 11, 'Yêu cầu xuất test mới', 'Test issue - new', '1'),
    ('DXV', 12, 'Yêu cầu xuất test sản xuất', 'Test issue - production', '1'),
    ('DXV', 13, 'Yêu cầu xuất theo biên bản bảo trì thiết bị', 'Request for equipment maintenance', '1'),
    ('DXV', 14, 'Yêu cầu xuất theo kế hoạch sửa chữa thiết bị', 'Request for an equipment repair plan', '1');

-- =============================================================================================
-- Options
-- =============================================================================================
INSERT INTO options (name, val) VALUES
    ('m_process', 'Đang xử lý, xin vui lòng chờ...'),
    ('M_SURE_DELE', 'Bạn có chắc chắn muốn xóa chứng từ này không?'),
    ('FORMAT_SL', '#,##0.###'),
    ('M_ROUND_SL', '3');

-- =============================================================================================
-- Messages of Britevel (text = Vietnamese, text2 = English): Message.Str codes and the caption
-- codes of the #L=xxx# control tags
-- =============================================================================================
INSERT INTO message (sysid, code, text, text2) VALUES
    -- Message.Str
    ('Britevel', '000', 'Phiếu yêu cầu xuất nguyên vật liệu', 'Material requisition'),
    ('Britevel', '043', 'Ngày nhận hàng', 'Receiving date'),
    ('Britevel', '044', 'Ngày giao hàng', 'Delivery date'),
    ('Britevel', '401', 'Ngày {0} tháng {1} năm {2}', 'Date: {1}/{0}/{2}'),
    ('Britevel', '402', 'Số: {0}', 'No.: {0}'),
    ('Britevel', '911', 'Lấy dữ liệu từ chứng từ thiết bị', 'Get lines from equipment documents'),
    ('Britevel', '925', 'Lọc dữ liệu', 'Filter options'),
    ('Britevel', 'M05', 'Chức năng này chỉ dùng cho mã giao dịch 13!', 'This function is for transaction type 13 only!'),
    ('Britevel', 'M06', 'Chức năng này chỉ dùng cho mã giao dịch 14!', 'This function is for transaction type 14 only!'),
    ('Britevel', 'TL3', 'Áp dụng mã kho này cho tất cả các dòng?', 'Apply this warehouse to every line?'),
    -- captions: voucher form
    ('Britevel', '001', 'Đơn vị', 'Unit'),
    ('Britevel', '002', 'Số chứng từ', 'Voucher no.'),
    ('Britevel', '003', 'Ngày lập', 'Entry date'),
    ('Britevel', '004', 'Ngày hiệu lực', 'Voucher date'),
    ('Britevel', '005', 'Nhân viên', 'Staff'),
    ('Britevel', '006', 'Diễn giải', 'Description'),
    ('Britevel', '007', 'Thông tin chung', 'General'),
    ('Britevel', '008', 'Tổng cộng', 'Total'),
    ('Britevel', '009', 'Chi tiết', 'Details'),
    ('Britevel', '012', 'Bộ phận', 'Department'),
    ('Britevel', '013', 'Loại ECN', 'ECN type'),
    ('Britevel', '014', '(1 - 6)', '(1 - 6)'),
    ('Britevel', '015', 'Loại phiếu', 'Transaction type'),
    ('Britevel', '016', 'Khách hàng', 'Customer'),
    ('Britevel', '926', 'Phân xưởng', 'Workshop'),
    ('Britevel', '928', 'Linh kiện', 'Components'),
    ('Britevel', 'TL1', 'Xử lý ECN', 'ECN handling'),
    ('Britevel', 'TL2', '0 - Hủy, 1 - Tận dụng', '0 - Scrap, 1 - Reuse'),
    -- captions: filter dialogs
    ('Britevel', '040', 'Phân xưởng', 'Workshop'),
    ('Britevel', '120', 'Đơn vị', 'Unit'),
    ('Britevel', '121', 'Từ ngày', 'From date'),
    ('Britevel', '122', 'Số lệnh sản xuất', 'Production order no.'),
    ('Britevel', '130', 'Từ ngày / đến ngày', 'Date from / to'),
    ('Britevel', '131', 'Số chứng từ', 'Document no.'),
    ('Britevel', '132', 'Phân xưởng', 'Workshop'),
    ('Britevel', '133', 'Mã thiết bị', 'Equipment'),
    ('Britevel', '134', 'Đơn vị', 'Unit'),
    ('Britevel', '921', '&Nhận', '&OK'),
    ('Britevel', '927', 'Tổ', 'Team'),
    -- captions: search form
    ('Britevel', '010', 'Điều kiện lọc', 'Filter'),
    ('Britevel', '019', 'Số phiếu xuất (PXA)', 'Issue slip no. (PXA)'),
    ('Britevel', '041', 'Số phiếu rework', 'Rework slip no.'),
    ('Britevel', '042', 'Mã giao dịch', 'Transaction type'),
    ('Britevel', '045', 'Số phiếu nhập (PND)', 'Receipt no. (PND)'),
    ('Britevel', '046', 'Số phiếu xuất (PXB)', 'Issue slip no. (PXB)'),
    ('Britevel', '101', 'Số chứng từ từ / đến', 'Voucher no. from / to'),
    ('Britevel', '102', 'Ngày lập từ / đến', 'Entry date from / to'),
    ('Britevel', '105', 'Khách hàng', 'Customer'),
    ('Britevel', '114', 'Lọc theo NSD (0/1)', 'Only my vouchers (0/1)'),
    ('Britevel', '115', 'Trạng thái', 'Status'),
    ('Britevel', '116', '&Nhận', '&OK'),
    ('Britevel', '117', '&Hủy', '&Cancel'),
    ('Britevel', '118', 'Ngoại tệ', 'Currency'),
    ('Britevel', '123', 'Mã kho', 'Warehouse'),
    ('Britevel', '125', 'Mã vật tư', 'Item'),
    ('Britevel', '922', 'Đơn vị', 'Unit'),
    ('Britevel', '923', 'Số chứng từ', 'Voucher no.'),
    ('Britevel', '924', 'Số lệnh sản xuất', 'Production order no.'),
    ('Britevel', 'XL0', 'Lấy dữ liệu từ tệp Excel', 'Lines from a workbook'),
    ('Britevel', 'XL1', 'Tệp Excel', 'Workbook'),
    ('Britevel', 'XL2', 'Trang tính', 'Sheet');

-- =============================================================================================
-- System messages (shared by every system)
-- =============================================================================================
INSERT INTO sysmessage (code, text, text2) VALUES
    ('011', 'Trạng thái', 'Status'),
    ('033', 'Xử lý', 'Action'),
    ('017', 'Không tìm thấy chứng từ nào thỏa mãn điều kiện lọc!', 'No voucher matches the filter!'),
    ('122', 'Tìm kiếm chứng từ', 'Search vouchers');

-- =============================================================================================
-- Period calendar: weeks 1..53 of each year, 7 days from 1 January (week 53 = the last one or
-- two days of the year). Saving reads the week of ngay_ct (voucher.Save.cs).
-- =============================================================================================
INSERT INTO date (period_type, nam, period_no, period_start, period_end)
SELECT 'W', y, w,
       make_date(y, 1, 1) + 7 * (w - 1),
       least(make_date(y, 1, 1) + 7 * (w - 1) + 6, make_date(y, 12, 31))
FROM generate_series(2000, 2099) AS y, generate_series(1, 53) AS w;

-- =============================================================================================
-- Grid definitions (griddef)
-- =============================================================================================
-- Rows name bound columns in display order (stt) after the fixed column 0; bound columns without
-- a row are hidden (FAGrid.SetGridDefine). All rows are for ma_ct '' (used for every voucher type).
-- Quantities '#,##0.###', dates 'dd/MM/yyyy'. allow_edit 1 = the user types the value.

-- ctdxnvl: request lines (ListGridDetails[0]); table ctdxnvl + relations ten_vt, ten_vt2, ma_kh,
-- model (dmvt), ten_vv (dmvv). Every column the code names on this grid (Ma_Gd_Refresh,
-- SelectAction, GridCt_AfterEdit, Rows[..]["ln"]) has a row; Ma_Gd_Refresh then shows/hides
-- them per transaction type.
INSERT INTO griddef (grid_id, ma_ct, stt, field, caption, caption2, width, format, visible, allow_edit) VALUES
    ('ctdxnvl', '',  10, 'ma_vt',           'Mã vật tư',              'Item code',                100, '',           1, 1),
    ('ctdxnvl', '',  20, 'ten_vt',          'Tên vật tư',             'Item name',                220, '',           1, 0),
    ('ctdxnvl', '',  30, 'model',           'Model',                  'Model',                     90, '',           1, 0),
    ('ctdxnvl', '',  40, 'dvt',             'ĐVT',                    'Unit',                      50, '',           1, 1),
    ('ctdxnvl', '',  50, 'ma_kho',          'Mã kho',                 'Warehouse',                 70, '',           1, 1),
    ('ctdxnvl', '',  60, 'ton13',           'Tồn kho',                'Stock on hand',             90, '#,##0.###',  1, 0),
    ('ctdxnvl', '',  70, 'so_luong',        'Số lượng yêu cầu',       'Requested qty',             95, '#,##0.###',  1, 1),
    ('ctdxnvl', '',  80, 'sl_xuat_kho',     'SL còn được xuất',       'Qty left to issue',         95, '#,##0.###',  1, 0),
    ('ctdxnvl', '',  90, 'app_yn_i',        'Duyệt',                  'Approved',                  50, '',           1, 1),
    ('ctdxnvl', '', 100, 'ma_sp',           'Mã sản phẩm',            'Product',                  100, '',           1, 1),
    ('ctdxnvl', '', 110, 'ma_thao_tac',     'Mã thao tác',            'Operation',                 80, '',           1, 1),
    ('ctdxnvl', '', 120, 'ma_version',      'Phiên bản',              'Version',                   70, '',           1, 0),
    ('ctdxnvl', '', 130, 'ma_vv',           'Mã vụ việc',             'Job',                       80, '',           1, 1),
    ('ctdxnvl', '', 140, 'ten_vv',          'Tên vụ việc',            'Job name',                 160, '',           1, 0),
    ('ctdxnvl', '', 150, 'so_ct_pd1',       'Số lệnh sản xuất',       'Production order no.',      95, '',           1, 0),
    ('ctdxnvl', '', 160, 'so_ct_pd1b',      'Số LSX bổ sung',         'Suppl. production order',   95, '',           1, 0),
    ('ctdxnvl', '', 170, 'sl_pd1_0',        'SL theo lệnh SX',        'Order line qty',            95, '#,##0.###',  1, 0),
    ('ctdxnvl', '', 180, 'so_luong_pd1',    'SL sản phẩm LSX',        'Order product qty',         95, '#,##0.###',  1, 1),
    ('ctdxnvl', '', 190, 'so_ct_rew',       'Số phiếu rework',        'Rework slip no.',           95, '',           1, 0),
    ('ctdxnvl', '', 200, 'so_luong_rew',    'SL rework',              'Rework qty',                90, '#,##0.###',  1, 0),
    ('ctdxnvl', '', 210, 'so_ct_pxa',       'Số phiếu xuất (PXA)',    'Issue slip no. (PXA)',      95, '',           1, 0),
    ('ctdxnvl', '', 220, 'so_ct_pxb',       'Số phiếu xuất (PXB)',    'Issue slip no. (PXB)',      95, '',           1, 0),
    ('ctdxnvl', '', 230, 'so_ct_pnd',       'Số phiếu nhập (PND)',    'Receipt no. (PND)',         95, '',           1, 0),
    ('ctdxnvl', '', 240, 'so_ct_bt1',       'Số biên bản bảo trì',    'Maintenance doc. no.',      95, '',           1, 0),
    ('ctdxnvl', '', 250, 'so_ct_tn1',       'Số KH sửa chữa',         'Repair plan no.',           95, '',           1, 0),
    ('ctdxnvl', '', 260, 'ngay_nhan_hang',  'Ngày nhận hàng',         'Receiving date',            85, 'dd/MM/yyyy', 1, 1),
    ('ctdxnvl', '', 270, 'ngay_tra_hang',   'Ngày trả hàng',          'Return date',               85, 'dd/MM/yyyy', 1, 1),
    ('ctdxnvl', '', 280, 'ngay_bd',         'Ngày bắt đầu',           'Start date',                85, 'dd/MM/yyyy', 1, 1),
    ('ctdxnvl', '', 290, 'ngay_kt',         'Ngày kết thúc',          'End date',                  85, 'dd/MM/yyyy', 1, 1),
    ('ctdxnvl', '', 300, 'ngay_xuat_kho',   'Ngày xuất kho',          'Issue date',                85, 'dd/MM/yyyy', 1, 1),
    ('ctdxnvl', '', 310, 'quy_cach',        'Quy cách',               'Specification',            120, '',           1, 1),
    ('ctdxnvl', '', 320, 'ten_loi',         'Tên lỗi',                'Defect',                   120, '',           1, 1),
    ('ctdxnvl', '', 330, 'bien_phap_xu_ly', 'Biện pháp xử lý',        'Corrective action',        150, '',           1, 1),
    ('ctdxnvl', '', 340, 'ghi_chu',         'Ghi chú',                'Note',                     150, '',           1, 1),
    ('ctdxnvl', '', 350, 'dien_giai',       'Diễn giải',              'Description',              150, '',           1, 1),
    ('ctdxnvl', '', 360, 'ln',              'Dòng',                   'Line',                      50, '',           0, 0);

-- ctdxnvl2: component lines (ListGridDetails[1]); table ctdxnvl2 + relations ten_vt, nhom_sp,
-- model, loai_vt, status_name (dmvt) and ten_vt_item, nhom_sp_item, model_item, loai_vt_item
-- (dmvt1). GridCt1_AfterEdit handles ma_vt, ma_kho, ecn_yn (ecn_yn gets the 0/1 combo).
INSERT INTO griddef (grid_id, ma_ct, stt, field, caption, caption2, width, format, visible, allow_edit) VALUES
    ('ctdxnvl2', '',  10, 'ma_vt_item',   'Mã sản phẩm',        'Product',              100, '',            1, 0),
    ('ctdxnvl2', '',  20, 'ten_vt_item',  'Tên sản phẩm',       'Product name',         180, '',            1, 0),
    ('ctdxnvl2', '',  30, 'ma_vt',        'Mã linh kiện',       'Component',            100, '',            1, 1),
    ('ctdxnvl2', '',  40, 'ten_vt',       'Tên linh kiện',      'Component name',       200, '',            1, 0),
    ('ctdxnvl2', '',  50, 'dvt',          'ĐVT',                'Unit',                  50, '',            1, 0),
    ('ctdxnvl2', '',  60, 'he_so',        'Hệ số quy đổi',      'Conversion factor',     70, '#,##0.######', 1, 0),
    ('ctdxnvl2', '',  70, 'so_luong',     'Số lượng',           'Quantity',              90, '#,##0.###',   1, 1),
    ('ctdxnvl2', '',  80, 'ma_kho',       'Mã kho',             'Warehouse',             70, '',            1, 1),
    ('ctdxnvl2', '',  90, 'ton13',        'Tồn kho',            'Stock on hand',         90, '#,##0.###',   1, 0),
    ('ctdxnvl2', '', 100, 'ecn_yn',       'Xử lý ECN',          'ECN handling',          80, '',            1, 1),
    ('ctdxnvl2', '', 110, 'status_name',  'Trạng thái',         'Status',                80, '',            1, 0),
    ('ctdxnvl2', '', 120, 'ma_vv',        'Mã vụ việc',         'Job',                   80, '',            1, 0),
    ('ctdxnvl2', '', 130, 'ma_version',   'Phiên bản',          'Version',               70, '',            1, 0),
    ('ctdxnvl2', '', 140, 'nhom_sp',      'Nhóm SP',            'Product group',         80, '',            1, 0),
    ('ctdxnvl2', '', 150, 'model',        'Model',              'Model',                 90, '',            1, 0),
    ('ctdxnvl2', '', 160, 'loai_vt',      'Loại VT',            'Item type',             60, '',            1, 0),
    ('ctdxnvl2', '', 170, 'nhom_sp_item', 'Nhóm SP (SP)',       'Product group (prod.)', 80, '',            1, 0),
    ('ctdxnvl2', '', 180, 'model_item',   'Model (SP)',         'Model (prod.)',         90, '',            1, 0),
    ('ctdxnvl2', '', 190, 'loai_vt_item', 'Loại VT (SP)',       'Item type (prod.)',     60, '',            1, 0);

-- phdxnvl: list of the loaded vouchers (voucherlib.View); read-only list.
INSERT INTO griddef (grid_id, ma_ct, stt, field, caption, caption2, width, format, visible, allow_edit) VALUES
    ('phdxnvl', '', 10, 'so_ct',      'Số chứng từ',    'Voucher no.',      90, '',          1, 0),
    ('phdxnvl', '', 20, 'ngay_ct',    'Ngày chứng từ',  'Voucher date',     85, 'dd/MM/yyyy', 1, 0),
    ('phdxnvl', '', 30, 'ma_gd',      'Mã GD',          'Type',             50, '',          1, 0),
    ('phdxnvl', '', 40, 'ten_gd',     'Loại phiếu',     'Transaction type', 220, '',         1, 0),
    ('phdxnvl', '', 50, 'ma_bp',      'Mã bộ phận',     'Department',       80, '',          1, 0),
    ('phdxnvl', '', 60, 'ten_bp',     'Tên bộ phận',    'Department name',  160, '',         1, 0),
    ('phdxnvl', '', 70, 'dien_giai',  'Diễn giải',      'Description',      220, '',         1, 0),
    ('phdxnvl', '', 80, 't_so_luong', 'Tổng số lượng',  'Total quantity',   100, '#,##0.###', 1, 0),
    ('phdxnvl', '', 90, 'status',     'Trạng thái',     'Status',           60, '',          1, 0);

-- mfctpd1: (a) the picker of Processlib for PD1 / PD1B / PD1C (ph87 / ct87) and REW (phrew /
-- ctrew) imports, header and line grids, with the tag tick column and the extra line selects
-- (ma_kho_vt, ma_version_vt, ma_vv_ct, ten_vv_ct, ma_vt_item, ln_item); (b) the line grid of
-- ImportItemLSX_Old over mfctpd1() rows (so_luong_sx, ma_kho, sl_duyet; sl_duyet is the only
-- editable column there). Only tag and sl_duyet are editable; ma_kho / ma_kho_vt never meet in
-- one grid.
INSERT INTO griddef (grid_id, ma_ct, stt, field, caption, caption2, width, format, visible, allow_edit) VALUES
    ('mfctpd1', '',  10, 'tag',            'Chọn',              'Select',              40, '',           1, 1),
    ('mfctpd1', '',  20, 'so_ct',          'Số chứng từ',       'Document no.',        90, '',           1, 0),
    ('mfctpd1', '',  30, 'ngay_ct',        'Ngày chứng từ',     'Document date',       85, 'dd/MM/yyyy', 1, 0),
    ('mfctpd1', '',  40, 'ma_phan_xuong',  'Phân xưởng',        'Workshop',            80, '',           1, 0),
    ('mfctpd1', '',  50, 'ten_phan_xuong', 'Tên phân xưởng',    'Workshop name',      150, '',           1, 0),
    ('mfctpd1', '',  60, 'ma_bp',          'Tổ / bộ phận',      'Team',                80, '',           1, 0),
    ('mfctpd1', '',  70, 'ma_vt_item',     'Mã sản phẩm',       'Product',            100, '',           1, 0),
    ('mfctpd1', '',  80, 'ma_vt',          'Mã vật tư',         'Item code',          100, '',           1, 0),
    ('mfctpd1', '',  90, 'ten_vt',         'Tên vật tư',        'Item name',          200, '',           1, 0),
    ('mfctpd1', '', 100, 'dvt',            'ĐVT',               'Unit',                50, '',           1, 0),
    ('mfctpd1', '', 110, 'ma_kho',         'Mã kho',            'Warehouse',           70, '',           1, 0),
    ('mfctpd1', '', 120, 'ma_kho_vt',      'Mã kho',            'Warehouse',           70, '',           1, 0),
    ('mfctpd1', '', 130, 'so_luong',       'Số lượng',          'Quantity',            90, '#,##0.###',  1, 0),
    ('mfctpd1', '', 140, 'sl_duyet',       'SL duyệt',          'Approved qty',        90, '#,##0.###',  1, 1),
    ('mfctpd1', '', 150, 'so_luong_sx',    'SL sản xuất',       'Production qty',      90, '#,##0.###',  1, 0),
    ('mfctpd1', '', 160, 'sl_nhap_qt',     'SL theo lệnh SX',   'Order line qty',      90, '#,##0.###',  1, 0),
    ('mfctpd1', '', 170, 'ma_version_vt',  'Phiên bản',         'Version',             70, '',           1, 0),
    ('mfctpd1', '', 180, 'ma_vv_ct',       'Mã vụ việc',        'Job',                 80, '',           1, 0),
    ('mfctpd1', '', 190, 'ten_vv_ct',      'Tên vụ việc',       'Job name',           150, '',           1, 0),
    ('mfctpd1', '', 200, 'ma_lo',          'Số lô',             'Lot',                 80, '',           1, 0),
    ('mfctpd1', '', 210, 'ma_dvcs',        'Đơn vị',            'Unit (branch)',       60, '',           1, 0),
    ('mfctpd1', '', 220, 'stt_rec',        'Mã chứng từ',       'Document key',        90, '',           0, 0),
    ('mfctpd1', '', 230, 'ln',             'Dòng',              'Line',                50, '',           0, 0),
    ('mfctpd1', '', 240, 'ln_item',        'Dòng sản phẩm',     'Product line',        50, '',           0, 0);

-- ctqtqc23DXV: the picker of Processlib for PXA (ph84 / ct84), PND (ph74 / ct74) and PXB
-- (ph85 / ct85) imports, header (+ ten_kh) and line grids (+ the extra selects the import reads).
INSERT INTO griddef (grid_id, ma_ct, stt, field, caption, caption2, width, format, visible, allow_edit) VALUES
    ('ctqtqc23DXV', '',  10, 'tag',           'Chọn',              'Select',                40, '',           1, 1),
    ('ctqtqc23DXV', '',  20, 'so_ct',         'Số chứng từ',       'Document no.',          90, '',           1, 0),
    ('ctqtqc23DXV', '',  30, 'ngay_ct',       'Ngày chứng từ',     'Document date',         85, 'dd/MM/yyyy', 1, 0),
    ('ctqtqc23DXV', '',  40, 'ma_kh',         'Mã khách hàng',     'Customer',              80, '',           1, 0),
    ('ctqtqc23DXV', '',  50, 'ten_kh',        'Tên khách hàng',    'Customer name',        180, '',           1, 0),
    ('ctqtqc23DXV', '',  60, 'ma_vt',         'Mã vật tư',         'Item code',            100, '',           1, 0),
    ('ctqtqc23DXV', '',  70, 'ten_vt',        'Tên vật tư',        'Item name',            200, '',           1, 0),
    ('ctqtqc23DXV', '',  80, 'dvt',           'ĐVT',               'Unit',                  50, '',           1, 0),
    ('ctqtqc23DXV', '',  90, 'ma_kho_ct',     'Mã kho',            'Warehouse',             70, '',           1, 0),
    ('ctqtqc23DXV', '', 100, 'so_luong',      'Số lượng',          'Quantity',              90, '#,##0.###',  1, 0),
    ('ctqtqc23DXV', '', 110, 'so_ct_pd1',     'Số lệnh sản xuất',  'Production order no.',  95, '',           1, 0),
    ('ctqtqc23DXV', '', 120, 'so_luong_pd1',  'SL sản phẩm LSX',   'Order product qty',     90, '#,##0.###',  1, 0),
    ('ctqtqc23DXV', '', 130, 'po_khsx',       'PO KHSX',           'Production plan PO',    90, '',           1, 0),
    ('ctqtqc23DXV', '', 140, 'dau_tuan',      'Dấu tuần',          'Week mark',             70, '',           1, 0),
    ('ctqtqc23DXV', '', 150, 'ma_version_vt', 'Phiên bản',         'Version',               70, '',           1, 0),
    ('ctqtqc23DXV', '', 160, 'ma_vv_ct',      'Mã vụ việc',        'Job',                   80, '',           1, 0),
    ('ctqtqc23DXV', '', 170, 'ten_vv_ct',     'Tên vụ việc',       'Job name',             150, '',           1, 0),
    ('ctqtqc23DXV', '', 180, 'ma_dvcs',       'Đơn vị',            'Unit (branch)',         60, '',           1, 0),
    ('ctqtqc23DXV', '', 190, 'stt_rec',       'Mã chứng từ',       'Document key',          90, '',           0, 0),
    ('ctqtqc23DXV', '', 200, 'ln',            'Dòng',              'Line',                  50, '',           0, 0);

-- BT1TranDXV: frmList of maintenance documents (ma_gd 13): header grid over phbtbd (+ ten_tb,
-- ten_nguoi_lap, ten_nguoi_giam_sat, tag; laid out under Public.SysID) and line grid over
-- BT1TranDXV_ct rows ("Ctbtbd"). Only tag is editable (voucher.ImportExcelECNBT1TN1.cs FormImport_BT1_Load).
INSERT INTO griddef (grid_id, ma_ct, stt, field, caption, caption2, width, format, visible, allow_edit) VALUES
    ('BT1TranDXV', '',  10, 'tag',                'Chọn',               'Select',            40, '',           1, 1),
    ('BT1TranDXV', '',  20, 'so_ct',              'Số biên bản',        'Document no.',      90, '',           1, 0),
    ('BT1TranDXV', '',  30, 'ngay_ct',            'Ngày biên bản',      'Document date',     85, 'dd/MM/yyyy', 1, 0),
    ('BT1TranDXV', '',  40, 'ma_tb',              'Mã thiết bị',        'Equipment',         90, '',           1, 0),
    ('BT1TranDXV', '',  50, 'ten_tb',             'Tên thiết bị',       'Equipment name',   180, '',           1, 0),
    ('BT1TranDXV', '',  60, 'ten_nguoi_lap',      'Người lập',          'Prepared by',      150, '',           1, 0),
    ('BT1TranDXV', '',  70, 'ten_nguoi_giam_sat', 'Người giám sát',     'Supervisor',       150, '',           1, 0),
    ('BT1TranDXV', '',  80, 'ma_dvcs',            'Đơn vị',             'Unit (branch)',     60, '',           1, 0),
    ('BT1TranDXV', '',  90, 'ma_bang_ct',         'Mã bảng chi tiết',   'Detail table code', 90, '',           1, 0),
    ('BT1TranDXV', '', 100, 'ma_vt',              'Mã vật tư',          'Item code',        100, '',           1, 0),
    ('BT1TranDXV', '', 110, 'ten_vt',             'Tên vật tư',         'Item name',        220, '',           1, 0),
    ('BT1TranDXV', '', 120, 'dvt',                'ĐVT',                'Unit',              50, '',           1, 0),
    ('BT1TranDXV', '', 130, 'so_luong',           'Số lượng',           'Quantity',          90, '#,##0.###',  1, 0),
    ('BT1TranDXV', '', 140, 'stt_rec',            'Mã chứng từ',        'Document key',      90, '',           0, 0),
    ('BT1TranDXV', '', 150, 'ln',                 'Dòng',               'Line',              50, '',           0, 0);

-- TN1TranDXV: frmList of repair plans (ma_gd 14): header grid over phkhsc (+ ten_phan_xuong,
-- ten_tb, ten_nguoi_*, ten_truong_bp, the fault report fields, ten_status, tag) and line grid over
-- TN1TranDXV_ct rows ("ctkhsc"). Only tag is editable (voucher.ImportTN1AndGridEvents.cs FormImport_TN1_Load).
INSERT INTO griddef (grid_id, ma_ct, stt, field, caption, caption2, width, format, visible, allow_edit) VALUES
    ('TN1TranDXV', '',  10, 'tag',                    'Chọn',                  'Select',              40, '',                 1, 1),
    ('TN1TranDXV', '',  20, 'so_ct',                  'Số kế hoạch',           'Plan no.',            90, '',                 1, 0),
    ('TN1TranDXV', '',  30, 'ngay_ct',                'Ngày kế hoạch',         'Plan date',           85, 'dd/MM/yyyy',       1, 0),
    ('TN1TranDXV', '',  40, 'ten_status',             'Trạng thái',            'Status',             110, '',                 1, 0),
    ('TN1TranDXV', '',  50, 'ma_phan_xuong',          'Phân xưởng',            'Workshop',            80, '',                 1, 0),
    ('TN1TranDXV', '',  60, 'ten_phan_xuong',         'Tên phân xưởng',        'Workshop name',      150, '',                 1, 0),
    ('TN1TranDXV', '',  70, 'ma_tb',                  'Mã thiết bị',           'Equipment',           90, '',                 1, 0),
    ('TN1TranDXV', '',  80, 'ten_tb',                 'Tên thiết bị',          'Equipment name',     180, '',                 1, 0),
    ('TN1TranDXV', '',  90, 'so_ct_baosuco',          'Số báo sự cố',          'Fault report no.',    90, '',                 1, 0),
    ('TN1TranDXV', '', 100, 'loi_lan_dau',            'Lỗi lần đầu',           'First failure',       70, '',                 1, 0),
    ('TN1TranDXV', '', 110, 'loi_lap_lai',            'Lỗi lặp lại',           'Repeated failure',    70, '',                 1, 0),
    ('TN1TranDXV', '', 120, 'thoi_gian_hong_gannhat', 'Lần hỏng gần nhất',     'Last breakdown',     110, 'dd/MM/yyyy HH:mm', 1, 0),
    ('TN1TranDXV', '', 130, 'mo_ta',                  'Mô tả sự cố',           'Fault description',  200, '',                 1, 0),
    ('TN1TranDXV', '', 140, 'ten_nguoi_bao',          'Người báo',             'Reported by',        140, '',                 1, 0),
    ('TN1TranDXV', '', 150, 'ten_nguoi_tiep_nhan',    'Người tiếp nhận',       'Received by',        140, '',                 1, 0),
    ('TN1TranDXV', '', 160, 'ten_nguoi_tiep_nhan2',   'Người tiếp nhận 2',     'Received by (2)',    140, '',                 1, 0),
    ('TN1TranDXV', '', 170, 'ten_nguoi_ban_giao',     'Người bàn giao',        'Handed over by',     140, '',                 1, 0),
    ('TN1TranDXV', '', 180, 'ten_truong_bp',          'Trưởng bộ phận',        'Head of department', 140, '',                 1, 0),
    ('TN1TranDXV', '', 190, 'ma_dvcs',                'Đơn vị',                'Unit (branch)',       60, '',                 1, 0),
    ('TN1TranDXV', '', 200, 'ma_vt',                  'Mã vật tư',             'Item code',          100, '',                 1, 0),
    ('TN1TranDXV', '', 210, 'ten_vt',                 'Tên vật tư',            'Item name',          220, '',                 1, 0),
    ('TN1TranDXV', '', 220, 'dvt',                    'ĐVT',                   'Unit',                50, '',                 1, 0),
    ('TN1TranDXV', '', 230, 'so_luong',               'Số lượng',              'Quantity',            90, '#,##0.###',        1, 0),
    ('TN1TranDXV', '', 240, 'stt_rec',                'Mã chứng từ',           'Document key',        90, '',                 0, 0),
    ('TN1TranDXV', '', 250, 'ln',                     'Dòng',                  'Line',                50, '',                 0, 0);

-- Britevel: frmList of production orders of RetrieveItemsFromLSX_Old (ph87 rows; Public.SysID is
-- still Britevel when the list loads); tag first, the only editable column.
INSERT INTO griddef (grid_id, ma_ct, stt, field, caption, caption2, width, format, visible, allow_edit) VALUES
    ('Britevel', '',  10, 'tag',           'Chọn',              'Select',                40, '',           1, 1),
    ('Britevel', '',  20, 'so_ct',         'Số lệnh sản xuất',  'Production order no.',  95, '',           1, 0),
    ('Britevel', '',  30, 'ngay_ct',       'Ngày lệnh',         'Order date',            85, 'dd/MM/yyyy', 1, 0),
    ('Britevel', '',  40, 'ma_phan_xuong', 'Phân xưởng',        'Workshop',              80, '',           1, 0),
    ('Britevel', '',  50, 'ma_vt',         'Mã sản phẩm',       'Product',              100, '',           1, 0),
    ('Britevel', '',  60, 'ten_vt',        'Tên sản phẩm',      'Product name',         200, '',           1, 0),
    ('Britevel', '',  70, 'so_luong',      'Số lượng sản xuất', 'Quantity to produce',   95, '#,##0.###',  1, 0),
    ('Britevel', '',  80, 'ma_lo',         'Số lô',             'Lot',                   80, '',           1, 0),
    ('Britevel', '',  90, 'status',        'Trạng thái',        'Status',                60, '',           1, 0),
    ('Britevel', '', 100, 'stt_rec',       'Mã chứng từ',       'Document key',          90, '',           0, 0);

-- =============================================================================================
-- Menu rows (menu)
-- =============================================================================================
-- A row without a command starts a menu; the rows after it are its items ("-" a separator).
-- command: a command of voucherlib or a public method of the voucher window; shortcut: a Keys
-- value; a row with a picture also gets a toolbar button.
INSERT INTO menu (sysid, stt, text, text2, command, shortcut, pic) VALUES
    ('Britevel',  10, '&Chứng từ', '&Voucher', '', '', ''),
    ('Britevel',  11, '&Mới', '&New', 'New', 'Control, N', 'new.bmp'),
    ('Britevel',  12, '&Sửa', '&Edit', 'Edit', 'Control, E', 'edit.bmp'),
    ('Britevel',  13, '&Lưu', '&Save', 'Save', 'Control, S', 'save.bmp'),
    ('Britevel',  14, '&Hủy bỏ thay đổi', '&Cancel changes', 'Cancel', 'Control, Z', 'cancel.bmp'),
    ('Britevel',  15, '&Xóa', '&Delete', 'Delete', 'Control, D', 'delete.bmp'),
    ('Britevel',  16, '-', '-', '', '', ''),
    ('Britevel',  17, '&In', '&Print', 'Print', 'Control, P', 'print.bmp'),
    ('Britevel',  18, '&Tìm kiếm', 'Searc&h', 'Search', 'Control, F', 'search.bmp'),
    ('Britevel',  19, '&Danh sách', '&List', 'View', 'Control, L', 'view.bmp'),
    ('Britevel',  20, '-', '-', '', '', ''),
    ('Britevel',  21, '&Thoát', 'E&xit', 'Close', 'Alt, F4', 'close.bmp'),
    ('Britevel',  30, '&Xem', '&Browse', '', '', ''),
    ('Britevel',  31, '&Đầu', '&First', 'First', 'Control, Home', 'first.bmp'),
    ('Britevel',  32, '&Trước', '&Previous', 'Previous', 'Control, PageUp', 'previous.bmp'),
    ('Britevel',  33, '&Sau', '&Next', 'Next', 'Control, PageDown', 'next.bmp'),
    ('Britevel',  34, '&Cuối', '&Last', 'Last', 'Control, End', 'last.bmp'),
    ('Britevel',  40, '&Lấy dữ liệu', '&Import', '', '', ''),
    ('Britevel',  41, 'Từ lệnh sản xuất (PD1)', 'From production orders (PD1)', 'RetrieveItemsFromPD1', 'Control, D1', ''),
    ('Britevel',  42, 'Từ lệnh sản xuất, xuất bổ sung (PD1B)', 'From production orders, supplementary (PD1B)', 'RetrieveItemsFromPD1B', 'Control, D2', ''),
    ('Britevel',  43, 'Từ lệnh sản xuất, theo định mức (PD1C)', 'From production orders, by allowance (PD1C)', 'RetrieveItemsFromPD1C', 'Control, D3', ''),
    ('Britevel',  44, 'Từ phiếu làm lại (REW)', 'From rework documents (REW)', 'RetrieveItemsFromREW', 'Control, D4', ''),
    ('Britevel',  45, 'Từ phiếu xuất kho (PXA)', 'From issue slips (PXA)', 'RetrieveItemsFromPXA', 'Control, D5', ''),
    ('Britevel',  46, 'Từ phiếu nhập (PND)', 'From receipts (PND)', 'RetrieveItemsFromPND', 'Control, D6', ''),
    ('Britevel',  47, 'Từ phiếu xuất điều chuyển (PXB)', 'From transfer slips (PXB)', 'RetrieveItemsFromPXB', 'Control, D7', ''),
    ('Britevel',  48, 'Từ thông báo thay đổi (ECN)', 'From change notices (ECN)', 'RetrieveItemsFromECN', 'Control, D8', ''),
    ('Britevel',  49, 'Từ tệp Excel', 'From a workbook', 'RetrieveItemsFromExcel', 'Control, D9', ''),
    ('Britevel',  50, 'Từ lệnh sản xuất (danh sách)', 'From production orders (list)', 'RetrieveItemsFromLSX_Old', 'Control, D0', ''),
    ('Britevel',  51, 'Từ phiếu bảo trì (BT1)', 'From maintenance documents (BT1)', 'GetDataFromBT1', 'Control, Shift, D1', ''),
    ('Britevel',  52, 'Từ kế hoạch sửa chữa (TN1)', 'From repair plans (TN1)', 'GetDataFromTN1', 'Control, Shift, D2', '');

-- =============================================================================================
-- Lookup definitions (lookup)
-- =============================================================================================
-- LookUpLib: SELECT * FROM table_name WHERE (filter) AND code_field = / LIKE @p0 ORDER BY
-- order_by (code_field when empty); the name shown is name_field (name_field2 when M_LAN = "E" and
-- not empty); the list window shows list_fields with list_captions / list_captions2 (comma lists;
-- no commas inside a caption).
INSERT INTO lookup (id, table_name, code_field, name_field, name_field2, list_fields, list_captions, list_captions2, order_by) VALUES
    ('dmgd', 'dmgd', 'ma_gd', 'ten_gd', 'ten_gd2',
     'ma_gd, ten_gd, ten_gd2', 'Mã GD, Tên giao dịch, Tên tiếng Anh', 'Code, Transaction type, English name', 'ma_gd::integer'),
    ('dmkh', 'dmkh', 'ma_kh', 'ten_kh', '',
     'ma_kh, ten_kh, dia_chi', 'Mã khách / nhân viên, Tên, Địa chỉ', 'Code, Name, Address', 'ma_kh'),
    ('dmbp', 'dmbp', 'ma_bp', 'ten_bp', '',
     'ma_bp, ten_bp, ma_bp_me, ma_kho', 'Mã bộ phận, Tên bộ phận, Bộ phận mẹ, Kho', 'Code, Department, Parent, Warehouse', 'ma_bp'),
    ('dmvt', 'dmvt', 'ma_vt', 'ten_vt', 'ten_vt2',
     'ma_vt, ten_vt, dvt, ma_kho, ma_version, nhom_sp, model',
     'Mã vật tư, Tên vật tư, ĐVT, Kho, Phiên bản, Nhóm SP, Model',
     'Item code, Item name, Unit, Warehouse, Version, Product group, Model', 'ma_vt'),
    ('dmvv', 'dmvv', 'ma_vv', 'ten_vv', '',
     'ma_vv, ten_vv', 'Mã vụ việc, Tên vụ việc', 'Job, Job name', 'ma_vv'),
    ('dmkho', 'dmkho', 'ma_kho', 'ten_kho', '',
     'ma_kho, ten_kho', 'Mã kho, Tên kho', 'Warehouse, Warehouse name', 'ma_kho'),
    ('dmkho2', 'dmkho2', 'ma_kho', 'ten_kho', '',
     'ma_kho, ten_kho', 'Mã kho, Tên kho', 'Warehouse, Warehouse name', 'ma_kho'),
    ('dmdvt', 'dmdvt', 'dvt', 'ten_dvt', '',
     'dvt, ten_dvt', 'ĐVT, Tên đơn vị tính', 'Unit, Unit name', 'dvt'),
    ('dmnt', 'dmnt', 'ma_nt', 'ten_nt', '',
     'ma_nt, ten_nt', 'Mã ngoại tệ, Tên ngoại tệ', 'Currency, Currency name', 'ma_nt'),
    ('dmdvcs', 'dmdvcs', 'ma_dvcs', 'ten_dvcs', '',
     'ma_dvcs, ten_dvcs', 'Mã đơn vị, Tên đơn vị', 'Unit, Unit name', 'ma_dvcs'),
    ('mfdmthaotac', 'mfdmthaotac', 'ma_thao_tac', 'ten_thao_tac', '',
     'ma_thao_tac, ten_thao_tac', 'Mã thao tác, Tên thao tác', 'Operation, Operation name', 'ma_thao_tac'),
    ('cmmshosothietbi', 'cmmshosothietbi', 'ma_tb', 'ten', '',
     'ma_tb, ten', 'Mã thiết bị, Tên thiết bị', 'Equipment, Equipment name', 'ma_tb');

-- =============================================================================================
-- Reports (reports)
-- =============================================================================================
INSERT INTO reports (sysid, stt, rep_file, ten_bc, ten_bc2) VALUES
    ('Britevel', 1, 'DXV', 'Phiếu yêu cầu xuất nguyên vật liệu', 'Material requisition');
