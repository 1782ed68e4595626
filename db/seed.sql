-- Seed rows without which no job can start: the administrator's role and user (password "admin",
-- stored as UsBasePage.MD5Encrypt2013("admin", "")), and the system configuration row that
-- UserBasePage.AppConfig reads (iID 1), and a school term (the term drop-downs of attendance, lectures and
-- calendars read SkyTerm, which no screen of the ten parts adds), and one department, major and class (below).
INSERT INTO TB_UserRole (sRoleID, sRName, sRState, dCreateDate, sIsDel)
VALUES ('1', '系统管理员', '1', now(), '0');
INSERT INTO TB_UserInfo (sUserID, sLoginID, sUserName, sUserPwd, sRoleID, sUserState, dCreateDate, sIsDel)
VALUES ('admin', 'admin', '系统管理员', '21232F297A57A5A743894A0E4A801FC3', '1', '1:', now(), '0');
INSERT INTO TB_SysConfig (iID, sSoftName, sSoftCopyRight, dCreateDate, sIsDel)
VALUES (1, '学校管理系统', '', now(), '0');
INSERT INTO SkyTerm (sSkyTID, sSkyTName, iShowID, sStartDate, sEndDate, iIsDefault, sStartDateT, sEndDateT, dCreateDate)
VALUES ('20262027-1', '2026-2027学年第一学期', 1, '2026-09-01', '2027-01-20', 1, '2026-09-01', '2027-01-20', now());
-- One department with one major and one class (SkyDepartment, SkyProfessional, SkyClass):
-- the department, major and class lists of the student-registration manager, of the student manager (005,
-- which saves no student without a class) and of the student screens read them, the registration lists join the
-- department, and no screen of the ten parts adds any of them (the SSO sync that would is stopped by hidden strings).
INSERT INTO SkyDepartment (sSkyDID, sSkyDName, iShowID)
SELECT '01', '默认院系', 1
WHERE NOT EXISTS (SELECT 1 FROM SkyDepartment);
INSERT INTO SkyProfessional (sSkyPID, sSkyPName, sSkyDID, iShowID)
SELECT '0101', '默认专业', '01', 1
WHERE NOT EXISTS (SELECT 1 FROM SkyProfessional);
INSERT INTO SkyClass (sSkyCID, sSkyCName, sSkyDID, sSkyPID)
SELECT '010101', '默认班级', '01', '0101'
WHERE NOT EXISTS (SELECT 1 FROM SkyClass);
