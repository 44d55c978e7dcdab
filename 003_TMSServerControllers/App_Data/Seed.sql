-- 初始数据: 一个公司, 它的管理员 (admin / admin123), 角色 10000/10001/10002, 菜单, 表单读取的字典项
INSERT INTO Sys_Company (CompanyId, CompanyName, ShortName, Status, Owner, CreatedBy, CreatedDate)
VALUES ('10000', '示例运输公司', '示例运输', 1, '10000', 'admin', datetime('now', 'localtime'));

INSERT INTO Sys_User (UserId, UserName, Password, Phone, Roles, Status, Owner, CreatedBy, CreatedDate)
VALUES ('admin', 'admin', 'admin123', '13800000000', '10000|10001|10002', 1, '10000', 'admin', datetime('now', 'localtime'));

INSERT INTO Sys_Role (RoleId, Name, Status, Owner, CreatedBy, CreatedDate) VALUES
('10000', '超级管理员', 1, '10000', 'admin', datetime('now', 'localtime')),
('10001', '系统管理员', 1, '10000', 'admin', datetime('now', 'localtime')),
('10002', '公司管理员', 1, '10000', 'admin', datetime('now', 'localtime'));

INSERT INTO Sys_Menu (MenuId, PMenuId, MenuLevel, Code, Name, SortOrder, Status, Owner, CreatedBy, CreatedDate) VALUES
('01', '0', 1, 'VehicleManage', '车辆管理', 1, 1, '10000', 'admin', datetime('now', 'localtime')),
('0101', '01', 2, 'VehicleInfo', '车辆信息', 1, 1, '10000', 'admin', datetime('now', 'localtime')),
('0102', '01', 2, 'VehicleIncome', '车辆收费', 2, 1, '10000', 'admin', datetime('now', 'localtime')),
('0103', '01', 2, 'VehicleArrears', '车辆欠款', 3, 1, '10000', 'admin', datetime('now', 'localtime')),
('02', '0', 1, 'DriverManage', '驾驶员管理', 2, 1, '10000', 'admin', datetime('now', 'localtime')),
('0201', '02', 2, 'DriverIncome', '驾驶员收费', 1, 1, '10000', 'admin', datetime('now', 'localtime')),
('03', '0', 1, 'SystemManage', '系统管理', 3, 1, '10000', 'admin', datetime('now', 'localtime')),
('0301', '03', 2, 'User', '用户管理', 1, 1, '10000', 'admin', datetime('now', 'localtime')),
('0302', '03', 2, 'Role', '角色权限', 2, 1, '10000', 'admin', datetime('now', 'localtime')),
('0303', '03', 2, 'Dictionary', '数据字典', 3, 1, '10000', 'admin', datetime('now', 'localtime'));

INSERT INTO Sys_Privilege (According, RoleId, AccessValue, Status, Owner, CreatedBy, CreatedDate)
VALUES ('1', '10000', '01|0101|0102|0103|02|0201|03|0301|0302|0303', 1, '10000', 'admin', datetime('now', 'localtime'));

INSERT INTO Sys_Dictionary (DictType, DictCode, DictName, ItemCode, ItemName, Status, Owner, CreatedBy, CreatedDate) VALUES
('0', 'InsuranceCompany', '保险公司', NULL, NULL, 1, '10000', 'admin', datetime('now', 'localtime')),
('1', 'InsuranceCompany', '保险公司', '01', '中国人保', 1, '10000', 'admin', datetime('now', 'localtime')),
('1', 'InsuranceCompany', '保险公司', '02', '平安保险', 1, '10000', 'admin', datetime('now', 'localtime')),
('0', 'VehicleIncomeType', '车辆收费项目', NULL, NULL, 1, '10000', 'admin', datetime('now', 'localtime')),
('1', 'VehicleIncomeType', '车辆收费项目', '01', '服务费', 1, '10000', 'admin', datetime('now', 'localtime')),
('1', 'VehicleIncomeType', '车辆收费项目', '02', '商业险', 1, '10000', 'admin', datetime('now', 'localtime')),
('1', 'VehicleIncomeType', '车辆收费项目', '03', '审验费', 1, '10000', 'admin', datetime('now', 'localtime')),
('1', 'VehicleIncomeType', '车辆收费项目', '04', '车船', 1, '10000', 'admin', datetime('now', 'localtime')),
('1', 'VehicleIncomeType', '车辆收费项目', '05', '营运证', 1, '10000', 'admin', datetime('now', 'localtime')),
('1', 'VehicleIncomeType', '车辆收费项目', '06', '交强险', 1, '10000', 'admin', datetime('now', 'localtime'));

-- 公司 10000 对应运管平台的业户 (许可证号 610100000001)
INSERT INTO Sys_CompanyMapping (CompanyId, CompanyName, ShortName, TPCompanyId, TPCompanyName, TPShortName, Type, Status, Owner, CreatedBy, CreatedDate)
VALUES ('10000', '示例运输公司', '示例运输', '610100000001', '示例运输公司', '示例运输', 'YGT', 1, '10000', 'admin', datetime('now', 'localtime'));
