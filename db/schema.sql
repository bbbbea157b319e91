-- EvreTix UserShop: tables and the rows the pages need to run. Passwords are MD5 (32 lower-case hex digits).
CREATE TABLE ZL_User (UserID INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT, UserPwd TEXT, salt TEXT, Email TEXT, GroupID INTEGER);
CREATE TABLE ZL_Manager (AdminID INTEGER PRIMARY KEY AUTOINCREMENT, AdminName TEXT, AdminPassword TEXT, Permissions TEXT);
CREATE TABLE ZL_Group (GroupID INTEGER PRIMARY KEY AUTOINCREMENT, GroupName TEXT);
-- demo accounts: lily / lily123, rose / rose123 (shop members), admin / admin123 (administrator)
INSERT INTO ZL_Group (GroupID, GroupName) VALUES (1, '普通会员'), (2, 'VIP会员');
INSERT INTO ZL_User (UserID, UserName, UserPwd, salt, Email, GroupID) VALUES
 (1, 'lily', 'b42669c97237ef087cc18c67afaac878', '', 'lily@example.com', 1),
 (2, 'rose', '337b38e2f3bfe3bf7c11e4cd60835bfe', '', 'rose@example.com', 2);
INSERT INTO ZL_Manager (AdminID, AdminName, AdminPassword, Permissions) VALUES (1, 'admin', '0192023a7bbd73250516f069df18b500', 'OrderList');
