-- Group 3: mobile login, account activation and PIN (Mobile_TORNENO_DAL).
-- The mobile user is a customer row: user name = mobile (or email), device_id, mpin (as the app
-- sends it), mob_password (the encrypted PIN the PIN jobs send as @Password), mob_status
-- 0 not activated / 1 device verified by OTP / 2 MPIN set.
-- OTP purposes: ACTIVATE (account activation, ref = cust_id), MPIN (forgotten PIN, ref = cust_id).

-- Values (mobile numbers) whose user may use the app from any address (SPMOB_CHECKLOCAL*).
create table if not exists ip_check_exempt (
  ccode int not null references company,
  mobile text not null,
  primary key (ccode, mobile)
);

-- SPMOB_CHECKIPADDRESS and its table ip_range are in 11_mob_onboarding.sql.

-- SPMOB_CHECKLOCALIPADDRESS: a row when the value (a mobile number) is exempt from the address check.
create or replace function spmob_checklocalipaddress(ipdata text default null)
returns table (mobile text) language sql stable as $$
  select e.mobile from ip_check_exempt e where e.mobile = btrim(spmob_checklocalipaddress.ipdata)
$$;

-- SPMOB_CHECKLOCALIPCUSTOMER: a row when the customer of this PIN and device is exempt.
create or replace function spmob_checklocalipcustomer(musrmpin text default null, musrdeviceuid text default null)
returns table (mobile text) language sql stable as $$
  select c.mobile from customer c join ip_check_exempt e on e.ccode = c.ccode and e.mobile = c.mobile
   where c.mpin = spmob_checklocalipcustomer.musrmpin and c.device_id = spmob_checklocalipcustomer.musrdeviceuid
$$;

-- SPMOB_REM_VALIDATECUSTOMER (AuthenticateUser, AuthenticateAndFetchCustomerDetails): the customer of
-- this device whose user name (mobile or email) or PIN is rem_email. One row read both as Login
-- and as FetchCustomerDetail; STATUS '0' = not activated (no MPIN yet, or the customer is not active).
create or replace function spmob_rem_validatecustomer(ccode int, rem_email text default null, deviceid text default null)
returns table ("LoginId" int, "UserName" text, "Password" text, "REM_EMAIL" text, "LastLogInDateTime" text,
  "REM_GENDER" text, "REM_EMPLYR" text, "REM_FULLNAME" text, "REM_CODE" int, "REM_CCODE" int,
  "IMG_FILEPATH" text, "REM_LMOBILE" text, "STATUS" text, "DeviceId" text, "IDTYPENAME" text,
  "IDNO" text, "IsFirstLog" text, fcmcode text)
language sql stable as $$
  select c.cust_id, c.mobile, coalesce(c.mob_password, ''), coalesce(c.email, ''),
         coalesce(to_char(c.last_login_at, 'YYYY-MM-DD HH24:MI:SS'), ''),
         coalesce(c.gender, ''), coalesce(c.employer, ''), c.full_name, c.cust_id, c.ccode,
         coalesce(c.profile_pic, ''), c.mobile,
         case when c.status = 1 and c.mob_status = 2 then '1' else '0' end,
         c.device_id, coalesce(l.name, ''), coalesce(c.id_no, ''),
         case when c.first_login then '1' else '0' end, coalesce(c.fcm_token, '')
    from customer c
    left join lookup l on l.ccode = c.ccode and l.kind = 'IDTYPE' and l.code = c.id_type
   where c.ccode = spmob_rem_validatecustomer.ccode
     and c.device_id = spmob_rem_validatecustomer.deviceid
     and (btrim(spmob_rem_validatecustomer.rem_email) in (c.mobile, c.mpin)
          or lower(btrim(spmob_rem_validatecustomer.rem_email)) = lower(c.email))
$$;

-- SPMOB_REM_VALIDATECUSTOMERWITHMOB (the forgotten-PIN signature check): the customer of this mobile and device.
create or replace function spmob_rem_validatecustomerwithmob(ccode int, rem_mob text default null, deviceid text default null)
returns table ("LoginId" int, "UserName" text, "Password" text, "REM_EMAIL" text, "LastLogInDateTime" text)
language sql stable as $$
  select c.cust_id, c.mobile, coalesce(c.mob_password, ''), coalesce(c.email, ''),
         coalesce(to_char(c.last_login_at, 'YYYY-MM-DD HH24:MI:SS'), '')
    from customer c
   where c.ccode = spmob_rem_validatecustomerwithmob.ccode
     and c.mobile = btrim(spmob_rem_validatecustomerwithmob.rem_mob)
     and c.device_id = spmob_rem_validatecustomerwithmob.deviceid
$$;

-- SPMOB_REM_VALIDATECUSTOMERWITHMPIN_V3 (AuthenticateAndFetchCustomerDetailsWithPIN): login with the PIN
-- on the device. Always one row; STATUS '1' logged in (details filled, login data stored), else only
-- STATUS: '0' not activated, '2' ID expired, '3' wrong PIN, '6' inactive, '7' blocked, '8' device unknown.
create or replace function spmob_rem_validatecustomerwithmpin_v3(ccode int, mpin text default null,
  deviceid text default null, musrfcmcode text default null, custid text default null,
  mobileplatform text default null, mobilemodel text default null, mobilever text default null,
  appver text default null, ip text default null, coulogin text default null)
returns table ("REM_GENDER" text, "REM_EMAIL" text, "REM_EMPLYR" text, "REM_FULLNAME" text, "REM_CODE" int,
  "REM_CCODE" int, "IMG_FILEPATH" text, "REM_LMOBILE" text, "STATUS" text, "DeviceId" text,
  "LastLogInDateTime" text, "IDTYPENAME" text, "IDNO" text, "IsFirstLog" text, fcmcode text)
language plpgsql as $$
declare c customer; st text;
begin
  select * into c from customer x
   where x.ccode = spmob_rem_validatecustomerwithmpin_v3.ccode and x.device_id = spmob_rem_validatecustomerwithmpin_v3.deviceid
   order by x.mob_status desc limit 1;
  st := case when c.cust_id is null then '8' when c.status = 2 then '7' when c.status <> 1 then '6'
             when c.mob_status < 2 then '0' when c.id_expiry < current_date then '2'
             when c.mpin is distinct from btrim(spmob_rem_validatecustomerwithmpin_v3.mpin) then '3' else '1' end;
  if st <> '1' then
    "STATUS" := st;
    return next;
    return;
  end if;
  update customer set fcm_token = coalesce(musrfcmcode, fcm_token), mob_platform = coalesce(mobileplatform, mob_platform),
         mob_model = coalesce(mobilemodel, mob_model), mob_os_ver = coalesce(mobilever, mob_os_ver),
         app_ver = coalesce(appver, app_ver), last_ip = ip, last_login_at = now(), first_login = false
   where cust_id = c.cust_id;
  return query
  select coalesce(c.gender, '')::text, coalesce(c.email, ''), coalesce(c.employer, ''), c.full_name, c.cust_id, c.ccode,
         coalesce(c.profile_pic, ''), c.mobile, st, c.device_id,
         coalesce(to_char(c.last_login_at, 'YYYY-MM-DD HH24:MI:SS'), ''),
         coalesce((select l.name from lookup l where l.ccode = c.ccode and l.kind = 'IDTYPE' and l.code = c.id_type), ''),
         coalesce(c.id_no, ''), case when c.first_login then '1' else '0' end,
         coalesce(musrfcmcode, c.fcm_token, '');
end $$;

-- SPMOB_FETCHDEVICEID (FetchDeviceId): the device and FCM token stored for the mobile number.
create or replace function spmob_fetchdeviceid(ccode int, musr_mobile text default null)
returns table ("customerId" text, "UID" text, "fcmToken" text) language sql stable as $$
  select c.cust_id::text, coalesce(c.device_id, ''), coalesce(c.fcm_token, '')
    from customer c
   where c.ccode = spmob_fetchdeviceid.ccode and c.mobile = btrim(spmob_fetchdeviceid.musr_mobile) and c.status = 1
$$;

-- The customer's activation/PIN OTP answer (CustomerID + CustomerMail: OTP, FULLNAME, EMail).
-- SPMOB_ACTIVATEACCOUNT (ActivateUserAccount): an active customer of this ID number and mobile gets an
-- ACTIVATE OTP; no row when none matches.
create or replace function spmob_activateaccount(ccode int, rem_idno text default null, musr_deviceuid text default null,
  musr_mobile text default null, otplimit int default 5)
returns table ("CustomerID" text, "OTP" text, "FULLNAME" text, "EMail" text) language sql as $$
  select c.cust_id::text, otp_new(c.ccode, 'ACTIVATE', c.cust_id::text, spmob_activateaccount.otplimit), c.full_name, coalesce(c.email, '')
    from customer c
   where c.ccode = spmob_activateaccount.ccode and c.status = 1
     and c.id_no = btrim(spmob_activateaccount.rem_idno) and c.mobile = btrim(spmob_activateaccount.musr_mobile)
$$;

-- SPMOB_RESENDOTP (ResendOTP): a new ACTIVATE OTP for the mobile whose activation OTP is still unused.
create or replace function spmob_resendotp(ccode int, musr_deviceuid text default null, musr_mobile text default null,
  otplimit int default 5)
returns table ("CustomerID" text, "OTP" text, "FULLNAME" text, "EMail" text) language sql as $$
  select c.cust_id::text, otp_new(c.ccode, 'ACTIVATE', c.cust_id::text, spmob_resendotp.otplimit), c.full_name, coalesce(c.email, '')
    from customer c
   where c.ccode = spmob_resendotp.ccode and c.status = 1 and c.mobile = btrim(spmob_resendotp.musr_mobile)
     and exists (select 1 from otp o where o.ccode = c.ccode and o.purpose = 'ACTIVATE' and o.ref = c.cust_id::text and not o.used)
$$;

-- SPMOB_VERIFYOTP (VerifyOTP): the live ACTIVATE OTP of the mobile; the device becomes the customer's
-- (mob_status 1: the MPIN is set next). No row when the OTP is wrong, spent or expired.
create or replace function spmob_verifyotp(ccode int, musr_deviceuid text default null, musr_mobile text default null,
  otp text default null)
returns table ("CustomerID" text, "FULLNAME" text, "EMail" text) language sql as $$
  update customer c set device_id = spmob_verifyotp.musr_deviceuid, mob_status = 1
   where c.ccode = spmob_verifyotp.ccode and c.status = 1 and c.mobile = btrim(spmob_verifyotp.musr_mobile)
     and otp_use(c.ccode, 'ACTIVATE', c.cust_id::text, spmob_verifyotp.otp)
  returning c.cust_id::text, c.full_name, coalesce(c.email, '')
$$;

-- SPMOB_INSERTMPIN (ActivateMPINAccount): the PIN of the verified device's customer; mob_status 2.
create or replace function spmob_insertmpin(ccode int, musr_deviceuid text default null, musr_mobile text default null,
  mpin text default null, password text default null)
returns table ("customerId" text) language sql as $$
  update customer c set mpin = spmob_insertmpin.mpin, mob_password = spmob_insertmpin.password, mob_status = 2
   where c.ccode = spmob_insertmpin.ccode and c.mobile = btrim(spmob_insertmpin.musr_mobile)
     and c.device_id = spmob_insertmpin.musr_deviceuid and c.mob_status = 1
  returning c.cust_id::text
$$;

-- SPMOB_FORGETPIN (ForgetPINWithOTP): an MPIN OTP for the customer of this ID and mobile.
-- CustomerID = the customer, 'WrongInput' when none matches, 'NotActive' when not activated on mobile.
create or replace function spmob_forgetpin(ccode int, idtype int default null, idno text default null,
  musr_deviceuid text default null, musr_mobile text default null, otplimit int default 5)
returns table ("CustomerID" text, "OTP" text, "FULLNAME" text, "EMail" text) language plpgsql as $$
declare c customer;
begin
  select * into c from customer x
   where x.ccode = spmob_forgetpin.ccode and x.status = 1 and x.id_no = btrim(spmob_forgetpin.idno)
     and x.mobile = btrim(spmob_forgetpin.musr_mobile) and (coalesce(spmob_forgetpin.idtype, 0) = 0 or x.id_type = spmob_forgetpin.idtype);
  if c.cust_id is null then
    "CustomerID" := 'WrongInput';
  elsif c.mob_status = 0 then
    "CustomerID" := 'NotActive';
  else
    "CustomerID" := c.cust_id::text;
    "OTP" := otp_new(c.ccode, 'MPIN', c.cust_id::text, otplimit);
    "FULLNAME" := c.full_name;
    "EMail" := coalesce(c.email, '');
  end if;
  return next;
end $$;

-- SPMOB_RESENDOTP_MPIN (ResendOTPWithMPIN): a new MPIN OTP for the mobile whose forgotten-PIN OTP is unused.
create or replace function spmob_resendotp_mpin(ccode int, musr_deviceuid text default null, musr_mobile text default null,
  otplimit int default 5)
returns table ("CustomerID" text, "OTP" text, "FULLNAME" text, "EMail" text) language sql as $$
  select c.cust_id::text, otp_new(c.ccode, 'MPIN', c.cust_id::text, spmob_resendotp_mpin.otplimit), c.full_name, coalesce(c.email, '')
    from customer c
   where c.ccode = spmob_resendotp_mpin.ccode and c.status = 1 and c.mobile = btrim(spmob_resendotp_mpin.musr_mobile)
     and exists (select 1 from otp o where o.ccode = c.ccode and o.purpose = 'MPIN' and o.ref = c.cust_id::text and not o.used)
$$;

-- SPMOB_VERIFYMPINOTP (VerifyOTPWithMPIN): the live MPIN OTP of the mobile; the device becomes the
-- customer's so that UpdatePIN from it sets the new PIN. No row when wrong, spent or expired.
create or replace function spmob_verifympinotp(ccode int, musr_deviceuid text default null, musr_mobile text default null,
  otp text default null)
returns table ("CustomerID" text, "FULLNAME" text, "EMail" text) language sql as $$
  update customer c set device_id = spmob_verifympinotp.musr_deviceuid
   where c.ccode = spmob_verifympinotp.ccode and c.status = 1 and c.mobile = btrim(spmob_verifympinotp.musr_mobile)
     and otp_use(c.ccode, 'MPIN', c.cust_id::text, spmob_verifympinotp.otp)
  returning c.cust_id::text, c.full_name, coalesce(c.email, '')
$$;

-- SPMOB_UPDATEPIN (UpdatePIN): the new PIN of the customer on this device; flag 'Sucess' or 'Failed'.
create or replace function spmob_updatepin(ccode int, custid text default null, pin text default null,
  musr_deviceuid text default null, password text default null)
returns table (flag text) language sql as $$
  with u as (
    update customer c set mpin = spmob_updatepin.pin, mob_password = spmob_updatepin.password
     where c.ccode = spmob_updatepin.ccode and c.cust_id::text = btrim(spmob_updatepin.custid)
       and c.device_id = spmob_updatepin.musr_deviceuid and c.mob_status = 2
    returning c.cust_id)
  select case when exists (select 1 from u) then 'Sucess' else 'Failed' end
$$;

-- SPMOB_RESETPIN (ChangePassword: the PIN changed from the old one). Flag 'Sucess', 'PasswordNotExist'
-- (old PIN wrong), 'SamepasswordExist' (new = old); Email, FULLNAME, Mobile for the notice.
create or replace function spmob_resetpin(ccode int, custid text default null, pwd text default null,
  oldpwd text default null, password text default null)
returns table ("Flag" text, "Email" text, "FULLNAME" text, "Mobile" text) language plpgsql as $$
declare c customer;
begin
  select * into c from customer x
   where x.ccode = spmob_resetpin.ccode and x.cust_id::text = btrim(spmob_resetpin.custid) and x.mob_status = 2;
  if c.cust_id is null then return; end if;
  if c.mpin is distinct from oldpwd then
    "Flag" := 'PasswordNotExist';
  elsif pwd = oldpwd then
    "Flag" := 'SamepasswordExist';
  else
    update customer set mpin = pwd, mob_password = password where cust_id = c.cust_id;
    "Flag" := 'Sucess';
  end if;
  "Email" := coalesce(c.email, ''); "FULLNAME" := c.full_name; "Mobile" := c.mobile;
  return next;
end $$;

-- SPMOB_UPDATEREMITTERDETAILS (EditProfile): the profile fields the app edits (those sent); flag, or no row.
create or replace function spmob_updateremitterdetails(ccode int, remcode int, profession int default null,
  sponser text default null, monthlyincome int default null, dualnationality text default null,
  address text default null, otherprof text default null)
returns table (flag text) language sql as $$
  update customer c set profession = coalesce(nullif(spmob_updateremitterdetails.profession, 0), c.profession),
         sponsor = coalesce(spmob_updateremitterdetails.sponser, c.sponsor),
         monthly_income = coalesce(nullif(spmob_updateremitterdetails.monthlyincome, 0), c.monthly_income),
         dual_nationality = coalesce(nullif(spmob_updateremitterdetails.dualnationality, ''), c.dual_nationality),
         address1 = coalesce(spmob_updateremitterdetails.address, c.address1),
         profession_text = coalesce(spmob_updateremitterdetails.otherprof, c.profession_text)
   where c.ccode = spmob_updateremitterdetails.ccode and c.cust_id = spmob_updateremitterdetails.remcode
  returning 'Sucess'
$$;

-- SPMOB_REMCUSTPHOTO (AddProfilePic): the customer's profile picture file name; flag and imgName, or no row.
create or replace function spmob_remcustphoto(remccode int, remcode int, remphotopath text default null)
returns table (flag text, "imgName" text) language sql as $$
  update customer c set profile_pic = spmob_remcustphoto.remphotopath
   where c.ccode = spmob_remcustphoto.remccode and c.cust_id = spmob_remcustphoto.remcode
  returning 'Sucess', c.profile_pic
$$;
