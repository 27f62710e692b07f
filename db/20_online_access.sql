-- Groups 9 and 10: the online portal's customer and access jobs and its lookups
-- (ONLINETORNENO_HELPER -> ONLINETORNENO_LOGIC -> ONLINETORNENO_DAL). The helper hands every column
-- on to the portal (DataSet XML), so each function answers the columns the portal needs by name.
-- Registration: OnlineUserInsert (customer status 0, source 2, REG OTP) -> verifyCustOTP (status 1).
-- Online password: set with ResetPwd, whose old password is the current one or a live FORGETPWD OTP
-- (ForgetPassword), so a verified customer without one gets the first the same way;
-- a password set gives online access (onl_status 1), which AuthenticateUser needs.
-- OTP purposes: REG (ref = cust_id), FORGETPWD (ref = cust_id).

-- AuthenticateUser: the customer whose user name (email, online user name or mobile) and/or ID number
-- match, with this password and online access; no row when none. Records the login.
create or replace function sponline_rem_validatecustomer(ccode int, rem_email text default null,
  rem_password text default null, rem_idno text default null)
returns table ("REM_CODE" int, "REM_FULLNAME" text, "REM_EMAIL" text, "REM_LMOBILE" text, "REM_IDNO" text,
               "IDTYPENAME" text, "IMG_FILEPATH" text, "IsFirstLog" text, "LastLogInDateTime" timestamp)
language plpgsql as $$
declare c customer;
begin
  select * into c from customer k
   where k.ccode = sponline_rem_validatecustomer.ccode and k.status = 1 and k.onl_status = 1
     and k.onl_password = rem_password
     and coalesce(btrim(rem_email), '') || coalesce(btrim(rem_idno), '') <> ''
     and (coalesce(btrim(rem_email), '') = ''
          or lower(btrim(rem_email)) in (lower(k.email), lower(k.onl_user_name), k.mobile))
     and (coalesce(btrim(rem_idno), '') = '' or k.id_no = btrim(rem_idno))
   order by k.cust_id desc limit 1;
  if not found then
    return;
  end if;
  update customer k set onl_last_login_at = now() where k.cust_id = c.cust_id;
  return query
  select c.cust_id, c.full_name, coalesce(c.email, ''), coalesce(c.mobile, ''), coalesce(c.id_no, ''),
         coalesce((select l.name from lookup l where l.ccode = c.ccode and l.kind = 'IDTYPE' and l.code = c.id_type), ''),
         coalesce(c.profile_pic, ''), case when c.first_login then '1' else '0' end, c.onl_last_login_at;
end $$;

-- ResetPwd: a new online password when oldpwd is the current one or the live FORGETPWD OTP;
-- Status 1 changed (and online access given), 0 wrong old password / OTP or no such customer
create or replace function sponline_resetpwd(custid text, pwd text default null, oldpwd text default null,
  ccode int default 100)
returns table ("Status" text, "CustName" text, "Email" text)
language plpgsql as $$
declare c customer;
begin
  select * into c from customer k
   where k.cust_id::text = btrim(custid) and k.ccode = sponline_resetpwd.ccode and k.status = 1;
  if not found or coalesce(pwd, '') = ''
     or (not coalesce(c.onl_password = oldpwd, false)
         and not otp_use(c.ccode, 'FORGETPWD', c.cust_id::text, coalesce(oldpwd, ''))) then
    return query select '0'::text, ''::text, ''::text;
    return;
  end if;
  update customer k set onl_password = pwd, onl_status = 1 where k.cust_id = c.cust_id;
  return query select '1'::text, c.full_name, coalesce(c.email, '');
end $$;

-- ForgetPassword: a FORGETPWD OTP for the active customer with this ID number or email (rem_idno)
-- and mobile; CustomerID 0 = none such
create or replace function sponline_forgetpwd(ccode int, rem_idno text default null, mobile text default null,
  otplimit int default 5)
returns table ("CustomerID" text, "OTP" text, "FULLNAME" text, "Email" text, "Mobile" text)
language plpgsql as $$
declare c customer;
begin
  select * into c from customer k
   where k.ccode = sponline_forgetpwd.ccode and k.status = 1 and k.mobile = btrim(sponline_forgetpwd.mobile)
     and (k.id_no = btrim(rem_idno) or lower(k.email) = lower(btrim(rem_idno)))
   order by k.cust_id desc limit 1;
  if not found then
    return query select '0'::text, ''::text, ''::text, ''::text, ''::text;
    return;
  end if;
  return query select c.cust_id::text, otp_new(c.ccode, 'FORGETPWD', c.cust_id::text, otplimit), c.full_name,
                      coalesce(c.email, ''), c.mobile;
end $$;

-- InsertCustomer: stores the customer's record (operation 'update': customer rem_code, else a new
-- online customer). newres = newno = its code; 0 = another customer holds this ID number.
create or replace function sponline_pbc143rem_insert(ccode int, ref text default null, nme text default null,
  yr text default null, en text default null, no int default null, rem_code int default 0,
  rem_date timestamp default null, rem_redate timestamp default null, rem_category int default null,
  rem_type int default null, rem_nationality text default null, rem_idtype int default null,
  rem_idno text default null, rem_cardno text default null, rem_cntissue text default null,
  rem_issueathy text default null, rem_issdate timestamp default null, rem_expdate timestamp default null,
  rem_cpidtk int default null, rem_gender text default null, rem_prefix text default null,
  rem_fname text default null, rem_mname text default null, rem_lname text default null,
  rem_famname text default null, rem_arname text default null, rem_dob timestamp default null,
  rem_pob text default null, rem_cob text default null, rem_language int default null,
  rem_email text default null, rem_prof text default null, rem_emplyr text default null,
  rem_emplradd text default null, rem_empphno text default null, rem_somi int default null,
  rem_income numeric default null, rem_soai int default null, rem_aincome numeric default null,
  rem_pot int default null, rem_expremno numeric default null, rem_expremamt numeric default null,
  rem_lochno text default null, rem_homhno text default null, rem_lstrname text default null,
  rem_homstrnme text default null, rem_homcity text default null, rem_lcity text default null,
  rem_homzip text default null, rem_lzip text default null, rem_homcntry text default null,
  rem_lcntry text default null, rem_homphne text default null, rem_lphne text default null,
  rem_hommobile text default null, rem_lmobile text default null, rem_transms int default null,
  rem_prmsms int default null, rem_lasttxnno text default null, rem_lasttxndate timestamp default null,
  rem_susstatus int default null, rem_remark text default null, rem_madeby int default null,
  rem_status int default null, rem_state int default null, rem_flag int default null,
  operation text default null, rem_photo text default null, rem_id text default null)
returns table (newno int, newres int)
language plpgsql as $$
declare v_id int;
begin
  if lower(coalesce(operation, '')) = 'update' then
    v_id := rem_code;
  end if;
  if exists (select 1 from customer k where k.ccode = sponline_pbc143rem_insert.ccode and k.status <> 9
              and k.id_no = btrim(rem_idno) and k.cust_id is distinct from v_id) then
    return query select 0, 0;
    return;
  end if;
  if v_id is null then
    insert into customer (ccode, source) values (sponline_pbc143rem_insert.ccode, 2) returning cust_id into v_id;
  end if;
  update customer k set first_name = btrim(rem_fname), middle_name = nullif(btrim(rem_mname), ''),
         last_name = btrim(rem_lname), gender = upper(left(btrim(rem_gender), 1)), dob = rem_dob::date,
         nationality = nullif(btrim(rem_nationality), ''), country_of_birth = nullif(btrim(rem_cob), ''),
         mobile = btrim(coalesce(nullif(rem_lmobile, ''), rem_hommobile)), email = nullif(btrim(rem_email), ''),
         language = rem_language, id_type = rem_idtype, id_no = btrim(rem_idno),
         id_issue_date = rem_issdate::date, id_expiry = rem_expdate::date, id_issue_place = rem_issueathy,
         id_issue_country = nullif(btrim(rem_cntissue), ''),
         address1 = nullif(concat_ws(', ', nullif(rem_lochno, ''), nullif(rem_lstrname, '')), ''),
         address2 = nullif(concat_ws(', ', nullif(rem_homhno, ''), nullif(rem_homstrnme, ''),
                                     nullif(rem_homcity, ''), nullif(rem_homcntry, '')), ''),
         city = rem_lcity,
         profession = case when btrim(rem_prof) ~ '^\d+$' then btrim(rem_prof)::int end,
         profession_text = case when btrim(rem_prof) !~ '^\d+$' then nullif(btrim(rem_prof), '') end,
         employer = rem_emplyr, source_of_income = rem_somi, monthly_income = rem_income::int,
         annual_income = rem_aincome::int, submitted_by = rem_madeby::text, status = coalesce(rem_status, 0),
         profile_pic = coalesce(nullif(rem_photo, ''), k.profile_pic),
         id_front_image = coalesce(nullif(rem_id, ''), k.id_front_image)
   where k.cust_id = v_id and k.ccode = sponline_pbc143rem_insert.ccode;
  if not found then
    return query select 0, 0;
    return;
  end if;
  return query select v_id, v_id;
end $$;

-- OnlineUserInsert: a new customer registered from the portal (status 0) and its REG OTP;
-- existCheck 2 = inserted, 1 = a customer with this mobile or ID exists
create or replace function sponline_userinsert(ccode int, custid int default 0, firstname text default null,
  lastname text default null, lang int default null, nationlity text default null, idtype int default null,
  idno text default null, mobile text default null, email text default null, source int default 2,
  subby int default null, operation text default null, useonlineapp text default null,
  usemobileapp text default null)
returns table ("custID" text, "existCheck" text, "Sources" text, "CustName" text, "MobileNo" text,
               "Email" text, "OTP" text)
language plpgsql as $$
declare c customer;
begin
  if exists (select 1 from customer k where k.ccode = sponline_userinsert.ccode and k.status <> 9
              and (k.mobile = btrim(sponline_userinsert.mobile) or k.id_no = btrim(idno))) then
    return query select '0', '1', '', '', '', '', '';
    return;
  end if;
  insert into customer (ccode, first_name, last_name, language, nationality, id_type, id_no, mobile, email,
                        source, submitted_by)
  values (sponline_userinsert.ccode, btrim(firstname), btrim(lastname), lang, nullif(btrim(nationlity), ''),
          idtype, btrim(idno), btrim(sponline_userinsert.mobile), sponline_userinsert.email,
          sponline_userinsert.source, subby::text)
  returning * into c;
  return query select c.cust_id::text, '2', c.source::text, c.full_name, c.mobile, coalesce(c.email, ''),
                      otp_new(c.ccode, 'REG', c.cust_id::text);
end $$;

-- verifyCustOTP: the customer's live REG OTP makes it active; Status 0 = wrong / spent / expired
create or replace function sponline_reg_verifyotp(remid int, ccode int, otp int)
returns table ("Status" text, "CustID" text, "CustName" text, "Mobile" text, "Email" text)
language plpgsql as $$
begin
  if otp_use(sponline_reg_verifyotp.ccode, 'REG', remid::text, otp::text) then
    return query
    update customer k set status = 1
     where k.cust_id = remid and k.ccode = sponline_reg_verifyotp.ccode and k.status in (0, 1)
    returning '1'::text, k.cust_id::text, k.full_name, k.mobile, coalesce(k.email, '');
    if found then
      return;
    end if;
  end if;
  return query select '0'::text, ''::text, ''::text, ''::text, ''::text;
end $$;

-- GetCustomerDet: the customer's record
create or replace function sponline_pbc143rem_fetchrecords(ccode int, rem_code int)
returns table ("REM_CODE" int, "REM_FNAME" text, "REM_MNAME" text, "REM_LNAME" text, "REM_FULLNAME" text,
               "REM_GENDER" text, "REM_DOB" date, "REM_NATIONALITY" text, "NATIONALITYNAME" text,
               "REM_COB" text, "REM_IDTYPE" int, "IDTYPENAME" text, "REM_IDNO" text, "REM_ISSDATE" date,
               "REM_EXPDATE" date, "REM_CNTISSUE" text, "REM_ISSUEATHY" text, "REM_EMAIL" text,
               "REM_LMOBILE" text, "REM_LANGUAGE" int, "REM_PROF" text, "REM_EMPLYR" text, "REM_SOMI" int,
               "REM_INCOME" int, "REM_AINCOME" int, "REM_ADDRESS1" text, "REM_ADDRESS2" text,
               "REM_LCITY" text, "REM_PHOTO" text, "REM_ID" text, "REM_STATUS" int, "REM_KYCSTATUS" text)
language sql stable as $$
  select k.cust_id, coalesce(k.first_name, ''), coalesce(k.middle_name, ''), coalesce(k.last_name, ''),
         k.full_name, coalesce(k.gender, ''), k.dob, coalesce(k.nationality, ''), coalesce(n.nationality, ''),
         coalesce(k.country_of_birth, ''), k.id_type, coalesce(l.name, ''), coalesce(k.id_no, ''),
         k.id_issue_date, k.id_expiry, coalesce(k.id_issue_country, ''), coalesce(k.id_issue_place, ''),
         coalesce(k.email, ''), coalesce(k.mobile, ''), k.language,
         coalesce(k.profession::text, k.profession_text, ''), coalesce(k.employer, ''), k.source_of_income,
         k.monthly_income, k.annual_income, coalesce(k.address1, ''), coalesce(k.address2, ''),
         coalesce(k.city, ''), coalesce(k.profile_pic, ''), coalesce(k.id_front_image, ''), k.status::int,
         k.kyc_status::text
    from customer k
    left join country n on n.cou_code = k.nationality
    left join lookup l on l.ccode = k.ccode and l.kind = 'IDTYPE' and l.code = k.id_type
   where k.ccode = sponline_pbc143rem_fetchrecords.ccode and k.cust_id = rem_code
$$;

-- GetCustomerDobData: the active customers whose birthday is today (for the greetings)
create or replace function sponline_getcusdobdata(ccode int)
returns table ("REM_CODE" int, "REM_FULLNAME" text, "REM_EMAIL" text, "REM_LMOBILE" text, "REM_DOB" date)
language sql stable as $$
  select k.cust_id, k.full_name, coalesce(k.email, ''), coalesce(k.mobile, ''), k.dob
    from customer k
   where k.ccode = sponline_getcusdobdata.ccode and k.status = 1
     and to_char(k.dob, 'MMDD') = to_char(current_date, 'MMDD')
   order by k.cust_id
$$;

-- UploadProfilePIC: stores the picture's path; answers it (no row: no such customer)
create or replace function sponline_uploadprofile_pic(ccode int, photopath text default null, rem_id int default 0)
returns table ("REM_CODE" int, "IMG_FILEPATH" text)
language sql as $$
  update customer k set profile_pic = photopath
   where k.ccode = sponline_uploadprofile_pic.ccode and k.cust_id = rem_id
  returning k.cust_id, coalesce(k.profile_pic, '')
$$;

-- GetDashboardFirstLog: whether this is the customer's first visit (IsFirstLog 1); later ones answer 0
create or replace function sponline_dashboardfirslog(custid int, ccode int)
returns table ("REM_CODE" int, "REM_FULLNAME" text, "IsFirstLog" text, "LastLogInDateTime" timestamp)
language sql as $$
  update customer k set first_login = false
    from customer o
   where o.cust_id = k.cust_id and k.ccode = sponline_dashboardfirslog.ccode and k.cust_id = custid
  returning k.cust_id, k.full_name, case when o.first_login then '1' else '0' end, k.onl_last_login_at
$$;

-- ContactUs: stores the portal's request; a notice to the customer with this mobile; newno = its reference
create or replace function sponline_addcontactus(ccode int, name text default null, mobile text default null,
  email text default null, deviceid text default null, rtype int default 0, descp text default null)
returns table (newno int)
language plpgsql as $$
declare v_cust int; v_id int;
begin
  select k.cust_id into v_cust from customer k
   where k.ccode = sponline_addcontactus.ccode and k.status <> 9 and k.mobile = btrim(sponline_addcontactus.mobile)
   order by k.cust_id desc limit 1;
  insert into contact_request (ccode, source, cust_id, name, mobile, email, device_id, reason_type, description)
  values (sponline_addcontactus.ccode, 2, v_cust, sponline_addcontactus.name, sponline_addcontactus.mobile,
          sponline_addcontactus.email, deviceid, nullif(rtype, 0), descp)
  returning contact_id into v_id;
  if v_cust is not null then
    insert into notification (ccode, cust_id, msg_type, message)
    values (sponline_addcontactus.ccode, v_cust, 'CONTACTUS', 'We have received your request ' || v_id
            || '. We will contact you soon.');
  end if;
  return query select v_id;
end $$;

-- Notification: the customer's notices, newest first (the app's and the portal's are the same)
create or replace function sponline_getnotification(ccode int, custid int, src int default 2)
returns table (slno text, "isRead" text, "createdON" text, "createdTime" text, "msgType" text, msg text,
               "NotificationCount" text)
language sql stable as $$
  select n.notif_id::text, case when n.is_read then '1' else '0' end, to_char(n.created_at, 'DD/MM/YYYY'),
         to_char(n.created_at, 'HH24:MI'), coalesce(n.msg_type, ''), n.message,
         (count(*) filter (where not n.is_read) over ())::text
    from notification n
   where n.ccode = sponline_getnotification.ccode and n.cust_id = custid
   order by n.created_at desc, n.notif_id desc
$$;

-- NotificationIsRead: marks all the customer's notices read, answers them
create or replace function sponline_getnotification_read(ccode int, custid int, src int default 2)
returns table (slno text, "isRead" text, "createdON" text, "createdTime" text, "msgType" text, msg text,
               "NotificationCount" text)
language sql as $$
  update notification n set is_read = true
   where n.ccode = sponline_getnotification_read.ccode and n.cust_id = custid and not n.is_read;
  select * from sponline_getnotification(sponline_getnotification_read.ccode, custid, src);
$$;

-- Lookups (group 10)

-- FillCountry: the countries (also nationalities)
create or replace function sponline_fillcountry(ccode int)
returns table ("CODE" text, "COUNME" text, "NATIONALITY" text, "DIALCODE" text, "IsState" text)
language sql stable as $$
  select c.cou_code::text, c.name, c.nationality, coalesce(c.dial_code, ''),
         case when c.has_state then '1' else '0' end
    from country c where c.status = 1 order by c.name
$$;

-- GetRate: the company's customer rates per foreign currency
create or replace function sponline_fillcurrencyrate(ccode int, userid int default null)
returns table ("CURCODE" text, "CURNME" text, "COUNME" text, "RATE" numeric, "OPERATOR" text,
               "UPDATEDON" timestamp)
language sql stable as $$
  select r.cur_code::text, c.name, coalesce(n.name, ''), r.rate, r.operator::text, r.updated_at
    from exchange_rate r
    join currency c on c.cur_code = r.cur_code
    left join country n on n.cou_code = c.cou_code
   where r.ccode = sponline_fillcurrencyrate.ccode and r.status = 1
   order by n.name
$$;

-- GetAllIdType, FillPOT, FillSOI, FillAccounttype: the company's code lists
create or replace function sponline_fillallidtype(ccode int)
returns table ("CODE" int, "IDNAME" text) language sql stable as $$
  select l.code, l.name from lookup l
   where l.ccode = sponline_fillallidtype.ccode and l.kind = 'IDTYPE' and l.status = 1 order by l.sort, l.code
$$;

create or replace function sponline_fillpot(ccode int)
returns table ("CODE" int, "POTNME" text) language sql stable as $$
  select l.code, l.name from lookup l
   where l.ccode = sponline_fillpot.ccode and l.kind = 'POT' and l.status = 1 order by l.sort, l.code
$$;

create or replace function sponline_fillsoi(ccode int)
returns table ("CODE" int, "NME" text) language sql stable as $$
  select l.code, l.name from lookup l
   where l.ccode = sponline_fillsoi.ccode and l.kind = 'SOI' and l.status = 1 order by l.sort, l.code
$$;

create or replace function sp_fillacctype(ccode int)
returns table ("CODE" int, "NME" text) language sql stable as $$
  select l.code, l.name from lookup l
   where l.ccode = sp_fillacctype.ccode and l.kind = 'ACCTYPE' and l.status = 1 order by l.sort, l.code
$$;

-- FillState: the states that have branches of the bank
create or replace function sponline_fillstate(bbm_code int, st_ccode int)
returns table ("CODE" int, "STNAME" text) language sql stable as $$
  select s.state_id, s.name from state s
   where s.ccode = st_ccode and s.status = 1
     and exists (select 1 from bank_branch b where b.bank_id = bbm_code and b.state_id = s.state_id and b.status = 1)
   order by s.name
$$;

-- FillDistrict: the districts of the state that have branches of the bank
create or replace function sponline_filldistrict(dst_st text, dst_ccode int, bankid int default 0)
returns table ("CODE" int, "DSTNAME" text) language sql stable as $$
  select d.district_id, d.name from district d
   where d.ccode = dst_ccode and d.status = 1 and d.state_id::text = btrim(dst_st)
     and exists (select 1 from bank_branch b where b.bank_id = bankid and b.district_id = d.district_id and b.status = 1)
   order by d.name
$$;

-- FillBankByCou: the banks of a country
create or replace function sponline_fillbankbycou(ccode int, cou text default null)
returns table ("BANKID" int, "BANKCODE" text, "BANKNAME" text, "SWIFTCODE" text, "ACCNOLEN" int)
language sql stable as $$
  select b.bank_id, b.bank_code, b.name, coalesce(b.swift, ''), b.acc_no_len from bank b
   where b.ccode = sponline_fillbankbycou.ccode and b.cou_code = btrim(cou) and b.status = 1
   order by b.name
$$;

-- FillCurrByCouDLL: the currencies the company pays out in a country
create or replace function sponline_bene_binddll_curr_cou(ccode int, cou text default null)
returns table ("CODE" text, "CURNME" text) language sql stable as $$
  select distinct c.cur_code::text, c.name from product p join currency c on c.cur_code = p.cur_code
   where p.ccode = sponline_bene_binddll_curr_cou.ccode and p.cou_code = btrim(cou) and p.status = 1
   order by 1
$$;

-- FillDeliveryType: the delivery types (with their product) for a country and currency
create or replace function sponline_bene_binddll_devtype(ccode int, cou text default null, cur text default null)
returns setof refcursor language plpgsql as $$
declare t0 refcursor;
begin
  open t0 for
  select p.deltype as "CODE", l.name as "DELVNAME", p.product_code as "PRODUCT"
    from product p join lookup l on l.ccode = p.ccode and l.kind = 'DELTYPE' and l.code = p.deltype
   where p.ccode = sponline_bene_binddll_devtype.ccode and p.cou_code = btrim(cou) and p.cur_code = btrim(cur)
     and p.status = 1
   order by p.deltype;
  return next t0;
end $$;

-- The bank branches of a country that the product (country, currency, delivery type) pays to
create or replace function online_branch(p_ccode int, p_cou text, p_cur text, p_devtype int)
returns table ("BANKID" int, "BANKCODE" text, "BANKNAME" text, "BRANCHID" int, "BRANCHCODE" text,
               "BRANCHNAME" text, "BRADDRESS" text, "BRPHONE" text, "CITY" text, "SWIFTCODE" text,
               "ROUTETYPE" int, "ROUTETYPENAME" text, "ROUTECODE" text, "STATE" text, "DISTRICT" text,
               state_id int, district_id int)
language sql stable as $$
  select b.bank_id, b.bank_code, b.name, r.branch_id, r.branch_code, r.name, coalesce(r.address, ''),
         coalesce(r.phone, ''), coalesce(r.city, ''), coalesce(r.swift, b.swift, ''), r.route_type,
         coalesce(t.name, ''), coalesce(r.route_code, ''), coalesce(s.name, ''), coalesce(d.name, ''),
         r.state_id, r.district_id
    from bank_branch r
    join bank b on b.bank_id = r.bank_id
    left join lookup t on t.ccode = r.ccode and t.kind = 'ROUTETYPE' and t.code = r.route_type
    left join state s on s.state_id = r.state_id
    left join district d on d.district_id = r.district_id
   where r.ccode = p_ccode and r.status = 1 and b.status = 1 and b.cou_code = btrim(p_cou)
     and exists (select 1 from product p where p.ccode = p_ccode and p.cou_code = b.cou_code and p.status = 1
                    and p.cur_code = btrim(p_cur) and p.deltype = p_devtype)
$$;

-- FillBeneBankSearch: branches by bank name, branch name (parts), SWIFT, route type and code
create or replace function sponline_fillbenbranchbybnk(cou text, cur text, devtype int, ccode int,
  swiftcode text default null, rtype text default null, rcode text default null, brname text default null,
  bnkname text default null)
returns table ("BANKID" int, "BANKCODE" text, "BANKNAME" text, "BRANCHID" int, "BRANCHCODE" text,
               "BRANCHNAME" text, "BRADDRESS" text, "BRPHONE" text, "CITY" text, "SWIFTCODE" text,
               "ROUTETYPE" int, "ROUTETYPENAME" text, "ROUTECODE" text, "STATE" text, "DISTRICT" text)
language sql stable as $$
  select o."BANKID", o."BANKCODE", o."BANKNAME", o."BRANCHID", o."BRANCHCODE", o."BRANCHNAME", o."BRADDRESS",
         o."BRPHONE", o."CITY", o."SWIFTCODE", o."ROUTETYPE", o."ROUTETYPENAME", o."ROUTECODE", o."STATE", o."DISTRICT"
    from online_branch(sponline_fillbenbranchbybnk.ccode, cou, cur, devtype) o
   where (coalesce(btrim(bnkname), '') = '' or o."BANKNAME" ilike '%' || btrim(bnkname) || '%')
     and (coalesce(btrim(brname), '') = '' or o."BRANCHNAME" ilike '%' || btrim(brname) || '%')
     and (coalesce(btrim(swiftcode), '') = '' or o."SWIFTCODE" = upper(btrim(swiftcode)))
     and (coalesce(btrim(rtype), '') in ('', '0') or o."ROUTETYPE"::text = btrim(rtype))
     and (coalesce(btrim(rcode), '') = '' or o."ROUTECODE" = upper(btrim(rcode)))
   order by o."BANKNAME", o."BRANCHNAME"
$$;

-- FillBeneBankSearchByCou: branches of a bank (id or code) by state, district, branch name, SWIFT
create or replace function sponline_fillbenbranchbycou(cou text, cur text, devtype int, ccode int,
  swiftcode text default null, bnkcode text default null, brname text default null, state text default null,
  district text default null)
returns table ("BANKID" int, "BANKCODE" text, "BANKNAME" text, "BRANCHID" int, "BRANCHCODE" text,
               "BRANCHNAME" text, "BRADDRESS" text, "BRPHONE" text, "CITY" text, "SWIFTCODE" text,
               "ROUTETYPE" int, "ROUTETYPENAME" text, "ROUTECODE" text, "STATE" text, "DISTRICT" text)
language sql stable as $$
  select o."BANKID", o."BANKCODE", o."BANKNAME", o."BRANCHID", o."BRANCHCODE", o."BRANCHNAME", o."BRADDRESS",
         o."BRPHONE", o."CITY", o."SWIFTCODE", o."ROUTETYPE", o."ROUTETYPENAME", o."ROUTECODE", o."STATE", o."DISTRICT"
    from online_branch(sponline_fillbenbranchbycou.ccode, cou, cur, devtype) o
   where (coalesce(btrim(bnkcode), '') in ('', '0') or btrim(bnkcode) in (o."BANKID"::text, o."BANKCODE"))
     and (coalesce(btrim(brname), '') = '' or o."BRANCHNAME" ilike '%' || btrim(brname) || '%')
     and (coalesce(btrim(swiftcode), '') = '' or o."SWIFTCODE" = upper(btrim(swiftcode)))
     and (coalesce(btrim(sponline_fillbenbranchbycou.state), '') in ('', '0')
          or o.state_id::text = btrim(sponline_fillbenbranchbycou.state))
     and (coalesce(btrim(sponline_fillbenbranchbycou.district), '') in ('', '0')
          or o.district_id::text = btrim(sponline_fillbenbranchbycou.district))
   order by o."BANKNAME", o."BRANCHNAME"
$$;
