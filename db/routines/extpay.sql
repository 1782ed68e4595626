-- Payment helpers called from Us.BLL.Extend.extpay.TB_ExtStudentPayService
-- (select sStuIDs = dbo.GetSkyTeacherStu(sSPID,sSkyTID), sStuNames = dbo.GetSkyTeacherStuName(sSPID,sSkyTID), ...):
-- the students recorded under a payment item (SkySalaryStudent.sSPID) for a term (s缴费学期; '' = every term),
-- as a comma-separated list of student numbers / names in student-number order.
CREATE OR REPLACE FUNCTION GetSkyTeacherStu(sSPID text, sSkyTID text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce(string_agg(s.s用户编号, ',' ORDER BY s.s用户编号), '')
      FROM SkySalaryStudent s
     WHERE s.sSPID = GetSkyTeacherStu.sSPID
       AND (coalesce(GetSkyTeacherStu.sSkyTID, '') = '' OR s.s缴费学期 = GetSkyTeacherStu.sSkyTID)
$$;

CREATE OR REPLACE FUNCTION GetSkyTeacherStuName(sSPID text, sSkyTID text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce(string_agg(s.s姓名, ',' ORDER BY s.s用户编号), '')
      FROM SkySalaryStudent s
     WHERE s.sSPID = GetSkyTeacherStuName.sSPID
       AND (coalesce(GetSkyTeacherStuName.sSkyTID, '') = '' OR s.s缴费学期 = GetSkyTeacherStuName.sSkyTID)
$$;
