-- Views that the services (Us.BLL, Us.BLL.Extend) read by name, written from their callers over the entity tables.

-- Enumerations = the dictionary (TB_ExtBookStockService: left join VIEW_CN_SYS_EnumItems b on a.sPub=b.sValue
-- and b.sEnumTypeCode='ExtBookIsAbroad', reading b.sName).
CREATE OR REPLACE VIEW VIEW_CN_SYS_EnumItems AS
SELECT d.iID, d.sCodeID AS sValue, d.sCodeName AS sName, d.sUseOf AS sEnumTypeCode, d.sUseOfName AS sEnumTypeName,
       d.iOrderID
  FROM TB_Dictionary d
 WHERE coalesce(d.sIsDel, '0') <> '1';

-- Departments (TB_ExtBookStockService: left join VIEW_SKY_HR_Depts b on a.iUserId=b.sDeptID, reading b.sCName;
-- the second-level departments a.urnk=2 with their parent a.iPID = b.sDeptID, reading a.iID, a.sNum, a.sIsDel).
CREATE OR REPLACE VIEW VIEW_SKY_HR_Depts AS
SELECT d.iID, d.sDeptID, d.sDeptName AS sCName, d.sParentDeptID AS iPID, coalesce(d.iDeLevel, 1) AS urnk,
       d.sDeptID AS sNum, coalesce(d.sIsDel, '0') AS sIsDel
  FROM TB_Department d
 WHERE coalesce(d.sIsDel, '0') <> '1';

-- Users (TB_ExtBookStockService: left join VIEW_SKY_SYS_Users b on a.iCompanyAdminID=b.sUserID, reading b.sUserRealName).
CREATE OR REPLACE VIEW VIEW_SKY_SYS_Users AS
SELECT u.sUserID, u.sLoginID, u.sUserName AS sUserRealName, u.sDeptID
  FROM TB_UserInfo u
 WHERE coalesce(u.sIsDel, '0') <> '1';

-- Menus under the names the menu service reads (TB_MenuService: sMenuID, sMName, sMURL, sMTarget, sLeaf, sGradeID,
-- sMPID, sMImageOn, sMImageOff, sMTag, sDesc, sRootName; ordered by sLeaf, nOrderBy).
CREATE OR REPLACE VIEW V_TB_Menu AS
SELECT m.iID, m.sMenuID, m.sParentID, m.sMName, m.sMURL, m.sMTarget, m.sMIsOpen, m.sLeaf, m.sGradeID, m.sMainTypeID,
       coalesce(nullif(m.sMPid, ''), m.sParentID) AS sMPID, m.sMOImages AS sMImageOn, m.sMCImages AS sMImageOff,
       m.sMToolTip AS sMTag, m.sMToolTip AS sDesc, r.sMName AS sRootName, coalesce(m.iShowID, 0) AS nOrderBy
  FROM TB_Menu m
  LEFT JOIN TB_Menu r ON r.sMenuID = m.sMainTypeID
 WHERE coalesce(m.iIsDel, 0) = 0;

-- Roles with their menu list (TB_MenuService: select sMenuIDList from V_TB_Role where sRoleID in (...)).
CREATE OR REPLACE VIEW V_TB_Role AS
SELECT r.iID, r.sRoleID, r.sRName, r.sRMenuID AS sMenuIDList, r.sRState
  FROM TB_UserRole r
 WHERE coalesce(r.sIsDel, '0') <> '1';

-- Departments for the department service (TB_DepartmentService: lists, one department by sDeptID, the unit tree
-- a.sDeptID, a.sPid, a.sDeptName, a.iDeLevel, a.sPidParent).
CREATE OR REPLACE VIEW View_DepartMent AS
SELECT d.*, p.sDeptName AS sParentDeptName
  FROM TB_Department d
  LEFT JOIN TB_Department p ON p.sDeptID = d.sParentDeptID
 WHERE coalesce(d.sIsDel, '0') <> '1';

CREATE OR REPLACE VIEW View_DepartMent_Accredit AS
SELECT d.iID, d.sDeptID, coalesce(nullif(d.sPid, ''), d.sParentDeptID) AS sPid, d.sDeptName,
       coalesce(d.iDeLevel, 1) AS iDeLevel, d.sPidParent, d.sUserID, d.sDState
  FROM TB_Department d
 WHERE coalesce(d.sIsDel, '0') <> '1';

CREATE OR REPLACE VIEW View_Department_China AS
SELECT d.*, p.sDeptName AS sParentDeptName
  FROM TB_Department d
  LEFT JOIN TB_Department p ON p.sDeptID = d.sParentDeptID
 WHERE coalesce(d.sIsDel, '0') <> '1';

-- Sign-up departments (SkyDepartmentService: select * from View_SkyDepartmentSign): the departments that take
-- sign-ups, in display order.
CREATE OR REPLACE VIEW View_SkyDepartmentSign AS
SELECT d.*
  FROM SkyDepartment d;

-- Salary fields (SkySalaryFiledService: v_SalaryFiled where sSTableName=.. order by iOrderIndex).
CREATE OR REPLACE VIEW v_SalaryFiled AS
SELECT f.*, coalesce(f.iShowID, 0) AS iOrderIndex
  FROM SkySalaryFiled f
 WHERE coalesce(f.iIsDel, 0) = 0;

-- Timetable rows (Us.BLL.ver3.clsAutoCourse.SkyAutoCourseService): each scheduled slot (SkyAutoCourse.sDateString)
-- of a class course (SkyClassCourse by sSkyDepartCourseID), with course, teacher and room.
CREATE OR REPLACE VIEW view_SkyAutoCourse AS
SELECT a.iID, a.sDateString AS sValue, a.sIsUser, cc.sSkyDepartCourseID, cc.sSkyTID, cc.sSkyDID, cc.sSkyPID, cc.sSkyCID,
       cc.sCourseID AS sCouID, cc.sCourseName AS sCouName, cc.sCourseName AS sName, left(cc.sCourseName, 15) AS sShortName,
       coalesce(t.sUserName, cc.sUserID) AS sTeacher, cc.iRoomID::text AS sRoom, cc.iRoomID::text AS sSkyRmsn,
       cc.sCourseType AS sRoomType, cc.sStartDate AS sBeginTime, cc.sEndDate AS sEndTime
  FROM SkyAutoCourse a
  JOIN SkyClassCourse cc ON cc.sSkyDepartCourseID = a.sSkyDepartCourseID
  LEFT JOIN SkyTeacher t ON t.sUserID = cc.sUserID;

-- The sign-up department services read the departments and their users through the database name OBLARIA
-- (TB_ExtDeptService / TB_ExtDeptUserService: select * from OBLARIA.dbo.TB_ExtDept ...); the stand-in turns
-- OBLARIA.dbo.X into the schema-qualified OBLARIA.X, so that schema shows the same tables.
CREATE SCHEMA IF NOT EXISTS OBLARIA;
CREATE OR REPLACE VIEW OBLARIA.TB_ExtDept AS SELECT * FROM public.TB_ExtDept;
CREATE OR REPLACE VIEW OBLARIA.TB_ExtDeptUser AS SELECT * FROM public.TB_ExtDeptUser;
