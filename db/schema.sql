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

-- flower materials: the site's catalogue (Flo_Type 0 main, 1 accessory, 2 packing) and each shop's own prices
CREATE TABLE ZL_S_FloClass (ID INTEGER PRIMARY KEY AUTOINCREMENT, ClassName TEXT);
CREATE TABLE ZL_S_Flolar (ID INTEGER PRIMARY KEY AUTOINCREMENT, Flo_Name TEXT, Flo_ClassId INTEGER, Flo_Type INTEGER, Flo_Pic TEXT, Flo_Price REAL, Flo_bookDay INTEGER, Flo_BookPrice REAL, Flo_FestlPrice REAL, Flo_FestPeriod TEXT, Flo_UserPrice TEXT, Flo_UserType INTEGER DEFAULT 0);
CREATE TABLE ZL_UserFloral (ID INTEGER PRIMARY KEY AUTOINCREMENT, UserId INTEGER, FID INTEGER, Flo_Price REAL, Flo_bookDay INTEGER, Flo_BookPrice REAL, Flo_FestlPrice REAL, Flo_FestPeriod TEXT, Flo_UserPrice TEXT, Flo_UserType INTEGER, UpdateTime DATETIME, isEnougth INTEGER);
INSERT INTO ZL_S_FloClass (ID, ClassName) VALUES (1, '玫瑰类'), (2, '百合类');
INSERT INTO ZL_S_Flolar (ID, Flo_Name, Flo_ClassId, Flo_Type, Flo_Pic, Flo_Price, Flo_bookDay, Flo_BookPrice, Flo_FestlPrice, Flo_FestPeriod, Flo_UserPrice) VALUES
 (1, '红玫瑰', 1, 0, 'uploadfiles/flower/rose.jpg', 5, 2, 4.5, 8, '2027-02-10|2027-02-15', '4.8'),
 (2, '香水百合', 2, 0, '', 8, 2, 7.5, 12, '', '7.8'),
 (3, '粉玫瑰', 1, 0, '', 6, 2, 5.5, 9, '', '5.8'),
 (4, '满天星', 1, 1, '', 2, 1, 1.8, 3, '', '1.9'),
 (5, '勿忘我', 2, 1, '', 3, 1, 2.8, 4, '', '2.9'),
 (6, '包装纸', 0, 2, '', 10, 0, 10, 10, '', '10');

-- packaging and goods
CREATE TABLE ZL_Store_Flower (ID INTEGER PRIMARY KEY AUTOINCREMENT, UserId INTEGER, StoreName TEXT);
CREATE TABLE ZL_S_FloPack (ID INTEGER PRIMARY KEY AUTOINCREMENT, SID INTEGER, UserID INTEGER, PackName TEXT, PackPrice REAL, Remark TEXT);
CREATE TABLE ZL_S_FloGoods (ID INTEGER PRIMARY KEY AUTOINCREMENT, GroupID INTEGER, UserID INTEGER, GoodsName TEXT, Price REAL);
INSERT INTO ZL_Store_Flower (ID, UserId, StoreName) VALUES (1, 1, '莉莉花店'), (2, 2, '玫瑰花坊');
INSERT INTO ZL_S_FloGoods (ID, GroupID, UserID, GoodsName, Price) VALUES
 (1, 1, 1, '生日花束', 99), (2, 1, 1, '生日花篮', 199), (3, 2, 1, '婚礼手捧花', 299), (4, 3, 2, '开业花篮', 399);

-- products, the product model (content table ZL_P_Flower with one text field), bindings to a shop's flowers
CREATE TABLE ZL_UserProduct (ID INTEGER PRIMARY KEY AUTOINCREMENT, UserID INTEGER, Class INTEGER, Nodeid INTEGER, ModelID INTEGER, Categoryid INTEGER, ProCode TEXT, BarCode TEXT, Proname TEXT, Kayword TEXT, ProUnit TEXT, Weight REAL, ServerPeriod INTEGER, ServerType INTEGER, ProClass INTEGER, Properties INTEGER, ItemID INTEGER, Sales INTEGER, Wholesalesinfo TEXT, Proinfo TEXT, Procontent TEXT, Clearimg TEXT, Thumbnails TEXT, Producer TEXT, Brand TEXT, Wholesales INTEGER, Wholesaleone INTEGER, Quota INTEGER, DownQuota INTEGER, Stock INTEGER, StockDown INTEGER, JisuanFs INTEGER, Rate REAL, Rateset INTEGER, Dengji INTEGER, Priority INTEGER, ShiPrice REAL, LinPrice REAL, Preset TEXT, ColonelTime DATETIME, Integral INTEGER, Propeid INTEGER, Recommend INTEGER, AllClickNum INTEGER, UpdateTime DATETIME, ModeTemplate TEXT, AddUser TEXT, DownCar INTEGER, AddTime DATETIME, Istrue INTEGER, Isgood INTEGER, MakeHtml INTEGER, IsHot INTEGER, IsNew INTEGER, IsBest INTEGER, Allowed INTEGER, Isreach INTEGER, Ismarked INTEGER, Isprefer INTEGER, TableName TEXT, BookPrice REAL, UserPrice TEXT, FestlPrice REAL);
CREATE TABLE ZL_CommonModel (GeneralID INTEGER PRIMARY KEY AUTOINCREMENT, ItemID INTEGER, NodeID INTEGER, ModelID INTEGER, TableName TEXT, Status INTEGER, Inputer TEXT, EliteLevel INTEGER, InfoID TEXT, SpecialID TEXT, Template TEXT, FirstNodeID INTEGER);
CREATE TABLE ZL_Model (ModelID INTEGER PRIMARY KEY AUTOINCREMENT, ModelName TEXT, TableName TEXT);
CREATE TABLE ZL_ModelField (FieldID INTEGER PRIMARY KEY AUTOINCREMENT, ModelID INTEGER, FieldName TEXT, FieldAlias TEXT, FieldType TEXT, Content TEXT);
CREATE TABLE ZL_P_Flower (ID INTEGER PRIMARY KEY AUTOINCREMENT, Blessing TEXT);
CREATE TABLE ZL_Sensitivity (ID INTEGER PRIMARY KEY AUTOINCREMENT, Keyname TEXT);
CREATE TABLE ZL_BindFlolar (ID INTEGER PRIMARY KEY AUTOINCREMENT, Shopid INTEGER, BindSid INTEGER, SNum INTEGER, Userid INTEGER, Addtime DATETIME);
INSERT INTO ZL_Model (ModelID, ModelName, TableName) VALUES (1, '鲜花', 'ZL_P_Flower');
INSERT INTO ZL_ModelField (ModelID, FieldName, FieldAlias, FieldType, Content) VALUES (1, 'Blessing', '祝福语', 'TextType', '');
INSERT INTO ZL_Sensitivity (Keyname) VALUES ('傻瓜'), ('混蛋');
-- product 1 is the template that self-service bouquets copy; 2-5 belong to the demo members
INSERT INTO ZL_UserProduct (ID, UserID, Class, Nodeid, ModelID, ItemID, Proname, LinPrice, ShiPrice, Stock, JisuanFs, ProClass) VALUES
 (1, 0, 1, 1, 1, 0, '鲜花模板', 0, 0, 0, 0, 0),
 (2, 1, 1, 1, 1, 0, '红玫瑰花束', 99, 99, 10, 1, 0),
 (3, 1, 1, 1, 1, 0, '百合花篮', 150, 150, 5, 0, 0),
 (4, 2, 1, 1, 1, 0, '向日葵花束', 88, 88, 8, 1, 0),
 (5, 2, 1, 1, 1, 0, '郁金香', 60, 60, 20, 1, 0);

-- orders: order 1 is a demo order of lily's with two cart products
CREATE TABLE ZL_Orderinfo (id INTEGER PRIMARY KEY AUTOINCREMENT, Receiver TEXT, Jiedao TEXT, Email TEXT, Payment INTEGER, Invoice TEXT, ColonelTime DATETIME, Invoiceneeds INTEGER, Deliverytime INTEGER, Phone TEXT, ZipCode TEXT, MobileNum TEXT, Delivery INTEGER, OrderNo TEXT, Reuser TEXT, Rename TEXT, SId INTEGER, Guojia TEXT, Shengfen TEXT, Chengshi TEXT, Diqu TEXT, Outstock INTEGER, Internalrecords TEXT, Ordermessage TEXT, Remark TEXT, ReceiTime DATETIME, Deveryinfo TEXT, Merchandiser TEXT, Ordersamount REAL, Specifiedprice REAL, Receivablesamount REAL, Freight REAL, Developedvotes INTEGER, OrderStatus INTEGER, Paymentstatus INTEGER, StateLogistics INTEGER, Signed INTEGER, Settle INTEGER, Aside INTEGER, Suspended INTEGER, Ordertype INTEGER, packID INTEGER, AddTime DATETIME, AddUser TEXT, Userid INTEGER, UserState INTEGER);
CREATE TABLE ZL_Cart (id INTEGER PRIMARY KEY AUTOINCREMENT, Username TEXT, Cartid TEXT, Userid INTEGER, Addtime DATETIME, ColonelTime DATETIME, Getip TEXT, AllMoney REAL, Pronum INTEGER);
CREATE TABLE ZL_CartPro (ID INTEGER PRIMARY KEY AUTOINCREMENT, CartID INTEGER, Orderlistid INTEGER, ProID INTEGER, Pronum INTEGER, Shijia REAL, AllMoney REAL);
CREATE TABLE ZL_PayPlat (ID INTEGER PRIMARY KEY AUTOINCREMENT, PayPlatName TEXT);
INSERT INTO ZL_PayPlat (ID, PayPlatName) VALUES (1, '货到付款');
INSERT INTO ZL_Cart (id, Username, Cartid, Userid, Addtime, ColonelTime, Getip, AllMoney, Pronum) VALUES (1, 'lily', 'CT2026120110000', 1, '2026-12-01 10:00:00', '2026-12-01 10:00:00', '127.0.0.1', 348, 3);
INSERT INTO ZL_Orderinfo (id, OrderNo, Receiver, Reuser, Rename, Userid, AddUser, Email, Jiedao, Diqu, Phone, MobileNum, Invoice, Invoiceneeds, Internalrecords, Ordermessage, Remark, Deveryinfo, ReceiTime, AddTime, ColonelTime, Ordersamount, Specifiedprice, Freight, Payment, Delivery, OrderStatus, Paymentstatus, Receivablesamount) VALUES
 (1, 'DD2026120110000', '张三', '李四', 'lily', 1, 'lily', 'lily@example.com', '花园路1号', '北京', '010-12345678', '13800000000', '', 0, '先生|女士|010-1234|13900000000', '生日快乐|李四收', '请尽快送达||348|市内送货|1', '定点服务|10:00', '2026-12-02 00:00:00', '2026-12-01 10:00:00', '2026-12-01 10:00:00', 0, 0, 0, 1, 0, 0, 0, 0);
INSERT INTO ZL_CartPro (CartID, Orderlistid, ProID, Pronum, Shijia, AllMoney) VALUES (1, 1, 2, 2, 99, 198), (1, 1, 3, 1, 150, 150);

-- goods exchange between members
CREATE TABLE ZL_ExChange (C_ID INTEGER PRIMARY KEY AUTOINCREMENT, UserID INTEGER, PUserID INTEGER, Talk INTEGER, UserLock INTEGER, PUserLock INTEGER, UserChange INTEGER, PUserChange INTEGER, EState INTEGER, AddTime DATETIME);
CREATE TABLE ZL_ChangeProduct (P_ID INTEGER PRIMARY KEY AUTOINCREMENT, ExChangeID INTEGER, prodID INTEGER, PState INTEGER, num INTEGER);
CREATE TABLE ZL_ChangeTalk (ID INTEGER PRIMARY KEY AUTOINCREMENT, ExChangeID INTEGER, UserID INTEGER, TContent TEXT, AddTime DATETIME);
