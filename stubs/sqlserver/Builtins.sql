-- Stand-in for SQL Server: SQL Server's own built-in functions, operators and implicit conversions that the
-- project's T-SQL uses, written for PostgreSQL. The stand-in installs this script (idempotent) into every
-- database it serves, before the first client logs in. It is not part of the project's schema (db/).

-- SQL Server turns numbers and dates into strings where a string is wanted ('a' + 1, varchar_col = 5).
DO $$
DECLARE t text;
BEGIN
  FOREACH t IN ARRAY ARRAY['smallint','integer','bigint','numeric','real','double precision',
                           'timestamp without time zone','timestamp with time zone','date','uuid'] LOOP
    IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = t::regtype AND casttarget = 'text'::regtype) THEN
      EXECUTE format('CREATE CAST (%s AS text) WITH INOUT AS IMPLICIT', t);
    END IF;
  END LOOP;
END $$;

-- Those implicit casts would make text || 5 ambiguous (text || text or text || anynonarray): exact || operators
-- for each such type keep PostgreSQL's own || working in the project's functions and procedures.
DO $$
DECLARE t text; fn text;
BEGIN
  FOREACH t IN ARRAY ARRAY['smallint','integer','bigint','numeric','real','double precision',
                           'timestamp without time zone','timestamp with time zone','date','uuid'] LOOP
    fn := 'tsql_cat_' || replace(replace(t, ' ', '_'), 'without_time_zone', 'ntz');
    EXECUTE format('CREATE OR REPLACE FUNCTION %I(text, %s) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ SELECT $1 || $2::text $f$', fn || '_r', t);
    EXECUTE format('CREATE OR REPLACE FUNCTION %I(%s, text) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ SELECT $1::text || $2 $f$', fn || '_l', t);
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '||' AND oprleft = 'text'::regtype AND oprright = t::regtype) THEN
      EXECUTE format('CREATE OPERATOR || (LEFTARG = text, RIGHTARG = %s, FUNCTION = %I)', t, fn || '_r');
    END IF;
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '||' AND oprleft = t::regtype AND oprright = 'text'::regtype) THEN
      EXECUTE format('CREATE OPERATOR || (LEFTARG = %s, RIGHTARG = text, FUNCTION = %I)', t, fn || '_l');
    END IF;
  END LOOP;
END $$;

-- + joins strings; datetime + n / - n adds days; bit columns stored as boolean compare with 1 / 0.
CREATE OR REPLACE FUNCTION tsql_concat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1 || $2 $$;
CREATE OR REPLACE FUNCTION tsql_ts_add(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 + $2 * interval '1 day' $$;
CREATE OR REPLACE FUNCTION tsql_ts_sub(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 - $2 * interval '1 day' $$;
CREATE OR REPLACE FUNCTION tsql_ts_add(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 + $2 * interval '1 day' $$;
CREATE OR REPLACE FUNCTION tsql_ts_sub(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 - $2 * interval '1 day' $$;
CREATE OR REPLACE FUNCTION tsql_bool_eq(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION tsql_bool_ne(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> ($2 <> 0) $$;
DO $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
    CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = tsql_concat);
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'timestamp'::regtype AND oprright = 'integer'::regtype) THEN
    CREATE OPERATOR + (LEFTARG = timestamp, RIGHTARG = integer, FUNCTION = tsql_ts_add);
    CREATE OPERATOR - (LEFTARG = timestamp, RIGHTARG = integer, FUNCTION = tsql_ts_sub);
    CREATE OPERATOR + (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = tsql_ts_add);
    CREATE OPERATOR - (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = tsql_ts_sub);
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '=' AND oprleft = 'boolean'::regtype AND oprright = 'integer'::regtype) THEN
    CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_bool_eq);
    CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_bool_ne);
  END IF;
END $$;

-- ISNULL(a, b): the value of a, else b converted to the type of a (as SQL Server does: '' -> 0 / 1900-01-01).
CREATE OR REPLACE FUNCTION isnull(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION isnull(integer, integer) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION isnull(bigint, bigint) RETURNS bigint LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION isnull(bigint, integer) RETURNS bigint LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION isnull(numeric, numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION isnull(double precision, double precision) RETURNS double precision LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION isnull(boolean, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION isnull(timestamp, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION isnull(uuid, uuid) RETURNS uuid LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION isnull(bytea, bytea) RETURNS bytea LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION isnull(integer, text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, coalesce(nullif(trim($2), ''), '0')::integer) $$;
CREATE OR REPLACE FUNCTION isnull(bigint, text) RETURNS bigint LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, coalesce(nullif(trim($2), ''), '0')::bigint) $$;
CREATE OR REPLACE FUNCTION isnull(timestamp, text) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, coalesce(nullif(trim($2), ''), '1900-01-01')::timestamp) $$;

-- dates and times
CREATE OR REPLACE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT localtimestamp(3) $$;
CREATE OR REPLACE FUNCTION getutcdate() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT (now() AT TIME ZONE 'utc')::timestamp(3) $$;
CREATE OR REPLACE FUNCTION sysdatetime() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT localtimestamp $$;

CREATE OR REPLACE FUNCTION tsql_unit(u text) RETURNS text LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
  CASE lower(u)
    WHEN 'year', 'yy', 'yyyy' THEN RETURN 'year';
    WHEN 'quarter', 'qq', 'q' THEN RETURN 'quarter';
    WHEN 'month', 'mm', 'm' THEN RETURN 'month';
    WHEN 'dayofyear', 'dy', 'y' THEN RETURN 'dayofyear';
    WHEN 'day', 'dd', 'd' THEN RETURN 'day';
    WHEN 'week', 'wk', 'ww' THEN RETURN 'week';
    WHEN 'weekday', 'dw', 'w' THEN RETURN 'weekday';
    WHEN 'hour', 'hh' THEN RETURN 'hour';
    WHEN 'minute', 'mi', 'n' THEN RETURN 'minute';
    WHEN 'second', 'ss', 's' THEN RETURN 'second';
    WHEN 'millisecond', 'ms' THEN RETURN 'millisecond';
    ELSE RAISE EXCEPTION '''%'' is not a recognized datepart option.', u USING ERRCODE = '22023';
  END CASE;
END $$;

-- DATEDIFF counts the unit boundaries crossed between a and b.
CREATE OR REPLACE FUNCTION datediff(unit text, a timestamp, b timestamp) RETURNS integer LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
  CASE tsql_unit(unit)
    WHEN 'year' THEN RETURN extract(year FROM b) - extract(year FROM a);
    WHEN 'quarter' THEN RETURN (extract(year FROM b) * 4 + extract(quarter FROM b)) - (extract(year FROM a) * 4 + extract(quarter FROM a));
    WHEN 'month' THEN RETURN (extract(year FROM b) * 12 + extract(month FROM b)) - (extract(year FROM a) * 12 + extract(month FROM a));
    WHEN 'day', 'dayofyear', 'weekday' THEN RETURN b::date - a::date;
    WHEN 'week' THEN RETURN ((b::date - extract(dow FROM b)::int) - (a::date - extract(dow FROM a)::int)) / 7;
    WHEN 'hour' THEN RETURN floor(extract(epoch FROM date_trunc('hour', b) - date_trunc('hour', a)) / 3600);
    WHEN 'minute' THEN RETURN floor(extract(epoch FROM date_trunc('minute', b) - date_trunc('minute', a)) / 60);
    WHEN 'second' THEN RETURN floor(extract(epoch FROM date_trunc('second', b) - date_trunc('second', a)));
    ELSE RETURN floor(extract(epoch FROM date_trunc('milliseconds', b) - date_trunc('milliseconds', a)) * 1000);
  END CASE;
END $$;
CREATE OR REPLACE FUNCTION datediff(unit text, a text, b text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT datediff(unit, a::timestamp, b::timestamp) $$;

CREATE OR REPLACE FUNCTION dateadd(unit text, n integer, d timestamp) RETURNS timestamp LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
  CASE tsql_unit(unit)
    WHEN 'year' THEN RETURN d + make_interval(years => n);
    WHEN 'quarter' THEN RETURN d + make_interval(months => 3 * n);
    WHEN 'month' THEN RETURN d + make_interval(months => n);
    WHEN 'week' THEN RETURN d + make_interval(weeks => n);
    WHEN 'hour' THEN RETURN d + make_interval(hours => n);
    WHEN 'minute' THEN RETURN d + make_interval(mins => n);
    WHEN 'second' THEN RETURN d + make_interval(secs => n);
    WHEN 'millisecond' THEN RETURN d + n * interval '1 millisecond';
    ELSE RETURN d + make_interval(days => n);
  END CASE;
END $$;
CREATE OR REPLACE FUNCTION dateadd(unit text, n integer, d text) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT dateadd(unit, n, d::timestamp) $$;

CREATE OR REPLACE FUNCTION datepart(unit text, d timestamp) RETURNS integer LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
  CASE tsql_unit(unit)
    WHEN 'dayofyear' THEN RETURN extract(doy FROM d);
    WHEN 'weekday' THEN RETURN extract(dow FROM d) + 1;
    WHEN 'week' THEN RETURN ((d::date - date_trunc('year', d)::date) + extract(dow FROM date_trunc('year', d))::int) / 7 + 1;
    WHEN 'millisecond' THEN RETURN floor(extract(milliseconds FROM d))::int % 1000;
    WHEN 'second' THEN RETURN floor(extract(second FROM d));
    ELSE RETURN date_part(tsql_unit(unit), d);
  END CASE;
END $$;
CREATE OR REPLACE FUNCTION datepart(unit text, d text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT datepart(unit, d::timestamp) $$;

CREATE OR REPLACE FUNCTION datename(unit text, d timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql_unit(unit) WHEN 'month' THEN to_char(d, 'FMMonth') WHEN 'weekday' THEN to_char(d, 'FMDay')
         ELSE datepart(unit, d)::text END $$;
CREATE OR REPLACE FUNCTION datename(unit text, d text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT datename(unit, d::timestamp) $$;

CREATE OR REPLACE FUNCTION year(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(year FROM d)::int $$;
CREATE OR REPLACE FUNCTION month(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(month FROM d)::int $$;
CREATE OR REPLACE FUNCTION day(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(day FROM d)::int $$;
CREATE OR REPLACE FUNCTION year(d text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(year FROM d::timestamp)::int $$;
CREATE OR REPLACE FUNCTION month(d text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(month FROM d::timestamp)::int $$;
CREATE OR REPLACE FUNCTION day(d text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(day FROM d::timestamp)::int $$;

CREATE OR REPLACE FUNCTION isdate(v text) RETURNS integer LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
  PERFORM v::timestamp; RETURN CASE WHEN v IS NULL THEN 0 ELSE 1 END;
EXCEPTION WHEN others THEN RETURN 0;
END $$;

-- CONVERT(varchar, x, style): the stand-in rewrites CONVERT to a string type into tsql_str(x, style).
CREATE OR REPLACE FUNCTION tsql_str(v timestamp, style integer DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE coalesce(style, 0)
    WHEN 1 THEN to_char(v, 'MM/DD/YY')      WHEN 101 THEN to_char(v, 'MM/DD/YYYY')
    WHEN 2 THEN to_char(v, 'YY.MM.DD')      WHEN 102 THEN to_char(v, 'YYYY.MM.DD')
    WHEN 3 THEN to_char(v, 'DD/MM/YY')      WHEN 103 THEN to_char(v, 'DD/MM/YYYY')
    WHEN 4 THEN to_char(v, 'DD.MM.YY')      WHEN 104 THEN to_char(v, 'DD.MM.YYYY')
    WHEN 5 THEN to_char(v, 'DD-MM-YY')      WHEN 105 THEN to_char(v, 'DD-MM-YYYY')
    WHEN 8 THEN to_char(v, 'HH24:MI:SS')    WHEN 108 THEN to_char(v, 'HH24:MI:SS')   WHEN 24 THEN to_char(v, 'HH24:MI:SS')
    WHEN 10 THEN to_char(v, 'MM-DD-YY')     WHEN 110 THEN to_char(v, 'MM-DD-YYYY')
    WHEN 11 THEN to_char(v, 'YY/MM/DD')     WHEN 111 THEN to_char(v, 'YYYY/MM/DD')
    WHEN 12 THEN to_char(v, 'YYMMDD')       WHEN 112 THEN to_char(v, 'YYYYMMDD')
    WHEN 20 THEN to_char(v, 'YYYY-MM-DD HH24:MI:SS')    WHEN 120 THEN to_char(v, 'YYYY-MM-DD HH24:MI:SS')
    WHEN 21 THEN to_char(v, 'YYYY-MM-DD HH24:MI:SS.MS') WHEN 121 THEN to_char(v, 'YYYY-MM-DD HH24:MI:SS.MS')
    WHEN 25 THEN to_char(v, 'YYYY-MM-DD HH24:MI:SS.MS')
    WHEN 23 THEN to_char(v, 'YYYY-MM-DD')
    WHEN 126 THEN to_char(v, 'YYYY-MM-DD"T"HH24:MI:SS.MS') WHEN 127 THEN to_char(v, 'YYYY-MM-DD"T"HH24:MI:SS.MS')
    ELSE to_char(v, 'Mon ') || lpad(extract(day FROM v)::text, 2) || to_char(v, ' YYYY ')
         || lpad(to_char(v, 'FMHH12'), 2) || to_char(v, ':MIAM')
  END $$;
CREATE OR REPLACE FUNCTION tsql_str(v timestamptz, style integer DEFAULT 0) RETURNS text LANGUAGE sql STABLE AS $$ SELECT tsql_str(v::timestamp, style) $$;
CREATE OR REPLACE FUNCTION tsql_str(v date, style integer DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT tsql_str(v::timestamp, style) $$;
CREATE OR REPLACE FUNCTION tsql_str(v text, style integer DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT v $$;

-- strings
CREATE OR REPLACE FUNCTION len(s text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim(s, ' ')) $$;
CREATE OR REPLACE FUNCTION datalength(s text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT octet_length(s) $$;
CREATE OR REPLACE FUNCTION charindex(needle text, hay text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT position(lower(needle) IN lower(hay)) $$;
CREATE OR REPLACE FUNCTION charindex(needle text, hay text, start integer) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN coalesce(start, 1) <= 1 THEN position(lower(needle) IN lower(hay))
              WHEN position(lower(needle) IN lower(substr(hay, start))) = 0 THEN 0
              ELSE position(lower(needle) IN lower(substr(hay, start))) + start - 1 END $$;
CREATE OR REPLACE FUNCTION replicate(s text, n integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT repeat(s, n) $$;
CREATE OR REPLACE FUNCTION space(n integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT repeat(' ', n) $$;
CREATE OR REPLACE FUNCTION stuff(s text, start integer, n integer, ins text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN start < 1 OR start > length(s) THEN NULL ELSE overlay(s PLACING coalesce(ins, '') FROM start FOR n) END $$;
CREATE OR REPLACE FUNCTION str(v double precision, len integer DEFAULT 10, decimals integer DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN length(round(v::numeric, decimals)::text) > len THEN repeat('*', len) ELSE lpad(round(v::numeric, decimals)::text, len) END $$;
CREATE OR REPLACE FUNCTION isnumeric(s text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN s ~ '^\s*[-+]?([0-9]+\.?[0-9]*|\.[0-9]+)([eE][-+]?[0-9]+)?\s*$' THEN 1 ELSE 0 END $$;

-- numbers
CREATE OR REPLACE FUNCTION round(v double precision, n integer) RETURNS double precision LANGUAGE sql IMMUTABLE AS $$ SELECT round(v::numeric, n)::double precision $$;
CREATE OR REPLACE FUNCTION round(v numeric, n integer, f integer) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN f <> 0 THEN trunc(v, n) ELSE round(v, n) END $$;

-- NEWID(), @@IDENTITY / SCOPE_IDENTITY() (the last value a sequence gave in this session, NULL before any)
CREATE OR REPLACE FUNCTION newid() RETURNS uuid LANGUAGE sql VOLATILE AS $$ SELECT gen_random_uuid() $$;
CREATE OR REPLACE FUNCTION tsql_identity() RETURNS bigint LANGUAGE plpgsql VOLATILE AS $$
BEGIN
  RETURN lastval();
EXCEPTION WHEN others THEN RETURN NULL;
END $$;

-- A procedure argument declared tsql_text receives T-SQL (a query or an ORDER BY list): the stand-in rewrites
-- it into PostgreSQL before the call, so the procedure can EXECUTE it.
DO $$ BEGIN CREATE DOMAIN tsql_text AS text; EXCEPTION WHEN duplicate_object THEN NULL; END $$;

-- master.dbo.spt_values (type 'p': the numbers 0..2047)
CREATE OR REPLACE VIEW spt_values AS
  SELECT NULL::varchar(35) AS name, g AS number, 'p'::varchar(3) AS type, NULL::int AS low, NULL::int AS high, 0 AS status
    FROM generate_series(0, 2047) g;
