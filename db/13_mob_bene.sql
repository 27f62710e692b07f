-- Group 4: a mobile customer's beneficiaries (FetchBeneficiaryList, AddBeneficiary, UpdateBeneficiary,
-- DeleteBeneficiary, VerifyOTPWithBene, ResendOTPWithBene). Tables: core beneficiary, otp (purpose
-- BENE, ref = bene_id), customer. A beneficiary is added with status 0 and an OTP, becomes 1 when the
-- OTP is verified and 9 when deleted; the list shows statuses 0 and 1.

-- AddBeneficiary / UpdateBeneficiary (Mobile_TORNENO_DAL.InsertBeneficiary / UpdateBeneficiary, @Operation
-- insert / update): AddBeneficiaryResponse. SucessFlag 1 saved, 3 already exists (same customer, product,
-- name and account), 0 no such customer or beneficiary. An insert answers the OTP that VerifyOTPWithBene checks.
create or replace function spmob_beneins_v6(ccode int, ben_rem int, operation text,
  ben_slno int default null, ben_dcou text default null, ben_ttprod text default null, ben_ttcurr text default null,
  ben_deltype text default null, ben_prefix text default null, ben_fname text default null,
  ben_mname text default null, ben_lname text default null, ben_faname text default null,
  ben_altbene text default null, ben_dob text default null, ben_mob text default null, ben_phone text default null,
  ben_email text default null, ben_potrf text default null, ben_idtyp int default null, ben_idref text default null,
  ben_idpliss text default null, ben_ididt text default null, ben_idedt text default null,
  ben_pradd text default null, ben_city text default null, ben_street text default null,
  ben_zipcode text default null, ben_nat text default null, ben_ddaccno text default null,
  ben_ddbbankc int default null, ben_ddbbrc int default null, ben_swift text default null,
  ben_routtype text default null, ben_routcode text default null, ben_ddbbad1 text default null,
  ben_ddbbad2 text default null, ben_intbank1 text default null, ben_intbank2 text default null,
  ben_ltrdate text default null, ben_ltrref text default null, ben_rmrk text default null,
  ben_madeby int default null, ben_cstat text default null, ben_state text default null,
  ben_status text default null, ben_flag text default null, ben_corrbnk text default null,
  ben_acctype text default null, ben_custrel int default null, ben_custrelation text default null,
  ben_custreason text default null, ben_address text default null, ben_isbankedit text default null,
  ben_isbranchedit text default null, deviceid text default null, ezrtransfermode text default null,
  ezrbranchcode text default null)
returns table ("SucessFlag" text, "CustMobile" text, "CustName" text, "OTP" text, "BenID" text,
               "BenName" text, "Email" text)
language plpgsql as $$
declare
  v_prod int := nullif(btrim(ben_ttprod), '')::int;
  v_name text := btrim(regexp_replace(coalesce(ben_fname, '') || ' ' || coalesce(ben_mname, '') || ' '
                   || coalesce(ben_lname, ''), '\s+', ' ', 'g'));
  v_id int;
  v_otp text;
  c customer%rowtype;
begin
  select * into c from customer cu where cu.cust_id = ben_rem and cu.ccode = spmob_beneins_v6.ccode;
  if not found then
    return query select '0', null::text, null::text, null::text, null::text, null::text, null::text;
    return;
  end if;
  if exists (select 1 from beneficiary b
              where b.ccode = spmob_beneins_v6.ccode and b.cust_id = ben_rem and b.status in (0, 1)
                and b.product_code is not distinct from v_prod and lower(b.full_name) = lower(v_name)
                and coalesce(b.account_no, '') = coalesce(btrim(ben_ddaccno), '')
                and (lower(operation) = 'insert' or b.bene_id <> ben_slno)) then
    return query select '3', c.mobile, c.full_name, null::text, null::text, v_name, c.email;
    return;
  end if;
  if lower(operation) = 'insert' then
    insert into beneficiary (ccode, cust_id, cou_code, cur_code, product_code, deltype, title, first_name,
      middle_name, last_name, family_name, dob, nationality, mobile, email, id_type, id_no, id_expiry,
      address, city, bank_id, branch_id, account_no, account_type, swift, route_type, route_code,
      transfer_mode, ezr_branch_code, relation_code, relation, reason)
    values (spmob_beneins_v6.ccode, ben_rem, nullif(ben_dcou, ''), nullif(ben_ttcurr, ''), v_prod,
      nullif(ben_deltype, '')::int, ben_prefix, ben_fname, ben_mname, ben_lname, ben_faname,
      parse_date(ben_dob), nullif(ben_nat, ''), ben_mob, ben_email, nullif(ben_idtyp, 0), ben_idref,
      parse_date(ben_idedt), ben_address, ben_city, nullif(ben_ddbbankc, 0),
      nullif(ben_ddbbrc, 0), ben_ddaccno, nullif(ben_acctype, '')::int, ben_swift,
      nullif(ben_routtype, '')::int, ben_routcode, ezrtransfermode, ezrbranchcode,
      nullif(ben_custrel, 0), ben_custrelation, ben_custreason)
    returning bene_id into v_id;
    v_otp := otp_new(spmob_beneins_v6.ccode, 'BENE', v_id::text);
  else
    update beneficiary b set cou_code = nullif(ben_dcou, ''), cur_code = nullif(ben_ttcurr, ''),
      product_code = v_prod, deltype = nullif(ben_deltype, '')::int, first_name = ben_fname,
      middle_name = ben_mname, last_name = ben_lname, family_name = ben_faname,
      dob = parse_date(ben_dob), nationality = nullif(ben_nat, ''), mobile = ben_mob, email = ben_email,
      id_type = nullif(ben_idtyp, 0), id_no = ben_idref, id_expiry = parse_date(ben_idedt),
      address = ben_address, city = ben_city, bank_id = nullif(ben_ddbbankc, 0),
      branch_id = nullif(ben_ddbbrc, 0), account_no = ben_ddaccno, account_type = nullif(ben_acctype, '')::int,
      swift = ben_swift, route_type = nullif(ben_routtype, '')::int, route_code = ben_routcode,
      transfer_mode = ezrtransfermode, ezr_branch_code = ezrbranchcode,
      relation_code = nullif(ben_custrel, 0), relation = ben_custrelation, reason = ben_custreason
     where b.bene_id = ben_slno and b.cust_id = ben_rem and b.ccode = spmob_beneins_v6.ccode
       and b.status in (0, 1)
    returning b.bene_id into v_id;
    if v_id is null then
      return query select '0', c.mobile, c.full_name, null::text, null::text, v_name, c.email;
      return;
    end if;
  end if;
  return query select '1', c.mobile, c.full_name, v_otp, v_id::text, v_name, c.email;
end $$;

-- DeleteBeneficiary (Mobile_TORNENO_DAL.DelteBeneficiary): SucessFlag 1 deleted, 0 no such beneficiary.
create or replace function spmob_benedelete_v3(ccode int, ben_rem int, ben_slno int, operation text default null)
returns table ("SucessFlag" text) language sql as $$
  with d as (update beneficiary b set status = 9
              where b.bene_id = spmob_benedelete_v3.ben_slno and b.cust_id = spmob_benedelete_v3.ben_rem
                and b.ccode = spmob_benedelete_v3.ccode and b.status in (0, 1)
             returning b.bene_id)
  select case when exists (select 1 from d) then '1' else '0' end
$$;

-- VerifyOTPWithBene (Mobile_TORNENO_DAL.VerifyBeneOTP): the live OTP of the customer's waiting
-- beneficiary activates it. CustomerID = the customer, or 0 when the OTP is wrong, spent or expired.
create or replace function spmob_verifyotp_bene(ccode int, remid int, beneid int, otp int)
returns table ("CustomerID" text, "FULLNAME" text, "EMail" text) language plpgsql as $$
begin
  if exists (select 1 from beneficiary b where b.bene_id = beneid and b.cust_id = remid
                and b.ccode = spmob_verifyotp_bene.ccode and b.status = 0)
     and otp_use(spmob_verifyotp_bene.ccode, 'BENE', beneid::text, otp::text) then
    update beneficiary b set status = 1 where b.bene_id = beneid;
    return query select c.cust_id::text, c.full_name, c.email from customer c where c.cust_id = remid;
  else
    return query select '0', null::text, null::text;
  end if;
end $$;

-- ResendOTPWithBene (Mobile_TORNENO_DAL.fetchResendOTPBENE): a new OTP (valid @OTPLIMIT minutes) for the
-- customer's beneficiary that waits for one, asked from the customer's device. CustomerID = the
-- customer, or 0 when there is none.
create or replace function spmob_resendotp_bene(ccode int, musr_deviceuid text default null,
  ben_id text default null, cust_id text default null, otplimit int default null)
returns table ("CustomerID" text, "OTP" text, "FULLNAME" text, "EMail" text) language plpgsql as $$
begin
  return query
  select c.cust_id::text, otp_new(spmob_resendotp_bene.ccode, 'BENE', b.bene_id::text, otplimit),
         c.full_name, c.email
    from beneficiary b join customer c on c.cust_id = b.cust_id
   where b.bene_id = nullif(btrim(ben_id), '')::int
     and b.cust_id = nullif(btrim(spmob_resendotp_bene.cust_id), '')::int
     and b.ccode = spmob_resendotp_bene.ccode and b.status = 0 and c.device_id = musr_deviceuid;
  if not found then
    return query select '0', null::text, null::text, null::text;
  end if;
end $$;

-- FetchBeneficiaryList (Mobile_TORNENO_DAL.fetchBeneficiaryDetail): 21 result sets, read by
-- TORNENO_LOGIC.fetchBeneficiaryDetails in this order. Lists the app keeps no data for here (page
-- messages, loyalty cards and images, announcements, inquiries) come back empty; of the single values
-- (set 20) only those the tables hold are returned, the rest (PkrLimit, banners, merchant, page
-- visibility, MaxDocSize) stay unset.
create or replace function spmob_bene_getdetails_v6(ccode int, custid int) returns setof refcursor
language plpgsql as $$
declare
  cc int := spmob_bene_getdetails_v6.ccode;
  cur refcursor;
begin
  open cur for
    select b.cust_id::text "REMITTERID", b.bene_id::text "BENESERIALNO", co.name "DESTINATIONCOUNTRY",
           b.cou_code::text "DESTCOUCODE", b.product_code::text "PRODUCT", b.cur_code::text "CURRENCY",
           cu.name "CURRENCYNAME", dl.name "DELIVERYTYPE", b.deltype::text "DELIVERYTYPEID", b.title "TITLE",
           b.first_name "FIRSTNAME", b.last_name "LASTNAME", b.family_name "FAMILYBENNAME", pt.name "POTNAME",
           b.pot::text "POTCODE", b.id_type::text "IDTYPE", b.id_no "IDNUM", b.mobile "MOBILENUMBER",
           b.address "ADDRES", b.zip "POSTBOX", b.account_no "ACCNO", coalesce(bk.name, b.bank_name) "BENEFICIARYBANK",
           coalesce(br.name, b.branch_name) "BENEFICIARYBRANCH", bk.bank_code "BANKCODE", br.branch_code "BRANCHCODE",
           b.swift "SWIFTCODE", b.ccode::text "COMPANYCODE", st.name "BEN_STATE", b.status::text "BEN_STATUS",
           b.cust_id::text "MADEBY", to_char(b.created_at, 'YYYY-MM-DD HH24:MI:SS') "MODION", br.phone "BRPHONE",
           bk.swift "BANKSWIFTCODE", br.address "BRADDRESS", b.bank_id::text "BANKID", b.branch_id::text "BRANCHID",
           b.email "EMAIL", b.city "CITY", b.status::text "STAT", b.route_type::text "ROUTETYPE",
           rt.name "ROUTETYPENAME", b.route_code "ROUTECODE", coalesce(bk.name, b.bank_name) "BANKNAME",
           b.addr_state "ADDRSTATE", b.account_type::text "ACCTYPE", at.name "ACCTYPENME", b.relation "BeneCustRel",
           b.relation_code::text "BeneCustRelCode", b.reason "BeneCustReason",
           case when b.status = 1 then '1' else '0' end "BeneApprove",
           case when b.cou_code = 'KE' then '1' else '0' end "KESMPESAVisibilty", b.nationality::text "BENENATIONALITY",
           coalesce(br.name, b.branch_name) "BRANCHNAME", b.transfer_mode "TransferMode",
           b.ezr_branch_code "EzeRemitBRanch", to_char(b.dob, 'YYYY-MM-DD') "BenDob"
      from beneficiary b
      left join country co on co.cou_code = b.cou_code
      left join currency cu on cu.cur_code = b.cur_code
      left join lookup dl on dl.ccode = b.ccode and dl.kind = 'DELTYPE' and dl.code = b.deltype
      left join lookup pt on pt.ccode = b.ccode and pt.kind = 'POT' and pt.code = b.pot
      left join lookup rt on rt.ccode = b.ccode and rt.kind = 'ROUTETYPE' and rt.code = b.route_type
      left join lookup at on at.ccode = b.ccode and at.kind = 'ACCTYPE' and at.code = b.account_type
      left join bank bk on bk.bank_id = b.bank_id
      left join bank_branch br on br.branch_id = b.branch_id
      left join state st on st.state_id = br.state_id
     where b.ccode = cc and b.cust_id = custid and b.status in (0, 1)
     order by b.bene_id;
  return next cur; cur := null;
  open cur for
    select co.cou_code::text "CODE", co.name "COUNME", co.status::text "STATUS",
           case when co.has_state then '1' else '0' end "IsState", min(er.rate_group) "Grp"
      from country co join product p on p.cou_code = co.cou_code and p.ccode = cc and p.status = 1
      left join exchange_rate er on er.ccode = cc and er.cur_code = p.cur_code
     group by co.cou_code order by co.name;
  return next cur; cur := null;
  open cur for
    select distinct cu.cur_code::text "CODE", cu.name "CURNME", '1' "STATUS"
      from currency cu join product p on p.cur_code = cu.cur_code and p.ccode = cc and p.status = 1
     order by 1;
  return next cur; cur := null;
  open cur for select l.code::text "CODE", l.name "DELVNAME" from lookup l
                 where l.ccode = cc and l.kind = 'DELTYPE' and l.status = 1 order by l.sort;
  return next cur; cur := null;
  open cur for select l.code::text "CODE", l.name "POTNME", l.status::text "STATUS" from lookup l
                 where l.ccode = cc and l.kind = 'POT' and l.status = 1 order by l.sort;
  return next cur; cur := null;
  open cur for select l.code::text "CODE", l.name "IDNAME" from lookup l
                 where l.ccode = cc and l.kind = 'IDTYPE' and l.status = 1 order by l.sort;
  return next cur; cur := null;
  open cur for select l.code::text "CODE", l.name "NME" from lookup l
                 where l.ccode = cc and l.kind = 'SOI' and l.status = 1 order by l.sort;
  return next cur; cur := null;
  open cur for
    select p.product_code::text "prodCode", co.name "couName", cu.name "currName", dl.name "devlryType",
           p.cou_code::text "couCode", p.cur_code::text "curCode", p.deltype::text "devlryCode",
           p.min_amount::text "MinMobLimit", p.max_amount::text "MaxMobLimit", dl.name "devlryName"
      from product p join country co on co.cou_code = p.cou_code join currency cu on cu.cur_code = p.cur_code
      left join lookup dl on dl.ccode = p.ccode and dl.kind = 'DELTYPE' and dl.code = p.deltype
     where p.ccode = cc and p.status = 1 order by p.product_code;
  return next cur; cur := null;
  open cur for
    select coalesce(sum(l.points) filter (where l.kind = 'C' and l.status = 1), 0)::text "TotalPts",
           coalesce(sum(l.amount) filter (where l.kind = 'C' and l.status = 1), 0)::text "TotalAmt",
           coalesce(sum(l.points) filter (where l.kind = 'R' and l.status <> 2), 0)::text "TotalRedemptPts",
           coalesce(sum(l.amount) filter (where l.kind = 'R' and l.status <> 2), 0)::text "TotalRedemptAmt",
           (coalesce(sum(l.amount) filter (where l.kind = 'C' and l.status = 1), 0)
            - coalesce(sum(l.amount) filter (where l.kind = 'R' and l.status <> 2), 0))::text "BalAmt"
      from loyalty_txn l where l.ccode = cc and l.cust_id = custid;
  return next cur; cur := null;
  open cur for
    select b.cust_id::text "CustID", b.bene_id::text "BeneId", b.full_name "BeneName",
           (select count(*) from remittance r where r.bene_id = b.bene_id)::text "TransactionCount"
      from beneficiary b where b.ccode = cc and b.cust_id = custid and b.status in (0, 1)
     order by b.bene_id;
  return next cur; cur := null;
  open cur for
    select p.cur_code::text "BC", er.rate_group "Grp", cu.name "Name", er.rate::text "Normal", co.name "Country",
           cu.symbol "Symbol", p.min_amount::text "MinAmount", p.max_amount::text "MaxAmount",
           p.deltype::text "delCode", dl.name "devlryName"
      from product p join exchange_rate er on er.ccode = p.ccode and er.cur_code = p.cur_code and er.status = 1
      join currency cu on cu.cur_code = p.cur_code join country co on co.cou_code = p.cou_code
      left join lookup dl on dl.ccode = p.ccode and dl.kind = 'DELTYPE' and dl.code = p.deltype
     where p.ccode = cc and p.status = 1 order by p.product_code;
  return next cur; cur := null;
  open cur for select null::text "MobPageName", null::text "MobPageMsgs" where false;
  return next cur; cur := null;
  open cur for select null::text "lpCardNo", null::text "lpCardNoExpDate" where false;
  return next cur; cur := null;
  open cur for select l.code::text "CODE", l.name "NME" from lookup l
                  where l.ccode = cc and l.kind = 'ACCTYPE' and l.status = 1 order by l.sort;
  return next cur; cur := null;
  open cur for select l.code::text "relcode", l.name "relname" from lookup l
                  where l.ccode = cc and l.kind = 'RELATION' and l.status = 1 order by l.sort;
  return next cur; cur := null;
  open cur for select null::text "imgcode", null::text "setimagepath", null::text "imgsort",
                        null::text "imghr", null::text "imgFlag" where false;
  return next cur; cur := null;
  open cur for
    select max(s.value) filter (where s.name = 'DAY_LIMIT') "DayLimit",
           max(s.value) filter (where s.name = 'WEEK_LIMIT') "WeeklyLimit",
           max(s.value) filter (where s.name = 'MONTH_LIMIT') "MonthlyLimit"
      from setting s where s.ccode = cc;
  return next cur; cur := null;
  open cur for select null::text "AnnouncementType", null::text "AnnouncemntValue" where false;
  return next cur; cur := null;
  open cur for select null::text "InquiryCount", null::text "InquiryTime" where false;
  return next cur; cur := null;
  open cur for
    select c.profession::text "PROF", c.sponsor "SPONSOR", c.annual_income::text "INCOME", c.address1 "ADDRESS",
           c.dual_nationality::text "DUALNAT"
      from customer c where c.cust_id = custid and c.ccode = cc;
  return next cur; cur := null;
  open cur for
    select case when coalesce(c.fcm_token, '') <> '' then '1' else '0' end "IsValidFcm",
           (select count(*) from notification n where n.cust_id = c.cust_id and not n.is_read)::text "NotificationCount",
           case when c.id_expiry < current_date then '1' else '0' end "IsIDExpiry"
      from customer c where c.cust_id = custid and c.ccode = cc;
  return next cur; cur := null;
end $$;
