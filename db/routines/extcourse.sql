-- Course attendance procedures (Us.BLL.Extend.extcourse.SkyCourseAttendanceService).
-- A course sitting is SkyCourseAttendance (sSA_SkyDepartCourseID = the class course, sAtt_ID = the sitting);
-- its students are SkyCourseAttendanceDetail rows (sSAD_SkyDepartCourseID, sSAD_AttID, sS_ID = the student,
-- sSAD_Attend = attendance code, '901' leave; sSAD_Delete '34' = the row is in use).

-- exec usp_Ext_SkyCourseAttendanceInit 'departcourse','class','sitting': the sitting gets a row for every student
-- of the class (SkyStudent.sSkyCID) that it does not have yet, then its counts are recomputed.
CREATE OR REPLACE PROCEDURE usp_Ext_SkyCourseAttendanceInit(sSkyDepartCourseID text, sClassID text, sAttID text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO SkyCourseAttendanceDetail (sSAD_SkyDepartCourseID, sSkyDepartCourseID, sS_ID, sUserID, sSAD_AttID, sAttID,
                                           sSAD_Attend, sSAD_Delete)
    SELECT sSkyDepartCourseID, sSkyDepartCourseID, s.iID::text, s.sUserID, sAttID, sAttID, '900', '34'
      FROM SkyStudent s
     WHERE s.sSkyCID = sClassID
       AND NOT EXISTS (SELECT 1 FROM SkyCourseAttendanceDetail d
                        WHERE d.sSAD_SkyDepartCourseID = sSkyDepartCourseID AND d.sSAD_AttID = sAttID AND d.sS_ID = s.iID::text);
    CALL usp_Ext_SkyCourseAttendanceUpdate(sSkyDepartCourseID, sAttID);
END $$;

-- exec usp_Ext_SkyCourseAttendanceAdd 'departcourse','student','sitting': adds one student to the sitting.
CREATE OR REPLACE PROCEDURE usp_Ext_SkyCourseAttendanceAdd(sSkyDepartCourseID text, sS_ID text, sAttID text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO SkyCourseAttendanceDetail (sSAD_SkyDepartCourseID, sSkyDepartCourseID, sS_ID, sUserID, sSAD_AttID, sAttID,
                                           sSAD_Attend, sSAD_Delete)
    SELECT sSkyDepartCourseID, sSkyDepartCourseID, sS_ID,
           (SELECT s.sUserID FROM SkyStudent s WHERE s.iID::text = sS_ID LIMIT 1), sAttID, sAttID, '900', '34'
     WHERE NOT EXISTS (SELECT 1 FROM SkyCourseAttendanceDetail d
                        WHERE d.sSAD_SkyDepartCourseID = sSkyDepartCourseID AND d.sSAD_AttID = sAttID AND d.sS_ID = sS_ID);
END $$;

-- exec usp_Ext_SkyCourseAttendanceUpdate 'departcourse','sitting': recomputes the sitting's counts from its rows
-- in use: number of students, present (not '901' leave and not empty), absent, and the two percentages.
-- The sitting row is created when it is missing.
CREATE OR REPLACE PROCEDURE usp_Ext_SkyCourseAttendanceUpdate(sSkyDepartCourseID text, sAttID text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    nAll integer; nYes integer;
BEGIN
    SELECT count(*), count(*) FILTER (WHERE coalesce(d.sSAD_Attend, '') NOT IN ('', '901'))
      INTO nAll, nYes
      FROM SkyCourseAttendanceDetail d
     WHERE d.sSAD_SkyDepartCourseID = sSkyDepartCourseID AND d.sSAD_AttID = sAttID AND coalesce(d.sSAD_Delete, '34') = '34';
    IF NOT EXISTS (SELECT 1 FROM SkyCourseAttendance a WHERE a.sSA_SkyDepartCourseID = sSkyDepartCourseID AND a.sAtt_ID = sAttID) THEN
        INSERT INTO SkyCourseAttendance (sSA_SkyDepartCourseID, sSkyDepartCourseID, sAtt_ID, sAttID, dCreateDate, iIsDel)
        VALUES (sSkyDepartCourseID, sSkyDepartCourseID, sAttID, sAttID, now(), 0);
    END IF;
    UPDATE SkyCourseAttendance a
       SET iSANumber = nAll, iSAYesNumber = nYes, iSANoNumber = nAll - nYes,
           iSAYesP = CASE WHEN nAll = 0 THEN 0 ELSE round(nYes * 100.0 / nAll) END,
           iSANoP = CASE WHEN nAll = 0 THEN 0 ELSE 100 - round(nYes * 100.0 / nAll) END,
           dUpdateDate = now()
     WHERE a.sSA_SkyDepartCourseID = sSkyDepartCourseID AND a.sAtt_ID = sAttID;
END $$;
