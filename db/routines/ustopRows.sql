-- ustopRows: the paging procedure that DataAccess.SqlDatabase.PaginationPage (behind Us.FrameWork.DbTools)
-- calls when Web.config appSettings UsProc is "true" and the caller has not turned it off (UsIsProcSet(false)).
-- Written from that caller: @fieldList is the query without its last "order by", @whereSQL the text after that
-- "order by", @pageIndex counts from 1, @pageSize rows a page; @pageCount OUTPUT gets the record count of the
-- whole query, and the result set is the rows of the page.
-- The query text arrives as a parameter value, so it runs as PostgreSQL as it stands (the stand-in rewrites
-- statements, not values): only queries without T-SQL-only forms page through here.
CREATE OR REPLACE PROCEDURE ustopRows(
    fieldList text,
    whereSQL  text,
    pageIndex integer,
    pageSize  integer,
    INOUT pageCount integer DEFAULT NULL,
    INOUT rs refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE 'SELECT count(*) FROM (' || fieldList || ') AS t' INTO pageCount;
    OPEN rs FOR EXECUTE fieldList
        || CASE WHEN coalesce(btrim(whereSQL), '') = '' THEN '' ELSE ' ORDER BY ' || whereSQL END
        || ' LIMIT ' || greatest(pageSize, 0) || ' OFFSET ' || greatest((pageIndex - 1) * pageSize, 0);
END $$;
