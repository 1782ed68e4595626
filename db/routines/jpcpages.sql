-- What the course-site pages' own SQL (006_LanviRenExtend/src/admin/extjpcourse, src/vip/jpc, src/vip/jwc)
-- names beyond db/tables/extjpcourse.sql. PostgreSQL, plainest form, written from those statements.

-- vip/jwc/index, jwcarticle: rows are ordered and picked by "id" (the row key), sections by IChild
ALTER TABLE TB_ExtJPCourseNavigation ADD COLUMN IF NOT EXISTS id integer GENERATED ALWAYS AS (iID) STORED;
ALTER TABLE TB_ExtJPCourseNavigation ADD COLUMN IF NOT EXISTS IChild integer;
-- vip/jwc/jwcusercontrol: the top menu reads the column's link (sNRURL) and child flag (sChildIS)
ALTER TABLE TB_ExtJPCourseNavigation ADD COLUMN IF NOT EXISTS sNRURL text;
ALTER TABLE TB_ExtJPCourseNavigation ADD COLUMN IF NOT EXISTS sChildIS text;

-- vip/jwc/index, jwcarticle: articles by "id" and their creation time
ALTER TABLE TB_ExtJPCourseArticle ADD COLUMN IF NOT EXISTS id integer GENERATED ALWAYS AS (iID) STORED;
ALTER TABLE TB_ExtJPCourseArticle ADD COLUMN IF NOT EXISTS dtCreateTime timestamp;
-- vip/jwc/jwcarticletype, jwcusercontrol: articles by parent column, with their own ID, title, link, summary, date
ALTER TABLE TB_ExtJPCourseArticle ADD COLUMN IF NOT EXISTS sNParentID text;
ALTER TABLE TB_ExtJPCourseArticle ADD COLUMN IF NOT EXISTS sArtID text;
ALTER TABLE TB_ExtJPCourseArticle ADD COLUMN IF NOT EXISTS sArtTitle text;
ALTER TABLE TB_ExtJPCourseArticle ADD COLUMN IF NOT EXISTS sArtURL text;
ALTER TABLE TB_ExtJPCourseArticle ADD COLUMN IF NOT EXISTS sArtInfo text;
ALTER TABLE TB_ExtJPCourseArticle ADD COLUMN IF NOT EXISTS sArDate timestamp;

-- vip/jpc/m01/index: the course, its columns and their article titles
CREATE OR REPLACE VIEW V_TB_ExtJPCourse AS SELECT * FROM TB_ExtJPCourse;
CREATE OR REPLACE VIEW V_TB_ExtJPCourseNavigation AS SELECT * FROM TB_ExtJPCourseNavigation;
CREATE OR REPLACE VIEW view_TB_ExtJPArticleTitleList AS SELECT * FROM TB_ExtJPCourseArticle;

-- admin/extjpcourse/extjpcourseselectmanager: names of the chosen group members
-- (select ID,Name as LanName from us_ExtJpBasic where ID in (..))
CREATE TABLE IF NOT EXISTS us_ExtJpBasic (
    ID   text primary key,
    Name text
);

-- vip/jwc/index: GetExtResources("384") must hold "column IDs|row counts|title lengths"; without the row
-- the page cannot start. Empty column list: no section is shown.
INSERT INTO TB_ExtResources (sRName, sREnglish, sRResources, sRType)
SELECT '教务处首页栏目', '384', '|10|20', '' WHERE NOT EXISTS (SELECT 1 FROM TB_ExtResources WHERE sREnglish = '384');

-- vip/company/check (registration) and checkcompanyupdate send their e-mails from these templates
-- (MessageTemplate("394") / MessageTemplate("sendcheckEmailMsg")); without them the registration cannot
-- start. ${Name} is replaced by the company's field Name (sName).
INSERT INTO TB_MessageTemplate (sMTID, sMTName, sMTTitle, sMTInfo)
SELECT '394', '企业注册验证码', '企业注册验证码', '${CName}：您的注册验证码是 ${CCode}。'
WHERE NOT EXISTS (SELECT 1 FROM TB_MessageTemplate WHERE sMTID = '394');
INSERT INTO TB_MessageTemplate (sMTID, sMTName, sMTTitle, sMTInfo)
SELECT 'sendcheckEmailMsg', '企业资料提交', '企业资料已提交', '${CName}：您的企业资料已提交，请等待审核。'
WHERE NOT EXISTS (SELECT 1 FROM TB_MessageTemplate WHERE sMTID = 'sendcheckEmailMsg');
