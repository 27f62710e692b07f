-- IXBENEX core tables, shared by every job group (mobile, online portal, back office).
-- Loaded first into a fresh database; group files (10_... 30_...) add their own tables,
-- columns and functions. Guide: notes/db_schema.md. Codes: ccode = company (100).

-- Company and its own branches
create table company (
  ccode int primary key,
  name text not null,
  short_name text,
  cou_code char(2) not null,               -- home country (QA)
  cur_code char(3) not null,               -- local currency (QAR): "LC" amounts
  address text, phone text, email text, website text,
  status smallint not null default 1
);

create table company_branch (
  br_code int primary key,
  ccode int not null references company,
  name text not null,
  address text, phone text,
  status smallint not null default 1
);

-- Countries (also nationalities) and currencies: not company-scoped
create table country (
  cou_code char(2) primary key,            -- ISO 3166 alpha-2 (QA, PK, IN, PH...)
  name text not null,
  nationality text not null,               -- "Pakistani"
  dial_code text,                          -- "+92"
  cur_code char(3),                        -- main currency
  has_state boolean not null default false,-- bank branches searched by state/district
  status smallint not null default 1
);

create table currency (
  cur_code char(3) primary key,            -- ISO 4217 (QAR, PKR...)
  name text not null,
  symbol text,
  decimals smallint not null default 2,
  cou_code char(2)
);

-- Small code/name lists, one kind per list (IDTYPE, POT, SOI, PROF, INCOME, SPONSOR,
-- RELATION, ACCTYPE, ROUTETYPE, DELTYPE, TXNSTATUS, CONTACTREASON; groups may add kinds)
create table lookup (
  ccode int not null references company,
  kind text not null,
  code int not null,
  name text not null,
  status smallint not null default 1,
  sort int not null default 0,
  primary key (ccode, kind, code)
);

-- Company settings (name/value), e.g. transaction limits
create table setting (
  ccode int not null references company,
  name text not null,
  value text,
  primary key (ccode, name)
);

-- Payout banks, their states/districts and branches, per destination country
create table bank (
  bank_id int primary key,                 -- BANKID / BEN_DDBBANKC
  ccode int not null references company,
  cou_code char(2) not null references country,
  bank_code text not null,                 -- short/assigned code (BANKCODE, BANKASSIGNCODE)
  name text not null,
  swift text,
  acc_no_len int,                          -- account number length (ACCNOLEN)
  status smallint not null default 1
);

create table state (
  state_id int primary key,
  ccode int not null references company,
  cou_code char(2) not null references country,
  name text not null,
  status smallint not null default 1
);

create table district (
  district_id int primary key,
  ccode int not null references company,
  state_id int not null references state,
  name text not null,
  status smallint not null default 1
);

create table bank_branch (
  branch_id int primary key,               -- BRANCHID / BEN_DDBBRC
  ccode int not null references company,
  bank_id int not null references bank,
  branch_code text not null,               -- BRCODE (bank's own code)
  name text not null,
  address text, phone text, city text,
  swift text,
  route_type int,                          -- lookup ROUTETYPE (1 IFSC...)
  route_code text,                         -- e.g. the IFSC code
  state_id int references state,
  district_id int references district,
  status smallint not null default 1
);

-- Transfer modes a bank accepts (EzeRemit: IMPS, NEFT, IBFT, INSTAPAY...)
create table transfer_mode (
  ccode int not null references company,
  bank_id int not null references bank,
  mode_code text not null,
  name text not null,
  status smallint not null default 1,
  primary key (ccode, bank_id, mode_code)
);

-- Products: what the company sends where (country + currency + delivery type)
create table product (
  product_code int primary key,            -- BEN_TTPROD / prodCode
  ccode int not null references company,
  cou_code char(2) not null references country,
  cur_code char(3) not null references currency,
  deltype int not null,                    -- lookup DELTYPE (1 bank transfer, 2 cash pickup)
  name text not null,
  min_amount numeric(18,2) not null,       -- limits of one transfer, in LC
  max_amount numeric(18,2) not null,
  status smallint not null default 1
);

-- Exchange rates, one per company and foreign currency.
-- fc = lc * rate when operator = '*', fc = lc / rate when operator = '/'.
create table exchange_rate (
  ccode int not null references company,
  cur_code char(3) not null references currency,
  rate_group text not null default 'TT',
  cost_rate numeric(18,6) not null,        -- company's cost (HO/IBR rate)
  min_rate numeric(18,6) not null,         -- lowest/highest rate a teller may give
  rate numeric(18,6) not null,             -- the customer's rate (normal/teller rate)
  max_rate numeric(18,6) not null,
  operator char(1) not null default '*',
  status smallint not null default 1,
  updated_at timestamp not null default now(),
  primary key (ccode, cur_code)
);

-- Customer charge per product by LC amount: from_amount <= lc <= to_amount
create table charge_slab (
  ccode int not null references company,
  product_code int not null references product,
  from_amount numeric(18,2) not null,
  to_amount numeric(18,2) not null,
  charge numeric(18,2) not null,           -- in LC
  primary key (ccode, product_code, from_amount)
);

-- Customers (remitters): one row per customer for mobile app, online portal and back office
create table customer (
  cust_id int generated by default as identity (start with 10001) primary key, -- REM_CODE / CustomerID
  ccode int not null references company,
  first_name text, middle_name text, last_name text,
  full_name text generated always as (btrim(regexp_replace(coalesce(first_name, '') || ' '
    || coalesce(middle_name, '') || ' ' || coalesce(last_name, ''), '\s+', ' ', 'g'))) stored,
  gender char(1),                          -- M / F
  dob date,
  nationality char(2),                     -- country code
  dual_nationality char(2),
  country_of_birth char(2),
  mobile text,
  email text,
  language smallint,                       -- 1 English, 2 Arabic
  address1 text, address2 text, city text,
  -- ID document
  id_type int,                             -- lookup IDTYPE
  id_no text,
  id_issue_date date,
  id_expiry date,
  id_issue_place text,
  id_issue_country char(2),
  passport_no text, passport_expiry date, dual_passport_no text,
  id_front_image text, id_back_image text, selfie_image text, video_file text,
  profile_pic text,
  -- profile
  profession int,                          -- lookup PROF
  profession_text text,                    -- "other profession"
  employer text,
  sponsor text, sponsor_category text, sub_sponsor text,
  source_of_income int,                    -- lookup SOI
  annual_income int,                       -- lookup INCOME
  monthly_income int,                      -- lookup INCOME
  -- state
  source smallint not null default 1,      -- registered from: 1 mobile, 2 online, 3 branch
  submitted_by text,
  status smallint not null default 0,      -- 0 registered (not verified), 1 active, 2 blocked, 9 closed
  kyc_status char(1) not null default 'N', -- N none, P pending review, A approved, R rejected
  kyc_remarks text,
  -- mobile app login (user name = mobile number or email)
  mob_status smallint not null default 0,  -- 0 not activated, 1 device verified, 2 MPIN set (active)
  mob_password text,
  mpin text,
  device_id text,
  fcm_token text,
  mob_platform text, mob_model text, mob_os_ver text, app_ver text,
  last_ip text,
  last_login_at timestamp,
  first_login boolean not null default true,
  -- online portal login
  onl_status smallint not null default 0,  -- 0 no online access, 1 active
  onl_user_name text,
  onl_password text,
  onl_last_login_at timestamp,
  created_at timestamp not null default now()
);

-- One-time passwords for every OTP job. purpose: REG, PREREG, ACTIVATE, MPIN, LOGIN, BENE,
-- TXN, FORGETPWD... ; ref: what the code is for (customer id, mobile, bene id, txn ref) as text.
create table otp (
  otp_id int generated by default as identity primary key,
  ccode int not null references company,
  purpose text not null,
  ref text not null,
  code text not null,
  created_at timestamp not null default now(),
  expires_at timestamp not null,
  used boolean not null default false
);

-- Beneficiaries of a customer
create table beneficiary (
  bene_id int generated by default as identity primary key,  -- BEN_SLNO / BeneID
  ccode int not null references company,
  cust_id int not null references customer,                 -- BEN_REM
  cou_code char(2),                        -- BEN_DCOU
  cur_code char(3),                        -- BEN_TTCURR
  product_code int,                        -- BEN_TTPROD
  deltype int,                             -- BEN_DELTYPE, lookup DELTYPE
  title text,
  first_name text, middle_name text, last_name text,
  family_name text,                        -- BEN_FANAME
  nick_name text,
  full_name text generated always as (btrim(regexp_replace(coalesce(first_name, '') || ' '
    || coalesce(middle_name, '') || ' ' || coalesce(last_name, ''), '\s+', ' ', 'g'))) stored,
  dob date,
  nationality char(2),
  mobile text, phone text, email text,
  id_type int, id_no text, id_expiry date,
  address text, street text, city text, zip text, addr_state text,
  bank_id int,                             -- BEN_DDBBANKC (bank.bank_id)
  branch_id int,                           -- BEN_DDBBRC (bank_branch.branch_id)
  bank_name text, branch_name text,        -- typed by hand when not chosen from the lists
  account_no text,                         -- BEN_DDACCNO (account / IBAN)
  account_name text,
  account_type int,                        -- lookup ACCTYPE
  swift text,
  route_type int,                          -- lookup ROUTETYPE
  route_code text,
  transfer_mode text,                      -- transfer_mode.mode_code
  ezr_branch_code text,                    -- bank_branch.branch_code for EzeRemit
  relation_code int,                       -- lookup RELATION
  relation text,
  reason text,
  pot int,                                 -- lookup POT
  status smallint not null default 0,      -- 0 pending OTP, 1 active, 2 inactive, 9 deleted
  created_at timestamp not null default now()
);

-- Remittances (transactions)
create table remittance (
  txn_ref_no bigint generated by default as identity (start with 1000000001) primary key,
  ccode int not null references company,
  cust_id int not null references customer,                 -- RM_REMID
  bene_id int not null references beneficiary,              -- RM_BENSLNO
  product_code int,
  cou_code char(2), cur_code char(3), deltype int,
  lc_amount numeric(18,2) not null,        -- amount converted, in LC (QAR)
  fc_amount numeric(18,2) not null,        -- amount paid out, in cur_code
  rate numeric(18,6) not null,
  cost_rate numeric(18,6),
  charge numeric(18,2) not null default 0,
  discount numeric(18,2) not null default 0,
  redeem_amount numeric(18,2) not null default 0,           -- loyalty amount used
  net_amount numeric(18,2) not null,       -- customer pays: lc_amount + charge - discount - redeem_amount
  amount_received numeric(18,2) not null default 0,
  soi int,                                 -- lookup SOI
  pot int,                                 -- lookup POT
  status smallint not null default 0,      -- lookup TXNSTATUS
  source smallint not null default 1,      -- 1 mobile, 2 online, 3 branch
  payment_id bigint,
  pay_res_code text, pay_res_msg text,
  paid_at timestamp,
  value_date date not null default current_date,
  created_at timestamp not null default now()
);

-- Messages shown to a customer in the app / portal
create table notification (
  notif_id int generated by default as identity primary key,
  ccode int not null references company,
  cust_id int not null references customer,
  msg_type text,
  message text not null,
  is_read boolean not null default false,
  created_at timestamp not null default now()
);

-- "Contact us" requests from app, portal (and seen by the back office)
create table contact_request (
  contact_id int generated by default as identity primary key,
  ccode int not null references company,
  source smallint not null default 1,      -- 1 mobile, 2 online
  cust_id int references customer,
  name text, mobile text, email text, id_no text, device_id text,
  reason_type int,                         -- lookup CONTACTREASON
  description text,
  status smallint not null default 0,      -- 0 open, 1 answered
  created_at timestamp not null default now()
);

-- Loyalty: partner merchants and the points ledger (collected on remittances, redeemed at merchants)
create table merchant (
  merchant_id int primary key,
  ccode int not null references company,
  code text, name text not null,
  address text, phone text, email text,
  image text, lat text, lng text,
  description text,
  valid_to date,
  status smallint not null default 1
);

create table loyalty_txn (
  lp_ref int generated by default as identity primary key,
  ccode int not null references company,
  cust_id int not null references customer,
  kind char(1) not null,                   -- C collected, R redeemed
  txn_ref_no bigint references remittance, -- the remittance that earned the points
  merchant_id int references merchant,     -- where they were redeemed
  points int not null,                     -- always positive; kind gives the sign
  amount numeric(18,2) not null default 0, -- LC value of the points
  status smallint not null default 0,      -- 0 pending, 1 done/approved, 2 cancelled
  approved_by text, approved_at timestamp,
  created_at timestamp not null default now()
);

-- Refer-a-friend promotions
create table referral (
  ref_id int generated by default as identity primary key,
  ccode int not null references company,
  cust_id int not null references customer,  -- who referred
  mobile text not null,                      -- the friend's mobile
  description text,
  device_id text,
  friend_cust_id int references customer,    -- the friend once registered
  status smallint not null default 0,        -- 0 invited, 1 confirmed
  created_at timestamp not null default now()
);

-- School fees: schools, their classes and fees, students (children of a customer), payments
create table school (
  school_id int primary key,
  ccode int not null references company,
  name text not null, name_ar text,
  address text, contact_person text, phone text,
  charge numeric(18,2) not null default 0,  -- service charge on a payment
  charge_type smallint not null default 1,  -- 1 fixed amount, 2 percent
  status smallint not null default 1
);

create table school_class (
  class_id int primary key,
  ccode int not null references company,
  school_id int not null references school,
  standard text not null,
  monthly_fee numeric(18,2) not null,
  annual_fee numeric(18,2) not null default 0
);

create table student (
  stud_id int generated by default as identity primary key,
  ccode int not null references company,
  cust_id int not null references customer,   -- the parent
  school_id int not null references school,
  class_id int references school_class,
  reg_no text not null,                       -- admission number
  name text not null,
  standard text, division text,
  fee numeric(18,2),
  status smallint not null default 1,         -- 1 active, 9 deleted
  created_at timestamp not null default now()
);

create table school_fee_txn (
  ref_no bigint generated by default as identity (start with 5000000001) primary key,
  ccode int not null references company,
  cust_id int not null references customer,
  school_id int not null references school,
  fee_structure smallint,                     -- 1 monthly, 2 quarterly, 3 half-yearly, 4 yearly
  annual_fee_type smallint,
  incl_annual_fee smallint,
  from_month smallint, to_month smallint,
  total_amount numeric(18,2) not null,
  charge numeric(18,2) not null default 0,
  remarks text,
  status smallint not null default 0,         -- 0 pending, 1 paid, 2 cancelled
  created_at timestamp not null default now()
);

create table school_fee_item (
  ref_no bigint not null references school_fee_txn,
  stud_id int not null references student,
  fee numeric(18,2) not null,
  primary key (ref_no, stud_id)
);

-- Shared helper functions (not procedures)

-- Issue a new 6-digit code for (purpose, ref); earlier unused codes for it stop working.
create function otp_new(p_ccode int, p_purpose text, p_ref text, p_minutes int default 5)
returns text language plpgsql as $$
declare v_code text := (100000 + floor(random() * 900000))::int::text;
begin
  update otp set used = true
   where ccode = p_ccode and purpose = p_purpose and ref = p_ref and not used;
  insert into otp (ccode, purpose, ref, code, expires_at)
  values (p_ccode, p_purpose, p_ref, v_code, now() + make_interval(mins => coalesce(p_minutes, 5)));
  return v_code;
end $$;

-- True (and the code is spent) when p_code is the live code for (purpose, ref).
create function otp_use(p_ccode int, p_purpose text, p_ref text, p_code text)
returns boolean language plpgsql as $$
begin
  update otp set used = true
   where ccode = p_ccode and purpose = p_purpose and ref = p_ref and code = btrim(p_code)
     and not used and expires_at >= now();
  return found;
end $$;

-- Dates that arrive as request strings: yyyy-MM-dd..., dd/MM/yyyy (MM/dd/yyyy when the day
-- can only be second), dd-Mon-yyyy; separators / - . ; '' or null -> null
create function parse_date(p text) returns date language plpgsql stable as $$
declare m text[];
begin
  p := nullif(btrim(p), '');
  if p is null then return null; end if;
  if p ~ '^\d{4}-\d{1,2}-\d{1,2}' then return substring(p from '^\d{4}-\d{1,2}-\d{1,2}')::date; end if;
  m := regexp_match(p, '^(\d{1,2})[/.-](\d{1,2})[/.-](\d{4})');
  if m is not null then
    if m[2]::int > 12 then return make_date(m[3]::int, m[1]::int, m[2]::int); end if;
    return make_date(m[3]::int, m[2]::int, m[1]::int);
  end if;
  return to_date(p, 'DD-Mon-YYYY');
end $$;
