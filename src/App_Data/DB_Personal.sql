-- Schema and seed data of DB_Personal (EmployeeCheckIn). Plain T-SQL.
CREATE TABLE [dbo].[EMPLOYEE] (
    [EMP_ID] int NOT NULL PRIMARY KEY,
    [EMP_CODE] nvarchar(255) NULL,
    [EMP_TITLE] int NULL,
    [EMP_FIRSTNAME] nvarchar(255) NULL,
    [EMP_LASTNAME] nvarchar(255) NULL,
    [EMP_POSITION_ID] int NULL,
    [EMP_START_DATE] datetime NULL,
    [EMP_BIRTH_DATE] datetime NULL,
    [EMP_ID_CARD] nvarchar(255) NULL,
    [EMP_ADDRESS] nvarchar(255) NULL,
    [EMP_PROVINCE_ID] int NULL,
    [EMP_POST_CODE] int NULL,
    [EMP_PHONE] nvarchar(255) NULL,
    [EMP_STATUS_ID] int NULL,
    [EMP_PIC] nvarchar(255) NULL
);
CREATE TABLE [dbo].[TBL_CHECK_IN] (
    [EMP_ID] int NOT NULL,
    [CHECK_IN] datetime NULL,
    [CHECK_OUT] datetime NULL,
    [LATE_TIME] int NULL
);
CREATE TABLE [dbo].[TBL_LOG_IN] (
    [ADMIN_ID] int NOT NULL PRIMARY KEY,
    [USER_NAME] nvarchar(50) NULL,
    [USER_PASSWORD] nvarchar(50) NULL,
    [ADMIN_TITLE] int NULL,
    [ADMIN_NAME] nvarchar(50) NULL,
    [ADMIN_LASTNAME] nvarchar(50) NULL,
    [ADMIN_PHONE] nvarchar(20) NULL,
    [ADMIN_STATUS_ID] int NULL,
    [ADMIN_DATE_REGIS] datetime NULL DEFAULT GETDATE(),
    [ADMIN_DATE_EDIT] datetime NULL,
    [UPDATE_BY] nvarchar(50) NULL
);
CREATE TABLE [dbo].[TBL_TIMEOFDAY] (
    [TIME_OF_START] nvarchar(8) NULL,
    [TIME_OF_LATE] int NULL,
    [LATE_MONEY] int NULL,
    [DAY_OF_EDIT] datetime NULL
);
CREATE TABLE [dbo].[TBL_IM_PORT] (
    [IDIP] nvarchar(255) NULL,
    [DateTime_IP] datetime NULL,
    [CHECK_IN_IP] datetime NULL,
    [CHECK_OUT_TP] datetime NULL
);
CREATE TABLE [dbo].[TBL_PROVINCE] (
    [PROVINCE_ID] int NOT NULL PRIMARY KEY,
    [PROVINCE_NAME] nvarchar(255) NULL
);
CREATE TABLE [dbo].[TBL_STATUS] (
    [EMP_STATUS_ID] int NOT NULL PRIMARY KEY,
    [EMP_STATUS_NAME] nvarchar(50) NULL
);
CREATE TABLE [dbo].[TBL_ADMIN_STATUS] (
    [ADMIN_STATUS_ID] int NOT NULL PRIMARY KEY,
    [ADMIN_STATUS_NAME] nvarchar(15) NULL
);
CREATE TABLE [dbo].[TBL_POSITION] (
    [POSITION_ID] int NOT NULL PRIMARY KEY,
    [POSITION_NAME] nvarchar(255) NULL
);

INSERT INTO [dbo].[TBL_ADMIN_STATUS] VALUES (1, 'Super Admin');
INSERT INTO [dbo].[TBL_ADMIN_STATUS] VALUES (2, 'Admin');
INSERT INTO [dbo].[TBL_STATUS] VALUES (1, 'ทำงาน');
INSERT INTO [dbo].[TBL_STATUS] VALUES (2, 'ลาออก');
INSERT INTO [dbo].[TBL_POSITION] VALUES (1, 'ผู้จัดการ');
INSERT INTO [dbo].[TBL_POSITION] VALUES (2, 'พนักงาน');
INSERT INTO [dbo].[TBL_POSITION] VALUES (3, 'โปรแกรมเมอร์');
INSERT INTO [dbo].[TBL_PROVINCE] VALUES (1, 'กรุงเทพมหานคร');
INSERT INTO [dbo].[TBL_PROVINCE] VALUES (2, 'เชียงใหม่');
INSERT INTO [dbo].[TBL_PROVINCE] VALUES (3, 'ขอนแก่น');
INSERT INTO [dbo].[TBL_PROVINCE] VALUES (4, 'ชลบุรี');
INSERT INTO [dbo].[TBL_PROVINCE] VALUES (5, 'ภูเก็ต');
INSERT INTO [dbo].[TBL_TIMEOFDAY] VALUES ('08:30:00', 5, 10, GETDATE());
-- The first admin: user name admin, password admin1234 (MD5 hex, as EncyptMd5 stores it).
INSERT INTO [dbo].[TBL_LOG_IN] ([ADMIN_ID],[USER_NAME],[USER_PASSWORD],[ADMIN_TITLE],[ADMIN_NAME],[ADMIN_LASTNAME],[ADMIN_PHONE],[ADMIN_STATUS_ID],[ADMIN_DATE_EDIT])
    VALUES (1, 'admin', 'c93ccd78b2076528346216b3b2f701e6', 1, 'ผู้ดูแล', 'ระบบ', '0800000000', 1, GETDATE());
