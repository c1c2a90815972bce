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

-- Codes the program distinguishes (DB-OBJECTS.md §7.6); code 7 has no meaning in the code.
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
    ('Britevel', '102', 'Ngày chứng từ từ / đến', 'Voucher date from / to'),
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
    ('Britevel', '924', 'Số lệnh sản xuất', 'Production order no.');

-- =============================================================================================
-- System messages (shared by every system)
-- =============================================================================================
INSERT INTO sysmessage (code, text, text2) VALUES
    ('017', 'Không tìm thấy chứng từ nào thỏa mãn điều kiện lọc!', 'No voucher matches the filter!'),
    ('122', 'Tìm kiếm chứng từ', 'Search vouchers');

-- =============================================================================================
-- Period calendar: weeks 1..53 of each year, 7 days from 1 January (week 53 = the last one or
-- two days of the year). Saving reads the week of ngay_ct (voucher.6.cs:174-176).
-- =============================================================================================
INSERT INTO date (period_type, nam, period_no, period_start, period_end)
SELECT 'W', y, w,
       make_date(y, 1, 1) + 7 * (w - 1),
       least(make_date(y, 1, 1) + 7 * (w - 1) + 6, make_date(y, 12, 31))
FROM generate_series(2000, 2099) AS y, generate_series(1, 53) AS w;

-- =============================================================================================
-- Grid definitions (griddef)
-- =============================================================================================

-- =============================================================================================
-- Menu rows (menu)
-- =============================================================================================

-- =============================================================================================
-- Lookup definitions (lookup)
-- =============================================================================================

-- =============================================================================================
-- Reports (reports)
-- =============================================================================================
