-- Tables and routines that the extgx pages' own SQL names (006 admin/extgx), beyond db/tables/extgx.sql.

-- extstudentpicup (photo upload and bulk update, keyed by the student number sid):
--   update TB_ExtStudent set S59=<photo url>,S30=<file name>,Urealphotoname=<file name> where sid=<n>
--   update TB_ExtStudent set S1=..,S6=..,S7=..,S11=..,S13=.. where sid=<n>
CREATE TABLE IF NOT EXISTS TB_ExtStudent (
    sid            bigint primary key,
    S1             text,
    S6             text,
    S7             text,
    S11            text,
    S13            text,
    S30            text,
    S59            text,
    Urealphotoname text
);

-- over3: called by extstudentchangestatemanager right after it adds a status-change request:
--   over3 '<table name>',@flowid='wf-extstudentchangestate',@operateid='submit',@opedesc='提交'
-- and its one value becomes the request's iID. Written from that caller: it takes the newest row of the
-- named table (the one just added), records the operation as the first workflow step of that row in
-- TB_WorkFlowActivityDetail (as the pages' LeaveQuit does by hand) and returns the row's iID.
CREATE OR REPLACE FUNCTION over3(tname text, flowid text DEFAULT NULL, operateid text DEFAULT NULL, opedesc text DEFAULT NULL)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    id integer;
BEGIN
    EXECUTE format('SELECT max(iID) FROM %I', lower(tname)) INTO id;
    IF id IS NOT NULL THEN
        INSERT INTO TB_WorkFlowActivityDetail (sFlowID, sFormID, sFormName, sAuditState, sFAudit, dCreateDate)
        VALUES (flowid, id::text, tname, opedesc, operateid, now());
    END IF;
    RETURN id;
END $$;

-- ExtStudentService lists only students not deleted: ... FROM SkyStudent a WHERE IsNull(IsDelete,0) =0
ALTER TABLE SkyStudent ADD COLUMN IF NOT EXISTS IsDelete integer DEFAULT 0;

-- TB_ExtChangeAreaService lists change-of-home-area requests newest first (ORDER BY uCreateOn DESC),
-- GetListWorkFlow from TB_ExtChangeAreaWorkFlow: the requests as the workflow sees them.
ALTER TABLE TB_ExtChangeArea ADD COLUMN IF NOT EXISTS uCreateOn timestamp DEFAULT now();
CREATE OR REPLACE VIEW TB_ExtChangeAreaWorkFlow AS SELECT * FROM TB_ExtChangeArea;

-- extstudentstatelist saves each row's resumption state through ExtStudentService.UsUpdateList:
--   UPDATE TB_SkySituation SET sUState2013=.. [, sUContent2013=.., sUStartTime2013=.., sUIsFX=..] where sUserID=..
-- TB_SkySituation is the student's situation: a view over SkyStudent, so the list's 复学状态 filter (sUState2013) sees it.
ALTER TABLE SkyStudent ADD COLUMN IF NOT EXISTS sUContent2013 text;
ALTER TABLE SkyStudent ADD COLUMN IF NOT EXISTS sUStartTime2013 text;
ALTER TABLE SkyStudent ADD COLUMN IF NOT EXISTS sUIsFX text;
CREATE OR REPLACE VIEW TB_SkySituation AS
    SELECT iID, sUserID, sUserName, sUState2013, sUContent2013, sUStartTime2013, sUIsFX FROM SkyStudent;

-- extstudentsum sorts the student statistics by SVSID (ViewState sort key "SVSID"): the student's sequence number.
ALTER TABLE SkyStudent ADD COLUMN IF NOT EXISTS SVSID integer GENERATED ALWAYS AS (iID) STORED;
