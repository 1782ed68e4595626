-- Routines of the basic services (Us.BLL.basic, task, evaluation, export).

-- F_TB_Menu_ID_List(id, id, ...): the given menu ids together with every ancestor menu (TB_Menu.sParentID),
-- one row each (TB_MenuService: inner join (select sID from dbo.F_TB_Menu_ID_List('m1','m2','ROOT')) T1
-- on t.sMenuID=T1.sID), so a role's menu tree keeps the parents of the menus it may open.
CREATE OR REPLACE FUNCTION F_TB_Menu_ID_List(VARIADIC ids text[])
RETURNS TABLE (sID text) LANGUAGE sql STABLE AS $$
    WITH RECURSIVE m(sID) AS (
        SELECT unnest(ids)
        UNION
        SELECT p.sParentID FROM TB_Menu c JOIN m ON c.sMenuID = m.sID JOIN TB_Menu p ON p.sMenuID = c.sParentID
    )
    SELECT sID FROM m WHERE coalesce(sID, '') <> ''
$$;

-- ufGetDepartMentTel(sDeptID) / ufGetDepartMentContact(sDeptID): a department's telephone and contact person
-- (TB_DepartmentService.GetListEvaluation: dbo.ufGetDepartMentTel(a.sDeptID) as sDTel,
-- dbo.ufGetDepartMentContact(a.sDeptID) as sCreateBy). The telephone is the department's own (sDTel), else its
-- leader's; the contact is the leader's name (TB_Department.sUserID), else the department's sDUser.
CREATE OR REPLACE FUNCTION ufGetDepartMentTel(sDeptID text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce(nullif(d.sDTel, ''), u.sUserTel, '')
      FROM TB_Department d LEFT JOIN TB_UserInfo u ON u.sUserID = d.sUserID
     WHERE d.sDeptID = ufGetDepartMentTel.sDeptID
     ORDER BY d.iID LIMIT 1
$$;

CREATE OR REPLACE FUNCTION ufGetDepartMentContact(sDeptID text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce(u.sUserName, d.sDUser, '')
      FROM TB_Department d LEFT JOIN TB_UserInfo u ON u.sUserID = d.sUserID
     WHERE d.sDeptID = ufGetDepartMentContact.sDeptID
     ORDER BY d.iID LIMIT 1
$$;

-- p_GetUserInfoAndDepartmentInfo(sUserID): the user with his department (TB_TaskService.getUserInfoAndDepartmentInfo:
-- exec dbo.p_GetUserInfoAndDepartmentInfo 'user').
CREATE OR REPLACE FUNCTION p_GetUserInfoAndDepartmentInfo(sUserID text)
RETURNS TABLE (iID integer, sUserID text, sLoginID text, sUserName text, sRoleID text, sUserEmail text, sUserTel text,
               sDeptID text, sDeptName text, sParentDeptID text, sPostID text, sPostName text)
LANGUAGE sql STABLE AS $$
    SELECT u.iID, u.sUserID, u.sLoginID, u.sUserName, u.sRoleID, u.sUserEmail, u.sUserTel,
           u.sDeptID, d.sDeptName, d.sParentDeptID, u.sPostID, p.sPostName
      FROM TB_UserInfo u
      LEFT JOIN TB_Department d ON d.sDeptID = u.sDeptID
      LEFT JOIN TB_UserPost p ON p.sPostID = u.sPostID
     WHERE u.sUserID = p_GetUserInfoAndDepartmentInfo.sUserID
$$;

-- F_GetUserTB_InnovatePackStr(sPostID) / F_GetUserTB_InnovatePackID(sPostID): the assessment packs of a post that
-- are not yet submitted (TB_InnovatePack.sState not 30/40), as a comma list of names / ids
-- (TB_EvaluationValue_UserService.GetUserTB_InnovatePackStr / GetUserTB_InnovatePackID).
CREATE OR REPLACE FUNCTION F_GetUserTB_InnovatePackStr(sPostID text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce(string_agg(p.sPackName, ',' ORDER BY p.iShowID, p.iID), '')
      FROM TB_InnovatePack p
     WHERE p.sPostID = F_GetUserTB_InnovatePackStr.sPostID AND coalesce(p.sState, '') NOT IN ('30', '40')
       AND coalesce(p.sIsDel, '0') <> '1'
$$;

CREATE OR REPLACE FUNCTION F_GetUserTB_InnovatePackID(sPostID text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce(string_agg(p.sPackID, ',' ORDER BY p.iShowID, p.iID), '')
      FROM TB_InnovatePack p
     WHERE p.sPostID = F_GetUserTB_InnovatePackID.sPostID AND coalesce(p.sState, '') NOT IN ('30', '40')
       AND coalesce(p.sIsDel, '0') <> '1'
$$;

-- Export lists (Us.BLL.export.ExportInfo): exec USP_Department / USP_Employee / USP_EvaluationDetail.
CREATE OR REPLACE FUNCTION USP_Department()
RETURNS TABLE (sDeptID text, sDeptName text, sParentDeptID text, sParentDeptName text, sDUser text, sDTel text,
               sDState text, iShowID integer)
LANGUAGE sql STABLE AS $$
    SELECT d.sDeptID, d.sDeptName, d.sParentDeptID, p.sDeptName, d.sDUser, d.sDTel, d.sDState, d.iShowID
      FROM TB_Department d LEFT JOIN TB_Department p ON p.sDeptID = d.sParentDeptID
     WHERE coalesce(d.sIsDel, '0') <> '1'
     ORDER BY d.iShowID, d.sDeptID
$$;

CREATE OR REPLACE FUNCTION USP_Employee()
RETURNS TABLE (sUserID text, sLoginID text, sUserName text, sUserSex text, sDeptID text, sDeptName text,
               sPostID text, sPostName text, sUserTel text, sUserEmail text, sUserState text)
LANGUAGE sql STABLE AS $$
    SELECT u.sUserID, u.sLoginID, u.sUserName, u.sUserSex, u.sDeptID, d.sDeptName, u.sPostID, p.sPostName,
           u.sUserTel, u.sUserEmail, u.sUserState
      FROM TB_UserInfo u
      LEFT JOIN TB_Department d ON d.sDeptID = u.sDeptID
      LEFT JOIN TB_UserPost p ON p.sPostID = u.sPostID
     WHERE coalesce(u.sIsDel, '0') <> '1'
     ORDER BY d.sDeptName, u.sUserID
$$;

CREATE OR REPLACE FUNCTION USP_EvaluationDetail()
RETURNS TABLE (sEvalID text, sEvalName text, sEvalInfo text, sEValue text, sEType text, fEPower numeric,
               fEMaxValue numeric, fEMinValue numeric, sPostID text, sPostName text, iShowID integer)
LANGUAGE sql STABLE AS $$
    SELECT e.sEvalID, e.sEvalName, e.sEvalInfo, e.sEValue, e.sEType, e.fEPower::numeric, e.fEMaxValue::numeric,
           e.fEMinValue::numeric, e.sPostID, e.sPostName, e.iShowID
      FROM TB_EvaluationDetail e
     WHERE coalesce(e.sIsDel, '0') <> '1'
     ORDER BY e.sPostID, e.iShowID, e.iID
$$;

-- exec USP_EvaluationValue_Dep_Search 'month','isdel' / USP_TB_EvaluationValue_Dep_Search 'month','isdel'
-- (ExportInfo.ExportDepartMentScore / ExportUserScore run them before reading the month's scores): each user's
-- score of the month becomes the average of the department scores given to him that month, as
-- SearchScoreService does.
CREATE OR REPLACE PROCEDURE USP_EvaluationValue_Dep_Search(sDateID text, sIsDel text)
LANGUAGE sql AS $$
    UPDATE TB_EvaluationValue_User u
       SET fEValue = (SELECT avg(d.fEValue) FROM TB_EvaluationValue_Dep d
                       WHERE d.sUserID = u.sUserID AND d.sDateID = u.sDateID)
     WHERE u.sDateID = USP_EvaluationValue_Dep_Search.sDateID
       AND (coalesce(USP_EvaluationValue_Dep_Search.sIsDel, '') = '' OR u.sIsDel = USP_EvaluationValue_Dep_Search.sIsDel)
$$;

CREATE OR REPLACE PROCEDURE USP_TB_EvaluationValue_Dep_Search(sDateID text, sIsDel text)
LANGUAGE sql AS $$
    CALL USP_EvaluationValue_Dep_Search(sDateID, sIsDel)
$$;
