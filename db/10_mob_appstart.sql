-- Group 1: app start and reference data (mobile). Extended by group 1's helper.

-- App builds the service knows, per platform. status: 1 allow, 2 allow with partial, 3 critical
-- (must update). A build not listed gets no row ("Invalid version").
create table build_version (
  ccode int not null references company,
  platform text not null,                  -- ANDROID / IOS (the request's platformVer)
  build_ver text not null,                 -- the request's buildVer
  status smallint not null,
  url text,                                -- store page to update from
  fail_status text, fail_message text,
  redirection text,                        -- 1: send the user to url
  ip_check text, ip_check_url text,
  primary key (ccode, platform, build_ver)
);

insert into build_version (ccode, platform, build_ver, status, url, fail_status, fail_message, redirection, ip_check, ip_check_url) values
(100, 'ANDROID', '1.2.0', 1, 'https://play.google.com/store/apps/details?id=com.ixbe.remit', '0', '', '0', '0', ''),
(100, 'ANDROID', '1.1.0', 2, 'https://play.google.com/store/apps/details?id=com.ixbe.remit', '0', 'A new version of the app is available.', '1', '0', ''),
(100, 'ANDROID', '1.0.0', 3, 'https://play.google.com/store/apps/details?id=com.ixbe.remit', '1', 'This version is no longer supported. Please update the app.', '1', '0', ''),
(100, 'IOS', '1.2.0', 1, 'https://apps.apple.com/app/ixbe-remit/id1000000001', '0', '', '0', '0', ''),
(100, 'IOS', '1.1.0', 2, 'https://apps.apple.com/app/ixbe-remit/id1000000001', '0', 'A new version of the app is available.', '1', '0', ''),
(100, 'IOS', '1.0.0', 3, 'https://apps.apple.com/app/ixbe-remit/id1000000001', '1', 'This version is no longer supported. Please update the app.', '1', '0', '');

-- CheckBuildVersion (Mobile_TORNENO_DAL.fetchBuildVersion): the build's row as the BuildVer model.
create or replace function spmob_getbuildver(ccode int, bver text default null, pver text default null,
  deviceid text default null, mobmodel text default null, mobversion text default null)
returns table ("URL" text, "Status" text, "FailStatus" text, "FailMessage" text, "Redirection" text,
               "Ipcheck" text, "IPCheckURL" text)
language sql stable as $$
  select b.url, b.status::text, b.fail_status, b.fail_message, b.redirection, b.ip_check, b.ip_check_url
    from build_version b
   where b.ccode = spmob_getbuildver.ccode
     and b.build_ver = btrim(spmob_getbuildver.bver)
     and upper(b.platform) = upper(btrim(spmob_getbuildver.pver))
$$;
