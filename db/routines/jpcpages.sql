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
DROP VIEW IF EXISTS V_TB_ExtJPCourse;
CREATE VIEW V_TB_ExtJPCourse AS SELECT * FROM TB_ExtJPCourse;
DROP VIEW IF EXISTS V_TB_ExtJPCourseNavigation;
CREATE VIEW V_TB_ExtJPCourseNavigation AS SELECT * FROM TB_ExtJPCourseNavigation;
DROP VIEW IF EXISTS view_TB_ExtJPArticleTitleList;
CREATE VIEW view_TB_ExtJPArticleTitleList AS SELECT * FROM TB_ExtJPCourseArticle;

-- admin/extjpcourse/extjpcourseselectmanager: names of the chosen group members
-- (select ID,Name as LanName from us_ExtJpBasic where ID in (..))
CREATE TABLE IF NOT EXISTS us_ExtJpBasic (
    ID   integer primary key,
    Name text
);

-- vip/jwc/index: GetExtResources("384") must hold "column IDs|row counts|title lengths"; without the row
-- the page cannot start. Empty column list: no section is shown.
INSERT INTO TB_ExtResources (sRName, sREnglish, sRResources, sRType)
SELECT '教务处首页栏目', '384', '|10|20', '' WHERE NOT EXISTS (SELECT 1 FROM TB_ExtResources WHERE sREnglish = '384');
