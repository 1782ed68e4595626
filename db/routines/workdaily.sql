-- Work daily / work plan routines called from the pages of admin/workdaily and admin/export.

-- UsPA_LessonSumByDate(sUserID, sDateID): the daily work values of one or more users in a month
-- (PageWorkdaily.UsGetUserPJDetail / UsGetUserPJDetailV2: exec UsPA_LessonSumByDate 'user[,user..]','month').
-- sUserID is a user id or a comma list (quotes around the ids are ignored); sDateID the month (TB_WorkDaily.sDateID,
-- or the yyyy-MM of dCreateDate). One row per work record: rtCCBM user (its creator, else its filler sFUserID: the form fills only that), rtName / rtBM / sEval its evaluation item
-- (TB_EvaluationDetail.sEvalName, else the work name: workajax's chart series are evaluation items), rtData / rtRiQi
-- day (yyyy-MM-dd), rtValue the value.
DROP FUNCTION IF EXISTS UsPA_LessonSumByDate(text, text);
CREATE OR REPLACE FUNCTION UsPA_LessonSumByDate(sUserID text, sDateID text)
RETURNS TABLE (rtCCBM text, rtName text, rtBM text, sEval text, rtData text, rtRiQi text, rtValue text)
LANGUAGE sql STABLE AS $$
    SELECT coalesce(nullif(w.sCreateBy, ''), w.sFUserID), coalesce(e.sEvalName, w.sWorkName, ''), coalesce(e.sEvalName, w.sWorkName, ''),
           coalesce(e.sEvalName, w.sWorkName, ''), to_char(w.dCreateDate, 'YYYY-MM-DD'), to_char(w.dCreateDate, 'YYYY-MM-DD'),
           coalesce(w.sEvalue, '0')
      FROM TB_WorkDaily w
      LEFT JOIN TB_EvaluationDetail e ON e.sEvalID = w.sEvalID
     WHERE coalesce(nullif(w.sCreateBy, ''), w.sFUserID) = ANY (string_to_array(replace(replace(coalesce(UsPA_LessonSumByDate.sUserID, ''), '''', ''), ' ', ''), ','))
       AND (w.sDateID = UsPA_LessonSumByDate.sDateID OR to_char(w.dCreateDate, 'YYYY-MM') = UsPA_LessonSumByDate.sDateID)
       AND coalesce(w.sIsDel, '0') <> '1'
     ORDER BY 1, w.dCreateDate
$$;

-- UsP_TeacherJudgeSort(sDate, sDateDepart, sDepart, sPostID, iType): ranking of the users by their total work
-- evaluation (TB_WorkScore.sEValue) in month sDate (PageWorkdaily.UsGerRankUserGroup / UsGerRankUserPost).
-- iType 1: users of the group sDateDepart (TB_UserInfo.sUserGroup; empty: the whole institute, 所内排名); 2: users of
-- the department sDepart;
-- 3: users of the group sDateDepart on post sPostID. Rows: sUserID, sUserName, decTotal, sSort (1 = best).
CREATE OR REPLACE FUNCTION UsP_TeacherJudgeSort(sDate text, sDateDepart text, sDepart text, sPostID text, iType integer)
RETURNS TABLE (sUserID text, sUserName text, decTotal numeric, sSort integer)
LANGUAGE sql STABLE AS $$
    SELECT u.sUserID, u.sUserName, t.decTotal,
           (rank() OVER (ORDER BY t.decTotal DESC))::integer
      FROM TB_UserInfo u
      JOIN (SELECT s.sUserID,
                   sum(CASE WHEN s.sEValue ~ '^\s*-?[0-9]+(\.[0-9]+)?\s*$' THEN s.sEValue::numeric ELSE 0 END) AS decTotal
              FROM TB_WorkScore s
             WHERE s.sDateID = UsP_TeacherJudgeSort.sDate AND coalesce(s.sIsDel, '0') <> '1'
             GROUP BY s.sUserID) t ON t.sUserID = u.sUserID
     WHERE coalesce(u.sIsDel, '0') <> '1'
       AND CASE UsP_TeacherJudgeSort.iType
               WHEN 1 THEN coalesce(UsP_TeacherJudgeSort.sDateDepart, '') IN ('', u.sUserGroup)
               WHEN 2 THEN u.sDeptID = UsP_TeacherJudgeSort.sDepart
               WHEN 3 THEN coalesce(UsP_TeacherJudgeSort.sDateDepart, '') IN ('', u.sUserGroup)
                       AND coalesce(UsP_TeacherJudgeSort.sPostID, '') IN ('', u.sPostID)
               ELSE true END
$$;

-- report_work_plan(): the work plans of the current month with the planner's name and department
-- (admin/export/exportworkplan: exec report_work_plan).
CREATE OR REPLACE FUNCTION report_work_plan()
RETURNS TABLE (iID integer, sDateID text, sUserID text, sUserName text, sDeptName text, sWPType text, sPName text,
               sPPlan text, sPFinish text, fPRate numeric, sPScore text, sPInfo text, dCreateDate timestamp)
LANGUAGE sql STABLE AS $$
    SELECT p.iID, p.sDateID, p.sUserID, coalesce(p.sUserName, u.sUserName), d.sDeptName, p.sWPType, p.sPName,
           p.sPPlan, p.sPFinish, p.fPRate, p.sPScore, p.sPInfo, p.dCreateDate
      FROM TB_WorkPlan p
      LEFT JOIN TB_UserInfo u ON u.sUserID = p.sUserID
      LEFT JOIN TB_Department d ON d.sDeptID = u.sDeptID
     WHERE coalesce(p.sIsDel, '0') <> '1'
       AND (p.sDateID = to_char(now(), 'YYYY-MM') OR date_trunc('month', p.dCreateDate) = date_trunc('month', now()))
     ORDER BY d.sDeptName, p.sUserID, p.iID
$$;

-- report_daily_morning(): today's work daily entries with the author's name and department, the filler's name and reason
-- (admin/export/exportworkdaily: exec report_daily_morning).
CREATE OR REPLACE FUNCTION report_daily_morning()
RETURNS TABLE (iID integer, sDateID text, sUserID text, sUserName text, sDeptName text, sWorkID text, sWorkName text,
               sWorkInfo text, sWorkState text, sEvalue text, dCreateDate timestamp, sFUserName text, sReasonDesc text)
LANGUAGE sql STABLE AS $$
    SELECT w.iID, w.sDateID, w.sCreateBy, u.sUserName, d.sDeptName, w.sWorkID, w.sWorkName,
           w.sWorkInfo, w.sWorkState, w.sEvalue, w.dCreateDate, w.sFUserName, w.sReasonDesc
      FROM TB_WorkDaily w
      LEFT JOIN TB_UserInfo u ON u.sUserID = w.sCreateBy
      LEFT JOIN TB_Department d ON d.sDeptID = u.sDeptID
     WHERE coalesce(w.sIsDel, '0') <> '1' AND w.dCreateDate >= current_date AND w.dCreateDate < current_date + 1
     ORDER BY d.sDeptName, w.sCreateBy, w.iID
$$;
