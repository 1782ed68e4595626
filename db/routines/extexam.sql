-- Exam helpers called from the exam services (Us.BLL.Extend.extexam).

-- UsToolsGetExamName(sSID): name of an exam category (TB_ExtExamSort.sSName); '' when there is none
-- (TB_ExtExamSortService: dbo.UsToolsGetExamName(uts.sSID) sSIDName, dbo.UsToolsGetExamName(0) SSFName).
CREATE OR REPLACE FUNCTION UsToolsGetExamName(sSID text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT s.sSName FROM TB_ExtExamSort s WHERE s.sSID = UsToolsGetExamName.sSID
                      ORDER BY s.iID LIMIT 1), '')
$$;

-- UsToolsGetExamType(sTID): name of an exam type (TB_ExtExamType.sTName); '' when there is none
-- (TB_ExtExamSortService: sSExamTypeName; TB_ExtExamScoreService: iEEPType1Name).
CREATE OR REPLACE FUNCTION UsToolsGetExamType(sTID text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT t.sTName FROM TB_ExtExamType t WHERE t.sTID = UsToolsGetExamType.sTID
                      ORDER BY t.iID LIMIT 1), '')
$$;

-- F_GetListForExamScore(sEEPID): state name of the exam plan a score row belongs to
-- (TB_ExtExamScoreService: dbo.F_GetListForExamScore(ees.sEEPID) iEEPStateName):
-- 未开始 before sEppStartDate, 已结束 after sEppEndDate, otherwise 进行中; '' for an unknown plan.
CREATE OR REPLACE FUNCTION F_GetListForExamScore(sEEPID text)
RETURNS text LANGUAGE plpgsql STABLE AS $$
DECLARE
    vStart text; vEnd text; vNow text := to_char(now(), 'YYYY-MM-DD HH24:MI:SS');
BEGIN
    SELECT p.sEppStartDate, p.sEppEndDate INTO vStart, vEnd
      FROM TB_ExtExamPlan p WHERE p.sEPID = sEEPID OR p.iID::text = sEEPID
     ORDER BY p.iID LIMIT 1;
    IF NOT FOUND THEN RETURN ''; END IF;
    IF coalesce(vStart, '') <> '' AND vNow < vStart THEN RETURN '未开始'; END IF;
    IF coalesce(vEnd, '') <> '' AND vNow > vEnd THEN RETURN '已结束'; END IF;
    RETURN '进行中';
END $$;

-- TB_ExtExamSort holds a sort's parent under two names: the sort manager and the teaching-system import write
-- sParentID, the tree's drag-move (TB_ExtExamSortService.AjaxSave) writes sSParentID, and the sort list and
-- BLLStatus (exam/examsortlist, exampointlist) read sSParentID. Whichever a statement writes, both hold it.
CREATE OR REPLACE FUNCTION TB_ExtExamSort_Parent() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    IF (TG_OP = 'UPDATE' AND NEW.sSParentID IS DISTINCT FROM OLD.sSParentID) OR NEW.sParentID IS NULL THEN
        NEW.sParentID := NEW.sSParentID;
    ELSE
        NEW.sSParentID := NEW.sParentID;
    END IF;
    RETURN NEW;
END $$;
DROP TRIGGER IF EXISTS TB_ExtExamSort_Parent ON TB_ExtExamSort;
CREATE TRIGGER TB_ExtExamSort_Parent BEFORE INSERT OR UPDATE ON TB_ExtExamSort
    FOR EACH ROW EXECUTE FUNCTION TB_ExtExamSort_Parent();
