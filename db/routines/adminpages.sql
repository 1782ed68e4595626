-- Admin pages (005: admin/work, admin/workdaily): dictionary rows their forms cannot start without.
-- The period (TB_Date), the work category big/small (TB_InnovateType) and an evaluation item (TB_EvaluationDetail)
-- fill the drop-downs that admin/work/* and admin/workdaily/* read on load; no page of the program adds them.

-- Periods: this month and the one before (sDateID yyyy-MM, as TB_WorkDaily.sDateID).
INSERT INTO TB_Date (sDateID, sDateName, sDState, sIsDel, dCreateDate)
SELECT m, m, '1', '0', now()
  FROM (VALUES (to_char(now(), 'YYYY-MM')), (to_char(now() - interval '1 month', 'YYYY-MM'))) v(m)
 WHERE NOT EXISTS (SELECT 1 FROM TB_Date d WHERE d.sDateID = v.m);

-- Work categories: one big category and one small category under it.
INSERT INTO TB_InnovateType (sITypeID, sITypeName, iShowID, sParentID, sITypeState, sIsDel, dCreateDate)
SELECT v.id, v.name, v.show, v.parent, '1', '0', now()
  FROM (VALUES ('01', '日常工作', 1, '0'), ('0101', '常规事务', 1, '01')) v(id, name, show, parent)
 WHERE NOT EXISTS (SELECT 1 FROM TB_InnovateType t WHERE t.sITypeID = v.id);

-- Evaluation item of the small category.
INSERT INTO TB_EvaluationDetail (sEvalID, sEvalName, iShowID, sEValue, sBigID, sSmallID, sIsDel, dCreateDate)
SELECT '010101', '完成情况', 1, '10', '01', '0101', '0', now()
 WHERE NOT EXISTS (SELECT 1 FROM TB_EvaluationDetail WHERE sEvalID = '010101');

-- Rows added through the work forms carry no sIsDel/dCreateDate (the entity mapper inserts only the fields set),
-- while the work lists read sIsDel = '0' and sort on dCreateDate: new rows start undeleted and dated.
DO $$
DECLARE t text;
BEGIN
  FOREACH t IN ARRAY ARRAY['TB_Work','TB_WorkDaily','TB_WorkFeedback','TB_WorkPlan','TB_WorkScore','TB_WorkScoreGrade'] LOOP
    EXECUTE format('ALTER TABLE %I ALTER COLUMN sIsDel SET DEFAULT ''0''', lower(t));
    EXECUTE format('ALTER TABLE %I ALTER COLUMN dCreateDate SET DEFAULT now()', lower(t));
  END LOOP;
END $$;

-- Auto numbers (SkyAutoIDGetSet: BDefID 'SkyAutoID', prefix BAlias, next number BMeMo) of the work daily ("SP"),
-- work item and score grade managers: without a row the new work code is empty and the feedback the daily
-- manager adds with it cannot be told apart.
INSERT INTO TB_BasicValueSet (BDefID, BValue, BAlias, BMeMo)
SELECT 'SkyAutoID', v.BValue, v.BAlias, 1
FROM (VALUES ('SP', 'SP'), ('TB_Work', 'W'), ('TB_WorkScoreGrade', 'SG')) AS v(BValue, BAlias)
WHERE NOT EXISTS (SELECT 1 FROM TB_BasicValueSet b WHERE b.BDefID = 'SkyAutoID' AND b.BValue = v.BValue);

-- Positions (TB_UserPost): workevaliddetail fills its position list on load and reads the selected one; no page
-- of the program adds positions.
INSERT INTO TB_UserPost (sPostID, sPostName, sPState, sIsDel, dCreateDate)
SELECT '01', '普通岗位', '1', '0', now()
 WHERE NOT EXISTS (SELECT 1 FROM TB_UserPost WHERE sPostID = '01');

-- Score backup sums (admin/analysis: TB_Score_BakService.GetListSum/GetListSumDate) add up iScoreSum (or, for the
-- category 98, the score parts) per year iYear: columns the given SQL names and the entity does not carry.
ALTER TABLE TB_Score_Bak ADD COLUMN IF NOT EXISTS iYear integer;
ALTER TABLE TB_Score_Bak ADD COLUMN IF NOT EXISTS iScoreSum numeric(18,4);
ALTER TABLE TB_Score_Bak ADD COLUMN IF NOT EXISTS iScore_Base numeric(18,4);
ALTER TABLE TB_Score_Bak ADD COLUMN IF NOT EXISTS iScore_Add numeric(18,4);
ALTER TABLE TB_Score_Bak ADD COLUMN IF NOT EXISTS iScore_Total numeric(18,4);
ALTER TABLE TB_Score_Bak ADD COLUMN IF NOT EXISTS iScore_Plus numeric(18,4);
ALTER TABLE TB_Score_Bak ADD COLUMN IF NOT EXISTS iScore_Bak numeric(18,4);
ALTER TABLE TB_Score_Bak ADD COLUMN IF NOT EXISTS iScore_Low numeric(18,4);

-- Org/user tree selects (admin/basic/usertreeselectarmy, usertreeselectbd, usertreeselectbjgj: TB_UserInfoService
-- GetUserTreeJSSelect2017/2020/2020B) read departments and users as SYSDeptInfo / SYSUserInfo (nOrder orders them and,
-- plus 10000, numbers the user nodes); usertreeselectarmy finds the signed-in user's department through
-- tb_userinfo.department/userid joined to tb_departmentinfo.deptid/deptname.
CREATE OR REPLACE VIEW SYSDeptInfo AS
SELECT d.iID, d.sDeptID, d.sDeptName, coalesce(d.sParentDeptID, '0') AS sDeptParentID,
       coalesce(d.sIsDel, '0') AS sDeptDel, coalesce(d.iShowID, 0) AS nOrder
  FROM TB_Department d;
CREATE OR REPLACE VIEW SYSUserInfo AS
SELECT u.iID, u.sUserID, u.sLoginID, u.sUserName, u.sDeptID, u.sPostID AS sPostType,
       coalesce(u.sIsDel, '0') AS sUserDel, u.iID AS nOrder
  FROM TB_UserInfo u;
CREATE OR REPLACE VIEW tb_departmentinfo AS
SELECT d.sDeptID AS deptid, d.sDeptName AS deptname FROM TB_Department d;
ALTER TABLE TB_UserInfo ADD COLUMN IF NOT EXISTS userid text GENERATED ALWAYS AS (sUserID) STORED;
ALTER TABLE TB_UserInfo ADD COLUMN IF NOT EXISTS department text GENERATED ALWAYS AS (sDeptID) STORED;
