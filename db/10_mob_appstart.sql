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

-- Registration lists only this group reads (the rest are core lookups)
insert into lookup (ccode, kind, code, name, sort) values
(100, 'SUBSPONSOR', 1, 'Main Contractor', 1),
(100, 'SUBSPONSOR', 2, 'Sub Contractor', 2),
(100, 'SUBSPONSOR', 3, 'Manpower Agency', 3)
on conflict do nothing;

-- Terms and conditions the app shows, per type (the request's type: REG on registering, REMIT on sending)
create table term_condition (
  ccode int not null references company,
  type text not null,
  description text not null,
  primary key (ccode, type)
);

insert into term_condition (ccode, type, description) values
(100, 'REG', 'By registering you confirm that the details and documents you give are true and your own. IXBE Exchange keeps them as Qatar Central Bank rules require and may ask for more documents.'),
(100, 'REMIT', 'Transfers are paid out in the currency and to the account you choose. The rate and charge shown before you confirm apply. A transfer can be cancelled only before it is paid out.');

-- Beneficiary form fields per delivery type (FetchParameter). section: 1 personal, 2 ID, 3 account
create table bene_field (
  ccode int not null references company,
  deltype int not null,
  section smallint not null,
  fld_id text not null,
  fld_ctrl text not null,                  -- TEXT, DATE, LIST
  fld_nme text not null,
  visible boolean not null,
  mandatory boolean not null,
  sort int not null default 0,
  primary key (ccode, deltype, fld_id)
);

insert into bene_field (ccode, deltype, section, fld_id, fld_ctrl, fld_nme, visible, mandatory, sort)
select 100, d.deltype, f.section, f.fld_id, f.fld_ctrl, f.fld_nme,
       f.section <> 3 or d.deltype = 1, f.mandatory and (f.section <> 3 or d.deltype = 1), f.sort
  from (values (1), (2)) d (deltype),
       (values (1, 'FIRSTNAME', 'TEXT', 'First Name', true, 1),
               (1, 'MIDDLENAME', 'TEXT', 'Middle Name', false, 2),
               (1, 'LASTNAME', 'TEXT', 'Last Name', true, 3),
               (1, 'MOBILE', 'TEXT', 'Mobile Number', true, 4),
               (1, 'ADDRESS', 'TEXT', 'Address', false, 5),
               (1, 'NATIONALITY', 'LIST', 'Nationality', false, 6),
               (1, 'RELATION', 'LIST', 'Relationship', true, 7),
               (2, 'IDTYPE', 'LIST', 'ID Type', false, 8),
               (2, 'IDNO', 'TEXT', 'ID Number', false, 9),
               (2, 'IDEXPIRY', 'DATE', 'ID Expiry Date', false, 10),
               (3, 'BANK', 'LIST', 'Bank', true, 11),
               (3, 'BRANCH', 'LIST', 'Branch', true, 12),
               (3, 'ACCOUNTNO', 'TEXT', 'Account Number', true, 13),
               (3, 'ACCTYPE', 'LIST', 'Account Type', false, 14)) f (section, fld_id, fld_ctrl, fld_nme, mandatory, sort);

-- Branches of the EzeRemit banks per transfer mode, as EzeRemit lists them (UpdateEzrBranches keeps
-- them up to date); to start with, the listed branches of each bank for each of its transfer modes.
create table ezr_branch (
  ccode int not null references company,
  bank_id int not null references bank,
  transfer_mode text not null,
  branch_code text not null,               -- BRCODE (the IFSC in India)
  name text not null,
  state text, district text,               -- names, as EzeRemit gives them
  primary key (ccode, bank_id, transfer_mode, branch_code)
);

insert into ezr_branch (ccode, bank_id, transfer_mode, branch_code, name, state, district)
select bb.ccode, bb.bank_id, tm.mode_code, bb.branch_code, bb.name, s.name, d.name
  from bank_branch bb
  join transfer_mode tm on tm.ccode = bb.ccode and tm.bank_id = bb.bank_id
  left join state s on s.state_id = bb.state_id
  left join district d on d.district_id = bb.district_id;

-- FetchTermCondition: the terms of the given type (the first type when none is given)
create or replace function spmob_gettermcon(ccode int, type text default null)
returns table ("Description" text, "Type" text)
language sql stable as $$
  select t.description, t.type from term_condition t
   where t.ccode = spmob_gettermcon.ccode
     and (nullif(btrim(spmob_gettermcon.type), '') is null or t.type = upper(btrim(spmob_gettermcon.type)))
   order by t.type limit 1
$$;

-- SpnosorList: sponsors (type 2: sub-sponsors) whose name contains the given text
create or replace function spob_bindsponsor(ccode int, type int default 1, sponsorname text default null)
returns table ("sponsorCode" text, "sponsorName" text)
language sql stable as $$
  select l.code::text, l.name from lookup l
   where l.ccode = spob_bindsponsor.ccode and l.status = 1
     and l.kind = case when spob_bindsponsor.type = 2 then 'SUBSPONSOR' else 'SPONSOR' end
     and l.name ilike '%' || coalesce(btrim(spob_bindsponsor.sponsorname), '') || '%'
   order by l.sort
$$;

-- FetchContactus: the company's contact details as one text
create or replace function spmob_contactus()
returns table (conatctus text)
language sql stable as $$
  select concat_ws(E'\n', c.name, c.address, 'Phone: ' || c.phone, 'Email: ' || c.email, 'Website: ' || c.website)
    from company c where c.ccode = 100
$$;

-- FetchRegistrationRequest: the registration lists, one result set each
create or replace function spmob_reg_getnationalityandid(ccode int) returns setof refcursor
language plpgsql as $$
declare t0 refcursor; t1 refcursor; t2 refcursor; t3 refcursor; t4 refcursor;
        t5 refcursor; t6 refcursor; t7 refcursor; t8 refcursor; t9 refcursor;
begin
  open t0 for select c.cou_code::text as "CODE", c.nationality as "COUNME", c.status::text as "STATUS",
                     chr(127397 + ascii(substr(c.cou_code, 1, 1))) || chr(127397 + ascii(substr(c.cou_code, 2, 1))) as "FLAG"
                from country c where c.status = 1 order by c.nationality;
  return next t0;
  open t1 for select l.code::text as "CODE", l.name as "IDNAME" from lookup l
               where l.ccode = spmob_reg_getnationalityandid.ccode and l.kind = 'IDTYPE' and l.status = 1 order by l.sort;
  return next t1;
  open t2 for select l.code::text as "SOICode", l.name as "SOIName", l.status::text as "Status" from lookup l
               where l.ccode = spmob_reg_getnationalityandid.ccode and l.kind = 'SOI' and l.status = 1 order by l.sort;
  return next t2;
  open t3 for select l.code::text as "ProfCode", l.name as "ProfName" from lookup l
               where l.ccode = spmob_reg_getnationalityandid.ccode and l.kind = 'PROF' and l.status = 1 order by l.sort;
  return next t3;
  open t4 for select l.code::text as "IncomeCode", l.name as "IncomeName" from lookup l
               where l.ccode = spmob_reg_getnationalityandid.ccode and l.kind = 'INCOME' and l.status = 1 order by l.sort;
  return next t4;
  open t5 for select l.code::text as "SponsorCode", l.name as "SponsorName" from lookup l
               where l.ccode = spmob_reg_getnationalityandid.ccode and l.kind = 'SPONSOR' and l.status = 1 order by l.sort;
  return next t5;
  open t6 for select l.code::text as "SubSponsorCode", l.name as "SubSponsorName" from lookup l
               where l.ccode = spmob_reg_getnationalityandid.ccode and l.kind = 'SUBSPONSOR' and l.status = 1 order by l.sort;
  return next t6;
  open t7 for select c.cou_code::text as "CountryIssueCode", c.name as "CountryIssueName"
                from country c where c.status = 1 order by c.name;
  return next t7;
  open t8 for select l.code::text as "CODE", l.name as "POTNME", l.status::text as "STATUS" from lookup l
               where l.ccode = spmob_reg_getnationalityandid.ccode and l.kind = 'POT' and l.status = 1 order by l.sort;
  return next t8;
  open t9 for select l.code::text as relcode, l.name as relname from lookup l
               where l.ccode = spmob_reg_getnationalityandid.ccode and l.kind = 'RELATION' and l.status = 1 order by l.sort;
  return next t9;
end $$;

-- FetchMobileBranch: the company's own branches
create or replace function spmob_branchlocator(ccode int) returns setof refcursor
language plpgsql as $$
declare t0 refcursor;
begin
  open t0 for select b.br_code::text as "CODE", b.name as "BRNAME", coalesce(b.address, '') as "BRADDR"
                from company_branch b where b.ccode = spmob_branchlocator.ccode and b.status = 1 order by b.br_code;
  return next t0;
end $$;

-- Bank branches as the branch lists show them
create or replace function bank_branch_rows(p_ccode int)
returns table ("BANKNAME" text, "BANKCODE" text, "BRNAME" text, "BRCODE" text, "BRPHONE" text, "SWIFTCODE" text,
               "BRADDRESS" text, "BANKID" text, "BRANCHID" text, "ROUTECODE" text, "ROUTETYPE" text, "BBMACCNOLEN" text,
               cou_code text, bank_id int, state_id int, district_id int)
language sql stable as $$
  select b.name, b.bank_code, bb.name, bb.branch_code, coalesce(bb.phone, ''), coalesce(bb.swift, b.swift, ''),
         coalesce(bb.address, ''), b.bank_id::text, bb.branch_id::text, coalesce(bb.route_code, ''),
         coalesce(bb.route_type::text, ''), coalesce(b.acc_no_len::text, ''),
         b.cou_code::text, b.bank_id, bb.state_id, bb.district_id
    from bank_branch bb join bank b on b.bank_id = bb.bank_id
   where bb.ccode = p_ccode and bb.status = 1 and b.status = 1
$$;

-- FetchUBLBranchList: branches of the given bank (of UBL when none is given) in the country, by name
create or replace function spmob_fillublbranchbybank(ccode int, cou text default null, bnkcode text default null,
  brname text default null)
returns table ("BANKNAME" text, "BANKCODE" text, "BRNAME" text, "BRCODE" text, "BRPHONE" text, "SWIFTCODE" text,
               "BRADDRESS" text, "BANKID" text, "BRANCHID" text, "ROUTECODE" text, "ROUTETYPE" text, "BBMACCNOLEN" text)
language sql stable as $$
  select r."BANKNAME", r."BANKCODE", r."BRNAME", r."BRCODE", r."BRPHONE", r."SWIFTCODE", r."BRADDRESS", r."BANKID",
         r."BRANCHID", r."ROUTECODE", r."ROUTETYPE", r."BBMACCNOLEN"
    from bank_branch_rows(spmob_fillublbranchbybank.ccode) r
   where r.cou_code = upper(btrim(spmob_fillublbranchbybank.cou))
     and case when nullif(btrim(spmob_fillublbranchbybank.bnkcode), '') is null then r."BANKCODE" = 'UBL'
              else r.bank_id = btrim(spmob_fillublbranchbybank.bnkcode)::int end
     and r."BRNAME" ilike '%' || coalesce(btrim(spmob_fillublbranchbybank.brname), '') || '%'
   order by r."BRNAME"
$$;

-- FetchBranchListByBank: the bank's branches, narrowed by IFSC/SWIFT/branch code, name, state, district
create or replace function spmob_fillbenbranchbycou(ccode int, cou text default null, cur text default null,
  devtype text default null, swiftcode text default null, bnkcode text default null, brname text default null,
  state text default null, district text default null)
returns table ("BANKNAME" text, "BANKCODE" text, "BRNAME" text, "BRCODE" text, "BRPHONE" text, "SWIFTCODE" text,
               "BRADDRESS" text, "BANKID" text, "BRANCHID" text, "ROUTECODE" text, "ROUTETYPE" text, "BBMACCNOLEN" text)
language sql stable as $$
  select r."BANKNAME", r."BANKCODE", r."BRNAME", r."BRCODE", r."BRPHONE", r."SWIFTCODE", r."BRADDRESS", r."BANKID",
         r."BRANCHID", r."ROUTECODE", r."ROUTETYPE", r."BBMACCNOLEN"
    from bank_branch_rows(spmob_fillbenbranchbycou.ccode) r
   where r.cou_code = upper(btrim(spmob_fillbenbranchbycou.cou))
     and exists (select 1 from product p
                  where p.ccode = spmob_fillbenbranchbycou.ccode and p.cou_code = r.cou_code and p.status = 1
                    and (nullif(btrim(spmob_fillbenbranchbycou.cur), '') is null or p.cur_code = upper(btrim(spmob_fillbenbranchbycou.cur)))
                    and (nullif(btrim(spmob_fillbenbranchbycou.devtype), '') is null or p.deltype = btrim(spmob_fillbenbranchbycou.devtype)::int))
     and (nullif(btrim(spmob_fillbenbranchbycou.bnkcode), '') is null or r.bank_id = btrim(spmob_fillbenbranchbycou.bnkcode)::int)
     and (nullif(btrim(spmob_fillbenbranchbycou.swiftcode), '') is null
          or upper(btrim(spmob_fillbenbranchbycou.swiftcode)) in (upper(r."ROUTECODE"), upper(r."BRCODE"), upper(r."SWIFTCODE")))
     and r."BRNAME" ilike '%' || coalesce(btrim(spmob_fillbenbranchbycou.brname), '') || '%'
     and (nullif(btrim(spmob_fillbenbranchbycou.state), '') is null or r.state_id = btrim(spmob_fillbenbranchbycou.state)::int)
     and (nullif(btrim(spmob_fillbenbranchbycou.district), '') is null or r.district_id = btrim(spmob_fillbenbranchbycou.district)::int)
   order by r."BANKNAME", r."BRNAME"
$$;

-- FetchParameter: for the product, whether bank and branch are typed by hand (no list for its
-- country), the beneficiary form fields of its delivery type, and the account types
create or replace function spmob_fetchbeneficiaryparams(ccode int, dcou text default null, curr text default null,
  delvtype text default null, prodid int default null, deviceid text default null) returns setof refcursor
language plpgsql as $$
declare t0 refcursor; t1 refcursor; t2 refcursor; t3 refcursor; t4 refcursor; v_deltype int;
begin
  select p.deltype into v_deltype from product p
   where p.ccode = spmob_fetchbeneficiaryparams.ccode and p.product_code = spmob_fetchbeneficiaryparams.prodid;
  v_deltype := coalesce(v_deltype, nullif(btrim(spmob_fetchbeneficiaryparams.delvtype), '')::int);
  open t0 for select p.product_code::text as "Code",
                     case when exists (select 1 from bank b where b.ccode = p.ccode and b.cou_code = p.cou_code and b.status = 1)
                          then '0' else '1' end as "ISBANKEDIT",
                     case when exists (select 1 from bank_branch bb join bank b on b.bank_id = bb.bank_id
                                        where b.ccode = p.ccode and b.cou_code = p.cou_code and bb.status = 1)
                          then '0' else '1' end as "ISBREDIT"
                from product p
               where p.ccode = spmob_fetchbeneficiaryparams.ccode and p.product_code = spmob_fetchbeneficiaryparams.prodid;
  return next t0;
  open t1 for select f.fld_id as "FLD_ID", f.fld_ctrl as "FLD_CTRL", f.fld_nme as "FLD_NME",
                     f.visible::int::text as "VBEN_FLAG", f.mandatory::int::text as "MBEN_FLAG"
                from bene_field f where f.ccode = spmob_fetchbeneficiaryparams.ccode and f.deltype = v_deltype and f.section = 1
               order by f.sort;
  return next t1;
  open t2 for select f.fld_id as "FLD_ID", f.fld_ctrl as "FLD_CTRL", f.fld_nme as "FLD_NME",
                     f.visible::int::text as "VBEN_FLAG", f.mandatory::int::text as "MBEN_FLAG"
                from bene_field f where f.ccode = spmob_fetchbeneficiaryparams.ccode and f.deltype = v_deltype and f.section = 2
               order by f.sort;
  return next t2;
  open t3 for select f.fld_id as "FLD_ID", f.fld_ctrl as "FLD_CTRL", f.fld_nme as "FLD_NME",
                     f.visible::int::text as "VBEN_FLAG", f.mandatory::int::text as "MBEN_FLAG"
                from bene_field f where f.ccode = spmob_fetchbeneficiaryparams.ccode and f.deltype = v_deltype and f.section = 3
               order by f.sort;
  return next t3;
  open t4 for select l.code::text as "CODE", l.name as "NME" from lookup l
               where l.ccode = spmob_fetchbeneficiaryparams.ccode and l.kind = 'ACCTYPE' and l.status = 1 order by l.sort;
  return next t4;
end $$;

-- FetchProductList: the products for the destination country, currency and delivery type
create or replace function spmob_getproductbycurrency(ccode int, currency text default null, country text default null,
  deltype int default null)
returns table ("prodCode" text, "couName" text, "currName" text, "devlryType" text, "couCode" text, "curCode" text,
               "devlryCode" text, "MinMobLimit" text, "MaxMobLimit" text, "devlryName" text, "CorrBankCode" text,
               "LCAmountSearch" text, "FCAmountSearch" text, "RateBit" text)
language sql stable as $$
  select p.product_code::text, c.name, cu.name, coalesce(l.name, ''), p.cou_code::text, p.cur_code::text,
         p.deltype::text, p.min_amount::text, p.max_amount::text, p.name, '',
         '1', (r.cur_code is not null)::int::text, (r.cur_code is not null)::int::text
    from product p
    join country c on c.cou_code = p.cou_code
    join currency cu on cu.cur_code = p.cur_code
    left join lookup l on l.ccode = p.ccode and l.kind = 'DELTYPE' and l.code = p.deltype
    left join exchange_rate r on r.ccode = p.ccode and r.cur_code = p.cur_code and r.status = 1
   where p.ccode = spmob_getproductbycurrency.ccode and p.status = 1
     and p.cur_code = upper(btrim(spmob_getproductbycurrency.currency))
     and p.cou_code = upper(btrim(spmob_getproductbycurrency.country))
     and p.deltype = spmob_getproductbycurrency.deltype
   order by p.product_code
$$;

-- FetchBankListByCou: the banks of the country (of the product's country when a product is given)
create or replace function spmob_fillbankbycou(ccode int, cou text default null, product int default 0)
returns table ("CODE" text, "BANKNAME" text, "ACCNOLEN" text, "KESMPESAVisibilty" text)
language sql stable as $$
  select b.bank_id::text, b.name, coalesce(b.acc_no_len::text, ''), (b.cou_code = 'KE')::int::text
    from bank b
   where b.ccode = spmob_fillbankbycou.ccode and b.status = 1
     and b.cou_code = upper(btrim(spmob_fillbankbycou.cou))
     and (coalesce(spmob_fillbankbycou.product, 0) = 0
          or exists (select 1 from product p where p.product_code = spmob_fillbankbycou.product
                        and p.ccode = b.ccode and p.cou_code = b.cou_code and p.status = 1))
   order by b.name
$$;

-- FetchStateListByBank: the states where the bank has branches
create or replace function spmob_fillstate(st_ccode int, bbm_code text default null)
returns table ("CDE" text, "NME" text, "Status" text)
language sql stable as $$
  select s.state_id::text, s.name, s.status::text from state s
   where s.ccode = spmob_fillstate.st_ccode and s.status = 1
     and exists (select 1 from bank_branch bb where bb.state_id = s.state_id and bb.status = 1
                    and bb.bank_id = nullif(btrim(spmob_fillstate.bbm_code), '')::int)
   order by s.name
$$;

-- FetchDistListByState: the districts of the state (where the bank has branches, when a bank is given)
create or replace function spmob_filldistrict(dst_ccode int, dst_st text default null, bankid text default null)
returns table ("CDE" text, "NME" text, "Status" text)
language sql stable as $$
  select d.district_id::text, d.name, d.status::text from district d
   where d.ccode = spmob_filldistrict.dst_ccode and d.status = 1
     and d.state_id = nullif(btrim(spmob_filldistrict.dst_st), '')::int
     and (nullif(btrim(spmob_filldistrict.bankid), '') is null
          or exists (select 1 from bank_branch bb where bb.district_id = d.district_id and bb.status = 1
                        and bb.bank_id = btrim(spmob_filldistrict.bankid)::int))
   order by d.name
$$;

-- FetchTransferMode: the transfer modes the bank takes
create or replace function spmob_filltransfermode(ccode int, cou text default null, bank int default null)
returns table ("CODE" text)
language sql stable as $$
  select t.mode_code from transfer_mode t join bank b on b.bank_id = t.bank_id
   where t.ccode = spmob_filltransfermode.ccode and t.status = 1
     and t.bank_id = spmob_filltransfermode.bank
     and b.cou_code = upper(btrim(spmob_filltransfermode.cou))
   order by t.mode_code
$$;

-- FetchEZRBranchListByBank: the EzeRemit branches of the bank for the transfer mode, by name or code
create or replace function spmob_ezrfillbenbranchbycou(cou text default null, cur text default null,
  transfermode text default null, bnkcode int default null, brname text default null)
returns table ("BANKNAME" text, "BANKCODE" text, "BANKASSIGNCODE" text, "BRNAME" text, "BRCODE" text,
               "BRSTATE" text, "BRDISTRICT" text)
language sql stable as $$
  select b.name, b.bank_id::text, b.bank_code, e.name, e.branch_code, coalesce(e.state, ''), coalesce(e.district, '')
    from ezr_branch e join bank b on b.bank_id = e.bank_id
   where e.ccode = 100
     and b.cou_code = upper(btrim(spmob_ezrfillbenbranchbycou.cou))
     and (nullif(btrim(spmob_ezrfillbenbranchbycou.cur), '') is null
          or exists (select 1 from product p where p.ccode = e.ccode and p.cou_code = b.cou_code
                        and p.cur_code = upper(btrim(spmob_ezrfillbenbranchbycou.cur)) and p.status = 1))
     and e.bank_id = spmob_ezrfillbenbranchbycou.bnkcode
     and (nullif(btrim(spmob_ezrfillbenbranchbycou.transfermode), '') is null
          or e.transfer_mode = upper(btrim(spmob_ezrfillbenbranchbycou.transfermode)))
     and (e.name ilike '%' || coalesce(btrim(spmob_ezrfillbenbranchbycou.brname), '') || '%'
          or e.branch_code ilike btrim(spmob_ezrfillbenbranchbycou.brname))
   order by e.name
$$;

-- GetEzeRemitBankData: the banks whose transfer modes the EzeRemit scheduler fetches
-- (banks of the countries with a bank transfer product), with what UpdateEzrTransferModes takes
create or replace function spmob_fetchezeremittransfermode()
returns table ("Country" text, "Currency" text, "BankCode" bigint, "BankAssignCode" text, "BankName" text)
language sql stable as $$
  select distinct b.cou_code::text, p.cur_code::text, b.bank_id::bigint, b.bank_code, b.name
    from bank b join product p on p.ccode = b.ccode and p.cou_code = b.cou_code and p.deltype = 1 and p.status = 1
   where b.ccode = 100 and b.status = 1
   order by 1, 3
$$;

-- GetEzeRemitBankTransferModeData: each bank and transfer mode whose branches the scheduler fetches,
-- with what UpdateEzrBranches takes
create or replace function spmob_fetchezeremitbranchdata()
returns table ("Country" text, "Currency" text, "BankCode" bigint, "BankAssignCode" text, "TransferMode" text)
language sql stable as $$
  select distinct b.cou_code::text, p.cur_code::text, b.bank_id::bigint, b.bank_code, t.mode_code
    from bank b
    join product p on p.ccode = b.ccode and p.cou_code = b.cou_code and p.deltype = 1 and p.status = 1
    join transfer_mode t on t.ccode = b.ccode and t.bank_id = b.bank_id and t.status = 1
   where b.ccode = 100 and b.status = 1
   order by 1, 3, 5
$$;

-- UpdateEzrTransferModes: the bank's transfer modes become those given (XML rows <dtDetails CODE="" NAME=""/>)
create or replace function spmob_updateezeremittransfermode(country text default null, currency text default null,
  bankcode bigint default null, bankassigncode text default null, xmltransferdata text default null)
returns table ("CODE" text)
language plpgsql as $$
declare v_ccode int;
begin
  select b.ccode into v_ccode from bank b
   where b.bank_id = spmob_updateezeremittransfermode.bankcode and b.cou_code = upper(btrim(spmob_updateezeremittransfermode.country));
  if v_ccode is null then return; end if;
  delete from transfer_mode t where t.ccode = v_ccode and t.bank_id = spmob_updateezeremittransfermode.bankcode;
  return query
  insert into transfer_mode (ccode, bank_id, mode_code, name)
  select distinct on (upper(btrim(x.code))) v_ccode, spmob_updateezeremittransfermode.bankcode, upper(btrim(x.code)),
         coalesce(nullif(btrim(x.name), ''), upper(btrim(x.code)))
    from xmltable('/NewDataSet/dtDetails' passing xmlparse(document spmob_updateezeremittransfermode.xmltransferdata)
                  columns code text path '@CODE', name text path '@NAME') x
   where nullif(btrim(x.code), '') is not null
  returning mode_code;
end $$;

-- UpdateEzrBranches: the bank's branches for the transfer mode become those given
-- (XML rows <dtDetails BRCODE="" BRNAME="" BRSTATE="" BRDISTRICT=""/>, built from the scheduler's JSON)
create or replace function spmob_updateezeremitbranches(country text default null, currency text default null,
  bankcode bigint default null, bankassigncode text default null, transfermode text default null,
  xmlbranchdata text default null)
returns table ("BRCODE" text)
language plpgsql as $$
declare v_ccode int;
begin
  select b.ccode into v_ccode from bank b
   where b.bank_id = spmob_updateezeremitbranches.bankcode and b.cou_code = upper(btrim(spmob_updateezeremitbranches.country));
  if v_ccode is null then return; end if;
  delete from ezr_branch e where e.ccode = v_ccode and e.bank_id = spmob_updateezeremitbranches.bankcode
     and e.transfer_mode = upper(btrim(spmob_updateezeremitbranches.transfermode));
  return query
  insert into ezr_branch (ccode, bank_id, transfer_mode, branch_code, name, state, district)
  select distinct on (btrim(x.brcode)) v_ccode, spmob_updateezeremitbranches.bankcode,
         upper(btrim(spmob_updateezeremitbranches.transfermode)), btrim(x.brcode), btrim(x.brname),
         nullif(btrim(x.brstate), ''), nullif(btrim(x.brdistrict), '')
    from xmltable('/NewDataSet/dtDetails' passing xmlparse(document spmob_updateezeremitbranches.xmlbranchdata)
                  columns brcode text path '@BRCODE', brname text path '@BRNAME', brstate text path '@BRSTATE',
                          brdistrict text path '@BRDISTRICT') x
   where nullif(btrim(x.brcode), '') is not null and nullif(btrim(x.brname), '') is not null
  returning branch_code;
end $$;
