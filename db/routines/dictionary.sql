-- fun_GetDictionaryName(code, useof, type): the display name of a dictionary code (TB_Dictionary).
-- Callers (extreg/TB_ExtStudentRegistrationService): dbo.fun_GetDictionaryName(UserSex,'','1') AS UserSex.
-- useof '' searches every dictionary group; type '1' returns the name (sCodeName), any other type the code
-- itself. A code that is not in the dictionary comes back unchanged, so the column is never emptied.
CREATE OR REPLACE FUNCTION fun_GetDictionaryName(sCode text, sUseOf text, sType text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN coalesce(sType, '1') <> '1' THEN sCode
                ELSE coalesce((SELECT d.sCodeName FROM TB_Dictionary d
                                WHERE d.sCodeID = sCode
                                  AND (coalesce(sUseOf, '') = '' OR d.sUseOf = sUseOf)
                                  AND coalesce(d.sIsDel, '0') <> '1'
                                ORDER BY d.iID LIMIT 1), sCode) END
$$;
