-- Group 6: loyalty, merchants and promotions (mobile): LoltyPTSHistory, DisplayLPartnerList,
-- AddCustomerLoyaltyRedeem, AddMerchantRedeemApprove, UpdateCustomerLoyaltyStatus,
-- DisplayMerchantList, AddPromotion, ExistReferalFriendList, PromotionReferalFriendList,
-- PromotionConfirm, VerifyPromotionCode.
-- A redeem is a loyalty_txn row of kind R: pending (0) until the merchant approves it (1), or the
-- customer cancels it (2). Balance = collected and done - redeemed and not cancelled.
-- A referral is a referral row: the customer's friend's mobile, confirmed (1) by the friend.
-- A promotion code is a customer's id (the referrer's code that a friend enters).

-- SPMOB_CUSTREDEEMOPERATION answers 1, 4 and 5 as flags in the same column as the redeem's
-- reference: references start above them.
select setval(pg_get_serial_sequence('loyalty_txn', 'lp_ref'),
              greatest(1000, (select coalesce(max(lp_ref), 0) from loyalty_txn)));

-- LoltyPTSHistory (GetLPHistoryList): the customer's points collected and redeemed, newest first.
create or replace function spmob_lphistorylist(ccode int, custid int)
returns table (code text, "customerID" text, "txtSrc" text, "txnRefNo" text, "collPts" text, "collAmt" text,
               "redemPts" text, "redemAmt" text, "lpName" text, "txnDate" text, statsvalue text,
               merchantid text, lpcode text, scannerimg text)
language sql stable as $$
  select l.lp_ref::text, l.cust_id::text,
         case l.kind when 'C' then 'Remittance' else 'Redeem' end,
         coalesce(l.txn_ref_no::text, ''),
         case l.kind when 'C' then l.points else 0 end::text,
         case l.kind when 'C' then l.amount else 0 end::text,
         case l.kind when 'R' then l.points else 0 end::text,
         case l.kind when 'R' then l.amount else 0 end::text,
         coalesce(m.name, ''), to_char(l.created_at, 'YYYY-MM-DD HH24:MI:SS'), l.status::text,
         coalesce(m.merchant_id::text, ''), coalesce(m.code, ''), coalesce(m.image, '')
    from loyalty_txn l left join merchant m on m.merchant_id = l.merchant_id
   where l.ccode = spmob_lphistorylist.ccode and l.cust_id = spmob_lphistorylist.custid
   order by l.created_at desc, l.lp_ref desc
$$;

-- DisplayLPartnerList (GetLPCompany): the company's active loyalty partners still valid.
create or replace function spmob_getlpcmpy(lp_ccode int)
returns table ("LPID" text, "ImgPath" text, "LPCode" text, "Lati" text, "Longti" text, "LpCmpyName" text,
               "LpCmpyAddr" text, "LPDescp" text, "Vaildality" text, "Location" text, "HtmlDetails" text,
               "URLs" text, statusvalue text)
language sql stable as $$
  select m.merchant_id::text, coalesce(m.image, ''), coalesce(m.code, ''), coalesce(m.lat, ''), coalesce(m.lng, ''),
         m.name, coalesce(m.address, ''), coalesce(m.description, ''), coalesce(to_char(m.valid_to, 'YYYY-MM-DD'), ''),
         coalesce(m.lat || ',' || m.lng, ''), coalesce(m.description, ''), '', m.status::text
    from merchant m
   where m.ccode = lp_ccode and m.status = 1 and (m.valid_to is null or m.valid_to >= current_date)
   order by m.name
$$;

-- The mail details of a redeem (customer and merchant), for the answers below.
create or replace function lp_redeem_mail(p_ref int)
returns table (txndate text, customer text, "custEmail" text, custphone text, merchantphone text,
               merchantemail text, merchantname text, refno text, lppoints text, lpamounts text, imagescanpath text)
language sql stable as $$
  select to_char(l.created_at, 'YYYY-MM-DD HH24:MI:SS'), c.full_name, coalesce(c.email, ''), coalesce(c.mobile, ''),
         coalesce(m.phone, ''), coalesce(m.email, ''), m.name, l.lp_ref::text, l.points::text, l.amount::text,
         coalesce(m.image, '')
    from loyalty_txn l join customer c on c.cust_id = l.cust_id join merchant m on m.merchant_id = l.merchant_id
   where l.lp_ref = p_ref
$$;

-- AddCustomerLoyaltyRedeem: refno 5 under 3000 points, 4 not a multiple of 3, 1 more than the
-- balance; else the new pending redeem's reference with its mail details. No row: no such merchant.
create or replace function spmob_custredeemoperation(lpcustccode int, lpcustmadeby int, lpcustpoints bigint,
  lpcustamt numeric, lpcustmerchant int, lpcustref int default 0)
returns table (refno bigint, txndate text, customer text, "custEmail" text, custphone text, merchantphone text,
               merchantemail text, merchantname text, imagescanpath text)
language plpgsql as $$
declare v_bal bigint; v_ref int;
begin
  if lpcustpoints < 3000 then return query select 5::bigint, '', '', '', '', '', '', '', ''; return; end if;
  if lpcustpoints % 3 <> 0 then return query select 4::bigint, '', '', '', '', '', '', '', ''; return; end if;
  select coalesce(sum(case when l.kind = 'C' and l.status = 1 then l.points
                           when l.kind = 'R' and l.status <> 2 then -l.points else 0 end), 0) into v_bal
    from loyalty_txn l where l.ccode = lpcustccode and l.cust_id = lpcustmadeby;
  if v_bal < lpcustpoints then return query select 1::bigint, '', '', '', '', '', '', '', ''; return; end if;
  insert into loyalty_txn (ccode, cust_id, kind, merchant_id, points, amount, status)
  select lpcustccode, lpcustmadeby, 'R', m.merchant_id, lpcustpoints, lpcustamt, 0
    from merchant m where m.merchant_id = lpcustmerchant and m.ccode = lpcustccode and m.status = 1
  returning lp_ref into v_ref;
  return query select v_ref::bigint, d.txndate, d.customer, d."custEmail", d.custphone, d.merchantphone,
                      d.merchantemail, d.merchantname, d.imagescanpath from lp_redeem_mail(v_ref) d;
end $$;

-- AddMerchantRedeemApprove: the merchant approves a pending redeem made at it; approved by = the
-- calling user. No row: no such pending redeem at that merchant.
create or replace function spmob_updatecustredeemstatus(lpcustccode int, lpcustappby bigint, lpcustref int,
  lpcustmerchant int)
returns table (flag text, txndate text, customer text, "custEmail" text, custphone text, merchantphone text,
               merchantemail text, merchantname text, refno text, lppoints text, lpamounts text)
language plpgsql as $$
begin
  update loyalty_txn l set status = 1, approved_by = lpcustappby::text, approved_at = now()
   where l.lp_ref = lpcustref and l.ccode = lpcustccode and l.merchant_id = lpcustmerchant
     and l.kind = 'R' and l.status = 0;
  if not found then return; end if;
  return query select '1', d.txndate, d.customer, d."custEmail", d.custphone, d.merchantphone, d.merchantemail,
                      d.merchantname, d.refno, d.lppoints, d.lpamounts from lp_redeem_mail(lpcustref) d;
end $$;

-- UpdateCustomerLoyaltyStatus: the customer cancels a pending redeem of theirs; its points come
-- back. No row: no such pending redeem of that customer.
create or replace function spmob_changecustredeemstatus(lpcustccode int, lpcustmadeby int, lpcustref int)
returns table (flag text, txndate text, customer text, "custEmail" text, custphone text, merchantphone text,
               merchantemail text, merchantname text, refno text)
language plpgsql as $$
begin
  update loyalty_txn l set status = 2
   where l.lp_ref = lpcustref and l.ccode = lpcustccode and l.cust_id = lpcustmadeby
     and l.kind = 'R' and l.status = 0;
  if not found then return; end if;
  return query select '2', d.txndate, d.customer, d."custEmail", d.custphone, d.merchantphone, d.merchantemail,
                      d.merchantname, d.refno from lp_redeem_mail(lpcustref) d;
end $$;

-- can't be named like the parameter merchantid.
do $$ begin
  create type lp_merchant_row as (refno text, "txnDate" text, custid text, madeon text, approvedby text,
    approveddate text, points text, amount text, merchantid text, customer text, status text);
exception when duplicate_object then null;
end $$;

create or replace function spmob_lpmerchantlist(ccode int, merchantid int, customerid int default null)
returns setof lp_merchant_row
language sql stable as $$
  select l.lp_ref::text, to_char(l.created_at, 'YYYY-MM-DD'), l.cust_id::text,
         to_char(l.created_at, 'YYYY-MM-DD HH24:MI:SS'), coalesce(l.approved_by, ''),
         coalesce(to_char(l.approved_at, 'YYYY-MM-DD HH24:MI:SS'), ''), l.points::text, l.amount::text,
         l.merchant_id::text, c.full_name, l.status::text
    from loyalty_txn l join customer c on c.cust_id = l.cust_id
   where l.ccode = spmob_lpmerchantlist.ccode and l.merchant_id = spmob_lpmerchantlist.merchantid and l.kind = 'R'
   order by l.created_at desc, l.lp_ref desc
$$;

-- AddPromotion: the customer refers a friend's mobile. Newno 1 stored, 2 the mobile is referred
-- already, 3 the mobile is a customer already.
create or replace function spmob_insertpromotion(ccode int, custid int, mobile text default null,
  deviceuid text default null, descr text default null)
returns table (newno int)
language plpgsql as $$
begin
  if exists (select 1 from customer c where c.ccode = spmob_insertpromotion.ccode and c.mobile = btrim(spmob_insertpromotion.mobile)) then
    return query select 3;
  elsif exists (select 1 from referral r where r.ccode = spmob_insertpromotion.ccode and r.mobile = btrim(spmob_insertpromotion.mobile)) then
    return query select 2;
  else
    insert into referral (ccode, cust_id, mobile, description, device_id)
    values (spmob_insertpromotion.ccode, custid, btrim(spmob_insertpromotion.mobile), descr, deviceuid);
    return query select 1;
  end if;
end $$;

-- ExistReferalFriendList (GetExistReferalList): the friends the customer has referred; a friend's
-- id and name once the friend has confirmed.
create or replace function spmob_getexistreferallist(custid int, ccode int)
returns table ("CustomerID" text, "CustomerName" text, "Mobile" text, "ReferalStatus" text)
language sql stable as $$
  select coalesce(f.cust_id::text, ''), coalesce(f.full_name, ''), r.mobile, r.status::text
    from referral r left join customer f on f.cust_id = r.friend_cust_id
   where r.ccode = spmob_getexistreferallist.ccode and r.cust_id = spmob_getexistreferallist.custid
   order by r.created_at desc, r.ref_id desc
$$;

-- PromotionReferalFriendList: the customers who referred this mobile.
create or replace function spmob_getreferalfriendlist(ccode int, mobile text default null)
returns table ("CustomerID" text, "CustomerName" text, "Mobile" text, "ReferalStatus" text)
language sql stable as $$
  select c.cust_id::text, c.full_name, coalesce(c.mobile, ''), r.status::text
    from referral r join customer c on c.cust_id = r.cust_id
   where r.ccode = spmob_getreferalfriendlist.ccode and r.mobile = btrim(spmob_getreferalfriendlist.mobile)
   order by r.created_at, r.ref_id
$$;

-- PromotionConfirm: the friend (custid, refmobile) confirms that refcustid referred them.
-- Newno 1 confirmed, 0 no open referral of that mobile by that customer.
create or replace function spmob_confirmpromotion(ccode int, refcustid int, custid int default null,
  refmobile text default null, deviceid text default null)
returns table (newno int)
language plpgsql as $$
begin
  update referral r set status = 1, friend_cust_id = custid
   where r.ccode = spmob_confirmpromotion.ccode and r.cust_id = refcustid and r.mobile = btrim(refmobile)
     and r.status = 0;
  return query select case when found then 1 else 0 end;
end $$;

-- VerifyPromotionCode: flag 1 when the code (uid) is the id of another customer of the company,
-- 0 otherwise.
create or replace function spmob_verify_referfriendloyality(uid text, ccode int, custid int default null)
returns table (flag text)
language sql stable as $$
  select case when exists (select 1 from customer c
                            where c.ccode = spmob_verify_referfriendloyality.ccode
                              and c.cust_id::text = btrim(uid) and c.cust_id is distinct from custid)
              then '1' else '0' end
$$;
