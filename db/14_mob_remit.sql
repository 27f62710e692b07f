-- Group 5: rates and remittances (mobile): DisplayRate, FetchBeneficiaryRate, APIRate, Remittance,
-- RemittanceUpdateStatus, VerifyOTPWithTXN, ResendOTPWithTXN, FetchTXNReceipt, AddTransReceipt,
-- DisplayTransactionStatus, and Mobile_TORNENO_DAL.PKRRebateCheck.
-- A remittance is stored with status 0 and an OTP (purpose TXN, ref = txn_ref_no); the OTP moves it
-- to 1 (awaiting payment); RemittanceUpdateStatus sets the status the app sends. A transfer that gets
-- paid or completed (2, 3) collects one loyalty point per QAR; failing or cancelling it later
-- (4, 5) cancels those points.

-- PKR_REBATE_LIMIT: transfers in PKR of at least this many QAR get their charge rebated (Pakistan
-- Remittance Initiative). LP_POINT_VALUE: QAR value of one loyalty point.
insert into setting (ccode, name, value) values
(100, 'PKR_REBATE_LIMIT', '750'),
(100, 'LP_POINT_VALUE', '0.01')
on conflict do nothing;

-- The quote for an amount in a product: the stored rate, LC and FC amounts (LC from FC when no LC
-- is given), the charge of its slab, and the PKR rebate. No row when the product has no rate.
create or replace function remit_quote(p_ccode int, p_product int, p_lc numeric, p_fc numeric default 0)
returns table (rate numeric, cost_rate numeric, operator text, lc numeric, fc numeric, charge numeric,
               pkr boolean, pkr_limit_lc numeric, pkr_limit_fc numeric, rebate boolean)
language sql stable as $$
  with q as (
    select e.rate r, e.cost_rate cr, e.operator op, p.cur_code = 'PKR' pkr,
           coalesce(nullif(p_lc, 0), round(case e.operator when '*' then p_fc / e.rate else p_fc * e.rate end, 2)) lc,
           (select s.value::numeric from setting s where s.ccode = p_ccode and s.name = 'PKR_REBATE_LIMIT') lim
      from product p
      join exchange_rate e on e.ccode = p.ccode and e.cur_code = p.cur_code and e.status = 1
     where p.ccode = p_ccode and p.product_code = p_product)
  select q.r, q.cr, q.op::text, q.lc,
         case when coalesce(p_lc, 0) = 0 then p_fc
              else round(case q.op when '*' then q.lc * q.r else q.lc / q.r end, 2) end,
         coalesce((select c.charge from charge_slab c where c.ccode = p_ccode and c.product_code = p_product
                      and q.lc between c.from_amount and c.to_amount), 0),
         q.pkr, case when q.pkr then q.lim else 0 end,
         case when q.pkr then round(case q.op when '*' then q.lim * q.r else q.lim / q.r end, 2) else 0 end,
         q.pkr and q.lc >= q.lim
    from q
$$;

-- DisplayRate (GetRate): the company's rates.
create or replace function spmob_fillcurrencyrate(ccode int)
returns table ("BC" text, "Grp" text, "Name" text, "Typ" text, "RateLow" text, "RateMin" text, "Normal" text,
               "RateMax" text, "HighRate" text, "IBRRate" text, "Opr" text, "Status" text)
language sql stable as $$
  select e.cur_code::text, e.rate_group, c.name, e.rate_group, e.min_rate::text, e.min_rate::text, e.rate::text,
         e.max_rate::text, e.max_rate::text, e.cost_rate::text, e.operator::text, e.status::text
    from exchange_rate e join currency c on c.cur_code = e.cur_code
   where e.ccode = spmob_fillcurrencyrate.ccode and e.status = 1
   order by e.cur_code
$$;

-- Loyalty balance of a customer: points and their QAR value.
create or replace function lp_balance(p_ccode int, p_cust int, out points bigint, out amount numeric)
language sql stable as $$
  select coalesce(sum(case when l.kind = 'C' and l.status = 1 then l.points
                           when l.kind = 'R' and l.status <> 2 then -l.points else 0 end), 0),
         coalesce(sum(case when l.kind = 'C' and l.status = 1 then l.amount
                           when l.kind = 'R' and l.status <> 2 then -l.amount else 0 end), 0)
    from loyalty_txn l where l.ccode = p_ccode and l.cust_id = p_cust
$$;

-- FetchBeneficiaryRate (DisplayBeneRate): [0] the rate and charge for the amount to the customer's
-- active beneficiary, [1] the charge slabs of its product, [2] purposes of transfer.
create or replace function spmob_getremben_ratenew(rm_remid int, rm_benid int, rm_ccode int,
  rm_lcamount numeric default 0, rm_fcamount numeric default 0, deviceid text default null)
returns setof refcursor language plpgsql as $$
declare t0 refcursor; t1 refcursor; t2 refcursor; v_prod int;
begin
  select b.product_code into v_prod from beneficiary b
   where b.bene_id = rm_benid and b.cust_id = rm_remid and b.ccode = rm_ccode and b.status = 1;
  open t0 for
    select q.operator as "Operator", q.cost_rate as "HORate", q.rate as "BranchRate", q.rate as "TellerRate",
           e.min_rate as "TellerMin", e.max_rate as "TellerMax", p.min_amount as "CustMin", p.max_amount as "CustMax",
           q.charge as "CustChg", 1 as "CustChgType", 0::numeric as "BnkChg", 1 as "BnkChgType",
           0::numeric as "BackChg", 1 as "BackChgType", lb.points as "LoyaltyDefAmt", lb.amount as "LoyaltyBalAmt",
           case when q.pkr then '1' else '0' end as "ISPKRAPPLICABLE", q.pkr_limit_lc as "PKRLIMITLC",
           q.pkr_limit_fc as "HIGHERLIMITFC", case when q.rebate then 1 else 0 end as "REBSTS",
           case when q.rebate then 'Charges rebated under the Pakistan Remittance Initiative' else '' end as "REBMSG"
      from product p
      join exchange_rate e on e.ccode = p.ccode and e.cur_code = p.cur_code
      cross join remit_quote(rm_ccode, v_prod, rm_lcamount, rm_fcamount) q
      cross join lp_balance(rm_ccode, rm_remid) lb
     where p.product_code = v_prod;
  return next t0;
  open t1 for
    select c.from_amount as "FromAmount", c.to_amount as "ToAmount", c.charge as "Charge"
      from charge_slab c where c.ccode = rm_ccode and c.product_code = v_prod order by c.from_amount;
  return next t1;
  open t2 for
    select l.code::text as "CDE", l.name as "NME", l.status::text as "Status"
      from lookup l where l.ccode = rm_ccode and l.kind = 'POT' and l.status = 1 order by l.sort;
  return next t2;
end $$;

-- APIRate: [0] what a correspondent's rate service is asked with for the beneficiary and product,
-- [1] the product's charge slabs, [2] purposes of transfer.
create or replace function spmob_fetchrateinputs_v6(companycode int, remcode int, correspondent int default 0,
  product int default 0, beneslno int default 0)
returns setof refcursor language plpgsql as $$
declare t0 refcursor; t1 refcursor; t2 refcursor;
begin
  open t0 for
    select coalesce(k.bank_code, '') as "BM_SHNME", p.product_code::text as "pdt_servicecod",
           to_char(now(), 'YYYY-MM-DD HH24:MI:SS') as "srv_datetime", co.ccode::text as "entity",
           coalesce(k.swift, '') as "BbmWeb", co.cou_code::text as "OrgCountryCode", p.cur_code::text as "PayCurName",
           co.cur_code::text as "SettlementCurCode", correspondent::text as "payerID", b.deltype::text as "hfDelType",
           b.cou_code::text as "DestCountry", coalesce(k.bank_code, '') as "BankAssCodeValue",
           coalesce(br.branch_code, b.ezr_branch_code, '') as "BrassignCodeValue",
           (e.cost_rate - e.rate)::text as "margin", e.operator::text as "Operator",
           coalesce(b.transfer_mode, '') as "TransferMode", case when q.pkr then '1' else '0' end as "ISPKRAPPLICABLE",
           q.pkr_limit_lc as "PKRLIMITLC", q.pkr_limit_fc as "HIGHERLIMITFC", 0 as "REBSTS", '' as "REBMSG",
           e.rate_group as "rateConfiguration", e.rate::text as "offlineRate"
      from beneficiary b
      join company co on co.ccode = b.ccode
      join product p on p.product_code = spmob_fetchrateinputs_v6.product and p.ccode = b.ccode
      join exchange_rate e on e.ccode = p.ccode and e.cur_code = p.cur_code
      cross join remit_quote(b.ccode, p.product_code, 0, 0) q
      left join bank k on k.bank_id = b.bank_id
      left join bank_branch br on br.branch_id = b.branch_id
     where b.bene_id = beneslno and b.cust_id = remcode and b.ccode = companycode and b.status = 1;
  return next t0;
  open t1 for
    select c.from_amount as "FromAmount", c.to_amount as "ToAmount", c.charge as "Charge"
      from charge_slab c where c.ccode = companycode and c.product_code = spmob_fetchrateinputs_v6.product
     order by c.from_amount;
  return next t1;
  open t2 for
    select l.code::text as "CDE", l.name as "NME", l.status::text as "Status"
      from lookup l where l.ccode = companycode and l.kind = 'POT' and l.status = 1 order by l.sort;
  return next t2;
end $$;

-- PKRRebateCheck: whether the PKR rebate applies to transfers to this beneficiary, and its limit.
create or replace function sp_checkpkrapplicable_mob(ccode int, remid int, benslno int)
returns table ("ISPKRAPPLICABLE" text, "PKRLIMITLC" numeric, "HIGHERLIMITFC" numeric)
language sql stable as $$
  select case when q.pkr then '1' else '0' end, q.pkr_limit_lc, q.pkr_limit_fc
    from beneficiary b cross join remit_quote(b.ccode, b.product_code, 0, 0) q
   where b.bene_id = benslno and b.cust_id = remid and b.ccode = sp_checkpkrapplicable_mob.ccode
$$;

-- Remittance (addRemittance): store the transfer at the stored rate with its OTP, within the
-- product's limits and the customer's day/week/month limits. txnstatus, rm_rate and the Api* quote
-- are taken but not used: the rate is the company's stored one.
create or replace function spmob_tt_insert_v6(rm_ccode int, rm_remid int, rm_benslno int,
  rm_fcamt numeric default 0, rm_soi int default null, rm_pot int default null, rm_rate numeric default null,
  rm_lcamnt numeric default 0, txnstatus int default null, rm_amt numeric default 0,
  apicostrate numeric default 0, apinetamt numeric default 0, apicharge numeric default 0,
  apiservicecharge numeric default 0, apilcamt numeric default 0, apifcamt numeric default 0,
  apitellerrate numeric default 0)
returns table ("TempResponseStatus" text, "transactionId" text, "AmtExceedStatus" text,
               "AmtExceedStatusMsg" text, "TxnStatus" text)
language plpgsql as $$
declare b beneficiary; p product; q record; t record; l record; v_ref bigint; v_code text := '0'; v_msg text;
begin
  select * into b from beneficiary x
   where x.bene_id = rm_benslno and x.cust_id = rm_remid and x.ccode = rm_ccode and x.status = 1;
  select * into p from product x where x.product_code = b.product_code;
  select * into q from remit_quote(rm_ccode, b.product_code, rm_lcamnt, rm_fcamt);
  if not found then
    return query select '0', '0', '0', 'Beneficiary not found'::text, ''; return;
  end if;
  select coalesce(sum(r.lc_amount) filter (where r.created_at >= current_date), 0) + q.lc dy,
         coalesce(sum(r.lc_amount) filter (where r.created_at >= now() - interval '7 days'), 0) + q.lc wk,
         coalesce(sum(r.lc_amount) filter (where r.created_at >= date_trunc('month', now())), 0) + q.lc mo
    into t from remittance r where r.ccode = rm_ccode and r.cust_id = rm_remid and r.status not in (4, 5);
  select max(s.value::numeric) filter (where s.name = 'DAY_LIMIT') dl,
         max(s.value::numeric) filter (where s.name = 'WEEK_LIMIT') wl,
         max(s.value::numeric) filter (where s.name = 'MONTH_LIMIT') ml
    into l from setting s where s.ccode = rm_ccode;
  if q.lc < p.min_amount or q.lc > p.max_amount then
    v_code := '1'; v_msg := format('The amount must be between %s and %s QAR', p.min_amount, p.max_amount);
  elsif t.dy > l.dl then v_code := '2'; v_msg := format('Daily limit of %s QAR exceeded', l.dl);
  elsif t.wk > l.wl then v_code := '3'; v_msg := format('Weekly limit of %s QAR exceeded', l.wl);
  elsif t.mo > l.ml then v_code := '4'; v_msg := format('Monthly limit of %s QAR exceeded', l.ml);
  end if;
  if v_code <> '0' then
    return query select '0', '0', v_code, v_msg, ''; return;
  end if;
  insert into remittance (ccode, cust_id, bene_id, product_code, cou_code, cur_code, deltype, lc_amount,
                          fc_amount, rate, cost_rate, charge, discount, redeem_amount, net_amount, soi, pot)
  values (rm_ccode, rm_remid, rm_benslno, p.product_code, p.cou_code, p.cur_code, p.deltype, q.lc, q.fc,
          q.rate, q.cost_rate, q.charge, case when q.rebate then q.charge else 0 end, coalesce(rm_amt, 0),
          q.lc + case when q.rebate then 0 else q.charge end - coalesce(rm_amt, 0),
          nullif(rm_soi, 0), coalesce(nullif(rm_pot, 0), b.pot))
  returning txn_ref_no into v_ref;
  perform otp_new(rm_ccode, 'TXN', v_ref::text);
  return query select '1', v_ref::text, '0', '', '0';
end $$;

-- ResendOTPWithTXN: a new OTP for a transfer still awaiting it, asked from the customer's device.
create or replace function spmob_resendotp_txn(ccode int, musr_deviceuid text default null,
  txnid bigint default null, otplimit int default 5)
returns table ("txnId" text, "BeneName" text, "CustEmail" text, "Mobile" text, "OTP" text, "REM_FULLNAME" text)
language sql as $$
  select r.txn_ref_no::text, b.full_name, coalesce(c.email, ''), coalesce(c.mobile, ''),
         otp_new(r.ccode, 'TXN', r.txn_ref_no::text, otplimit), c.full_name
    from remittance r
    join customer c on c.cust_id = r.cust_id
    join beneficiary b on b.bene_id = r.bene_id
   where r.txn_ref_no = txnid and r.ccode = spmob_resendotp_txn.ccode and r.status = 0
     and c.device_id = musr_deviceuid
$$;

-- VerifyOTPWithTXN: the live OTP of the customer's transfer confirms it (status 0 -> 1).
create or replace function spmob_verifyotp_txn(rem_id int, txnid bigint, ccode int, otp int)
returns table ("CustomerID" text, "EMail" text, "FULLNAME" text, "OTP" text)
language plpgsql as $$
begin
  if not exists (select 1 from remittance r where r.txn_ref_no = txnid and r.cust_id = rem_id
                    and r.ccode = spmob_verifyotp_txn.ccode and r.status = 0)
     or not otp_use(spmob_verifyotp_txn.ccode, 'TXN', txnid::text, spmob_verifyotp_txn.otp::text) then
    return;
  end if;
  update remittance r set status = 1 where r.txn_ref_no = txnid;
  return query select c.cust_id::text, coalesce(c.email, ''), c.full_name, spmob_verifyotp_txn.otp::text
                 from customer c where c.cust_id = rem_id;
end $$;

-- RemittanceUpdateStatus: a TXNSTATUS code for the customer's transfer to that beneficiary, unless it
-- is completed, cancelled or failed already; before its OTP it can only be cancelled. Paid/completed collects the loyalty points, failed/cancelled
-- cancels them.
create or replace function spmob_tt_updatestatus(rm_ccode int, rm_remid int default null,
  rm_benslno int default null, rm_status int default null, rm_txnrefno bigint default null)
returns table ("transactionId" text)
language plpgsql as $$
declare v_ref bigint; v_lc numeric;
begin
  update remittance r set status = rm_status
   where r.txn_ref_no = rm_txnrefno and r.ccode = rm_ccode and r.cust_id = rm_remid and r.bene_id = rm_benslno
     and r.status not in (3, 4, 5) and (r.status > 0 or rm_status = 4)
     and exists (select 1 from lookup l where l.ccode = rm_ccode and l.kind = 'TXNSTATUS' and l.code = rm_status)
  returning r.txn_ref_no, r.lc_amount into v_ref, v_lc;
  if v_ref is null then return; end if;
  if rm_status in (2, 3) then
    insert into loyalty_txn (ccode, cust_id, kind, txn_ref_no, points, amount, status)
    select rm_ccode, rm_remid, 'C', v_ref, floor(v_lc), floor(v_lc) * s.value::numeric, 1
      from setting s where s.ccode = rm_ccode and s.name = 'LP_POINT_VALUE'
       and not exists (select 1 from loyalty_txn l where l.txn_ref_no = v_ref and l.kind = 'C' and l.status = 1);
  elsif rm_status in (4, 5) then
    update loyalty_txn l set status = 2 where l.txn_ref_no = v_ref and l.kind = 'C';
  end if;
  return query select v_ref::text;
end $$;

-- FetchTXNReceipt: the customer's transfer (all of them when no reference is given).
create or replace function spmob_tt_gettxndetails(rm_remid int, rm_txnrefno text default null, rm_ccode int default null,
  ip text default null, bagent text default null)
returns table ("txnRefNo" text, "CurrName" text, "BenMobileNo" text, "BenDelvrTypeID" text, "RMStatus" text,
               "BenNicKName" text, "BeneAccountName" text, "BeneAccountNo" text, "BeneBank" text, "BeneBranch" text,
               "IFSCCode" text, "SourceOfIncome" text, "PurposeOfTran" text, "PayoutAmt" text, "PayInAmt" text,
               "Rate" text, "Charge" text, "Discount" text, "NetAmount" text, "BeneAccountType" text,
               "MarketRate" text, "SaveAmount" text)
language sql stable as $$
  select r.txn_ref_no::text, cu.name, coalesce(b.mobile, ''), r.deltype::text, coalesce(st.name, ''),
         coalesce(nullif(b.nick_name, ''), b.full_name), coalesce(nullif(b.account_name, ''), b.full_name),
         coalesce(b.account_no, ''), coalesce(k.name, b.bank_name, ''), coalesce(br.name, b.branch_name, ''),
         coalesce(br.route_code, b.route_code, ''), coalesce(soi.name, ''), coalesce(pot.name, ''),
         r.fc_amount::text, r.lc_amount::text, r.rate::text, r.charge::text, r.discount::text,
         r.net_amount::text, coalesce(acc.name, ''), coalesce(r.cost_rate, r.rate)::text,
         (r.discount + r.redeem_amount)::text
    from remittance r
    join beneficiary b on b.bene_id = r.bene_id
    join currency cu on cu.cur_code = r.cur_code
    left join bank k on k.bank_id = b.bank_id
    left join bank_branch br on br.branch_id = b.branch_id
    left join lookup st on st.ccode = r.ccode and st.kind = 'TXNSTATUS' and st.code = r.status
    left join lookup soi on soi.ccode = r.ccode and soi.kind = 'SOI' and soi.code = r.soi
    left join lookup pot on pot.ccode = r.ccode and pot.kind = 'POT' and pot.code = r.pot
    left join lookup acc on acc.ccode = r.ccode and acc.kind = 'ACCTYPE' and acc.code = b.account_type
   where r.cust_id = rm_remid and r.ccode = rm_ccode
     and (nullif(btrim(rm_txnrefno), '') is null or r.txn_ref_no = nullif(btrim(rm_txnrefno), '')::bigint)
   order by r.txn_ref_no desc
$$;

-- DisplayTransactionStatus (GetTransactions): the customer's transfers, newest first.
create or replace function spmob_tt_gettxnforremid(rm_ccode int, rm_remid int)
returns table ("txnRefNo" text, "BeneName" text, "Amount" text, "Status" text, "StatusDesc" text,
               "SubmitedDate" text, "SuccessStatus" text, "Currency" text, "Destination" text, "LCAmnt" text,
               "PTCNO" text)
language sql stable as $$
  select r.txn_ref_no::text, b.full_name, r.fc_amount::text, r.status::text, coalesce(st.name, ''),
         to_char(r.created_at, 'DD/MM/YYYY HH24:MI'), case when r.status = 3 then '1' else '0' end,
         r.cur_code::text, co.name, r.lc_amount::text,
         case when r.deltype = 2 then r.txn_ref_no::text else '' end
    from remittance r
    join beneficiary b on b.bene_id = r.bene_id
    join country co on co.cou_code = r.cou_code
    left join lookup st on st.ccode = r.ccode and st.kind = 'TXNSTATUS' and st.code = r.status
   where r.ccode = rm_ccode and r.cust_id = rm_remid
   order by r.txn_ref_no desc
$$;

-- AddTransReceipt (GetTransactionDetails): [0] the customer's transfer as its receipt shows it, with
-- the name the app gives the receipt's PDF.
create or replace function spmob_tt_getreceiptdts_v2(rm_ccode int, rm_remid int, rm_txnrefno text default null)
returns setof refcursor language plpgsql as $$
declare t0 refcursor;
begin
  open t0 for
    select '1' as "flag", 'Receipt_' || r.txn_ref_no || '.pdf' as "Pdfname", 'Receipt ' || r.txn_ref_no as "Pdflinkname",
           r.txn_ref_no::text as "RM_TXNREFNO", to_char(r.created_at, 'DD/MM/YYYY HH24:MI') as "RM_MADEON",
           to_char(r.value_date, 'DD/MM/YYYY') as "RM_VALUEDATE", c.cust_id::text as "RM_REMID", c.full_name as "RM_REMNAME",
           coalesce(n.nationality, '') as "RM_NATIONALITY", coalesce(it.name, '') as "RM_IDTYPE",
           coalesce(c.id_no, '') as "RM_IDNUMBER", coalesce(c.mobile, '') as "RM_MOBILENO", b.full_name as "RM_BENNAME",
           coalesce(b.mobile, '') as "RM_BENMOBILE", co.name as "RM_DESTCOUNTRY", coalesce(dt.name, '') as "RM_DELTYPE",
           coalesce(k.name, b.bank_name, '') as "RM_BENBANK", coalesce(br.name, b.branch_name, '') as "RM_BENBRANCH",
           coalesce(b.account_no, '') as "RM_BENACCNO", r.cur_code::text as "RM_PRDCURRENCY", r.fc_amount as "RM_FCAMT",
           r.lc_amount as "RM_LCAMT", r.rate as "RM_RATE", r.charge as "RM_CHRG1", r.discount as "RM_DISCOUNT",
           r.redeem_amount as "RM_AMT", r.net_amount as "RM_NETAMOUNT", coalesce(soi.name, '') as "RM_SOI",
           coalesce(pot.name, '') as "RM_POT", coalesce(st.name, '') as "RM_STATUS"
      from remittance r
      join customer c on c.cust_id = r.cust_id
      join beneficiary b on b.bene_id = r.bene_id
      join country co on co.cou_code = r.cou_code
      left join country n on n.cou_code = c.nationality
      left join bank k on k.bank_id = b.bank_id
      left join bank_branch br on br.branch_id = b.branch_id
      left join lookup it on it.ccode = r.ccode and it.kind = 'IDTYPE' and it.code = c.id_type
      left join lookup dt on dt.ccode = r.ccode and dt.kind = 'DELTYPE' and dt.code = r.deltype
      left join lookup soi on soi.ccode = r.ccode and soi.kind = 'SOI' and soi.code = r.soi
      left join lookup pot on pot.ccode = r.ccode and pot.kind = 'POT' and pot.code = r.pot
      left join lookup st on st.ccode = r.ccode and st.kind = 'TXNSTATUS' and st.code = r.status
     where r.ccode = rm_ccode and r.cust_id = rm_remid and r.txn_ref_no::text = btrim(rm_txnrefno);
  return next t0;
end $$;
