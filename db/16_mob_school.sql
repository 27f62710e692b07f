-- Group 7: school fees (mobile). Schools, classes, students and fee payments are the core tables
-- school, school_class, student, school_fee_txn, school_fee_item.

-- Fee structures a payment can follow (school_fee_txn.fee_structure; the app's applfeeStrct).
insert into lookup (ccode, kind, code, name, status, sort) values
(100, 'FEESTRUCT', 1, 'Monthly', 1, 1),
(100, 'FEESTRUCT', 2, 'Quarterly', 1, 2),
(100, 'FEESTRUCT', 3, 'Half Yearly', 1, 3),
(100, 'FEESTRUCT', 4, 'Yearly', 1, 4)
on conflict do nothing;

-- SchoolList (FetchSchoolList_DLL): the company's active schools as SchoolList.
create or replace function spmob_schoollist(ccode int)
returns table ("schoolId" text, "sclNameEng" text, "sclNameArb" text, "sclAddr" text, "sclContPerson" text)
language sql stable as $$
  select s.school_id::text, s.name, coalesce(s.name_ar, ''), coalesce(s.address, ''), coalesce(s.contact_person, '')
    from school s
   where s.ccode = spmob_schoollist.ccode and s.status = 1
   order by s.name
$$;

-- Period of a payment: "January - March" (one month: "January").
create or replace function school_fee_period(from_month int, to_month int)
returns text
language sql stable as $$
  select trim(to_char(make_date(2000, from_month, 1), 'Month'))
         || case when to_month is distinct from from_month
                 then ' - ' || trim(to_char(make_date(2000, to_month, 1), 'Month')) else '' end
$$;

-- Periods of one fee structure (1 monthly, 2 quarterly, 3 half-yearly, 4 yearly): MonID = first month.
create or replace function school_fee_periods(structure int)
returns table ("MonID" text, "MonName" text)
language sql stable as $$
  select m::text, school_fee_period(m, m + p.n - 1)
    from (select case structure when 1 then 1 when 2 then 3 when 3 then 6 else 12 end as n) p,
         generate_series(1, 12, p.n) g(m)
   order by g.m
$$;

-- A parent's active children at a school (StudFeeGrid / AddStudentList rows); studPayMtd is the
-- fee structure of the child's last payment.
create or replace function school_children(ccode int, school int, parent int)
returns table ("studRegNo" text, "studParentId" text, "studPayMtd" text, "studSlNo" text, "studName" text,
               "studStd" text, "studDiv" text, "fee" text, "cmpCode" text, "studStdId" text)
language sql stable as $$
  select st.reg_no, st.cust_id::text,
         coalesce((select t.fee_structure::text from school_fee_item i join school_fee_txn t on t.ref_no = i.ref_no
                    where i.stud_id = st.stud_id and t.status <> 2 order by t.ref_no desc limit 1), ''),
         st.stud_id::text, st.name, coalesce(st.standard, ''), coalesce(st.division, ''), coalesce(st.fee, 0)::text,
         st.ccode::text, coalesce(st.class_id::text, '')
    from student st
   where st.ccode = school_children.ccode and st.school_id = school_children.school
     and st.cust_id = school_children.parent and st.status = 1
   order by st.stud_id
$$;

-- SchoolApplFee (FetchApplSchFee): [0] fee structures, [1] the parent's children at the school,
-- [2] the school's classes and fees, [3] the school's charge, [4]-[7] the periods of each structure.
create or replace function spmob_getappl_fee(ccode int, schoolcde bigint, custid int)
returns setof refcursor
language plpgsql as $$
declare t0 refcursor; t1 refcursor; t2 refcursor; t3 refcursor; t4 refcursor; t5 refcursor; t6 refcursor; t7 refcursor;
begin
  open t0 for select l.name as "ApplFee", l.code::text as "ApplFeeId" from lookup l
               where l.ccode = spmob_getappl_fee.ccode and l.kind = 'FEESTRUCT' and l.status = 1 order by l.sort;
  return next t0;
  open t1 for select * from school_children(spmob_getappl_fee.ccode, spmob_getappl_fee.schoolcde::int, spmob_getappl_fee.custid);
  return next t1;
  open t2 for select c.class_id::text as "schDetId", c.school_id::text as "schCode", c.standard as "schSTD",
                     c.monthly_fee::text as "schMonthFee", c.annual_fee::text as "schAnnuFee", c.ccode::text as "SchCmpy"
                from school_class c
               where c.ccode = spmob_getappl_fee.ccode and c.school_id = spmob_getappl_fee.schoolcde
               order by c.class_id;
  return next t2;
  open t3 for select s.charge::text as "SchCharge", s.charge_type::text as "SchChargeType" from school s
               where s.ccode = spmob_getappl_fee.ccode and s.school_id = spmob_getappl_fee.schoolcde;
  return next t3;
  open t4 for select * from school_fee_periods(1);
  return next t4;
  open t5 for select * from school_fee_periods(2);
  return next t5;
  open t6 for select * from school_fee_periods(3);
  return next t6;
  open t7 for select * from school_fee_periods(4);
  return next t7;
end $$;

-- SchoolFeeList (FetchSchoolFeeList): the fee payments (not cancelled) made to the school, one row per child.
create or replace function spmob_fetchpbc961studgrid(ccode int, schoolref bigint)
returns table ("refNo" text, "sclRefNo" text, "studName" text, "stdard" text, "div" text, "feeType" text,
               "Period" text, "Fees" text)
language sql stable as $$
  select t.ref_no::text, t.school_id::text, st.name, coalesce(st.standard, ''), coalesce(st.division, ''),
         coalesce(l.name, ''), school_fee_period(t.from_month, t.to_month), i.fee::text
    from school_fee_txn t
    join school_fee_item i on i.ref_no = t.ref_no
    join student st on st.stud_id = i.stud_id
    left join lookup l on l.ccode = t.ccode and l.kind = 'FEESTRUCT' and l.code = t.fee_structure
   where t.ccode = spmob_fetchpbc961studgrid.ccode and t.school_id = spmob_fetchpbc961studgrid.schoolref
     and t.status <> 2
   order by t.ref_no desc, st.stud_id
$$;

-- InsertStudent (InsertStudent): stores a child of the parent (remid) at a school; with slno an
-- update, or a delete when action starts with D. [0] the parent's children at the school (the
-- AddStudentList rows), [1] 1 when another active child of the parent at the school has the same
-- admission number (nothing stored), else 0.
create or replace function spmob_insertstud(ccode int, regno text, remid int, name text, standard text,
  division text, fee numeric, schoolid int, stdid text default null, action text default null, slno int default 0)
returns setof refcursor
language plpgsql as $$
declare t0 refcursor; t1 refcursor; dup int := 0;
begin
  if upper(left(coalesce(spmob_insertstud.action, ''), 1)) = 'D' then
    update student set status = 9
     where stud_id = spmob_insertstud.slno and cust_id = spmob_insertstud.remid;
  elsif exists (select 1 from student s where s.ccode = spmob_insertstud.ccode and s.school_id = spmob_insertstud.schoolid
                   and s.cust_id = spmob_insertstud.remid and s.reg_no = spmob_insertstud.regno and s.status = 1
                   and s.stud_id <> coalesce(spmob_insertstud.slno, 0)) then
    dup := 1;
  elsif coalesce(spmob_insertstud.slno, 0) <> 0 then
    update student set reg_no = spmob_insertstud.regno, name = spmob_insertstud.name, standard = spmob_insertstud.standard,
           division = spmob_insertstud.division, fee = spmob_insertstud.fee, school_id = spmob_insertstud.schoolid,
           class_id = nullif(spmob_insertstud.stdid, '')::int
     where stud_id = spmob_insertstud.slno and cust_id = spmob_insertstud.remid;
  else
    insert into student (ccode, cust_id, school_id, class_id, reg_no, name, standard, division, fee)
    values (spmob_insertstud.ccode, spmob_insertstud.remid, spmob_insertstud.schoolid, nullif(spmob_insertstud.stdid, '')::int,
            spmob_insertstud.regno, spmob_insertstud.name, spmob_insertstud.standard, spmob_insertstud.division, spmob_insertstud.fee);
  end if;
  open t0 for select * from school_children(spmob_insertstud.ccode, spmob_insertstud.schoolid, spmob_insertstud.remid);
  return next t0;
  open t1 for select dup;
  return next t1;
end $$;

-- InsertSchoolFeeTxn (Insert_SclFee_Txn): stores a fee payment (pending) for the children in the items
-- XML (dtDetails rows: slNo = student, Fees; rows with isCheck false are left out) and answers its
-- number in newno. totalfeepaid is the whole amount paid, addcharge the charge in it. A child of the
-- payment already paid for (not cancelled) at the school for an overlapping month range this year
-- makes it a duplicate: newno 'Duplicate_<that payment's number>', nothing stored. refno, operation,
-- userid and the parent's nationality, ID and mobile are taken but not kept (nothing reads them).
create or replace function spmob_pbc961studtxn(ccode int, schoolcode bigint, parentid int, refno bigint,
  apcblefeestructure int, incannulafeetype int, incannulafee int, frmmounth int, tomounth int,
  totalfeepaid numeric, addcharge numeric, userid int, xmlstring text, operation text default null,
  nationality text default null, idtype int default null, idno text default null, mobileno text default null)
returns table (newno text)
language plpgsql as $$
declare studs int[]; amounts numeric[]; dupno bigint; newref bigint;
begin
  select array_agg(x.slno), array_agg(x.fees) into studs, amounts
    from xmltable('/NewDataSet/dtDetails' passing xmlparse(document spmob_pbc961studtxn.xmlstring)
                  columns slno int path '@slNo', fees numeric path '@Fees', ischeck text path '@isCheck') x
   where lower(coalesce(x.ischeck, 'true')) not in ('false', '0');

  select t.ref_no into dupno
    from school_fee_txn t join school_fee_item i on i.ref_no = t.ref_no
   where t.ccode = spmob_pbc961studtxn.ccode and t.school_id = spmob_pbc961studtxn.schoolcode and t.status <> 2
     and i.stud_id = any(studs)
     and t.from_month <= spmob_pbc961studtxn.tomounth and t.to_month >= spmob_pbc961studtxn.frmmounth
     and date_part('year', t.created_at) = date_part('year', now())
   order by t.ref_no desc limit 1;
  if dupno is not null then
    return query select 'Duplicate_' || dupno;
    return;
  end if;

  insert into school_fee_txn (ccode, cust_id, school_id, fee_structure, annual_fee_type, incl_annual_fee,
                              from_month, to_month, total_amount, charge)
  values (spmob_pbc961studtxn.ccode, spmob_pbc961studtxn.parentid, spmob_pbc961studtxn.schoolcode,
          spmob_pbc961studtxn.apcblefeestructure, spmob_pbc961studtxn.incannulafeetype, spmob_pbc961studtxn.incannulafee,
          spmob_pbc961studtxn.frmmounth, spmob_pbc961studtxn.tomounth, spmob_pbc961studtxn.totalfeepaid,
          spmob_pbc961studtxn.addcharge)
  returning ref_no into newref;
  insert into school_fee_item (ref_no, stud_id, fee) select newref, u.s, u.f from unnest(studs, amounts) u(s, f);
  return query select newref::text;
end $$;

-- FetchTXNSchoolReceipt (FetchTXNSchoolReceipt): [0] the parent's payment (SchFeeTxnReceipt),
-- [1] its children (StudFeeSumry; studPayMtd = the payment's fee structure, fee = the child's fee in it).
create or replace function spmob_sch_gettxndetails(ccode int, custid int, st_txnrefno text default null)
returns setof refcursor
language plpgsql as $$
declare t0 refcursor; t1 refcursor; txn bigint := nullif(btrim(spmob_sch_gettxndetails.st_txnrefno), '')::bigint;
begin
  open t0 for select t.cust_id::text as "customerID", t.ref_no::text as "refNo", to_char(t.created_at, 'DD/MM/YYYY') as "studDate",
                     case t.status when 0 then 'Pending' when 1 then 'Paid' else 'Cancelled' end as "sstate",
                     t.status::text as "sstatus", t.school_id::text as "schoolCode",
                     coalesce(t.fee_structure::text, '') as "applfeeStrct", coalesce(t.annual_fee_type::text, '') as "applyfeeType",
                     coalesce(t.incl_annual_fee::text, '') as "annualfeeCheck", coalesce(t.from_month::text, '') as "fromMonth",
                     coalesce(t.to_month::text, '') as "toMonth", t.total_amount::text as "totalAmount", t.charge::text as "charge",
                     s.charge_type::text as "chargeType", s.charge::text as "schCharge", s.name as "schName",
                     (t.total_amount - t.charge)::text as "totalAmtNOCharge"
                from school_fee_txn t join school s on s.school_id = t.school_id
               where t.ccode = spmob_sch_gettxndetails.ccode and t.ref_no = txn and t.cust_id = spmob_sch_gettxndetails.custid;
  return next t0;
  open t1 for select st.reg_no as "studRegNo", st.cust_id::text as "studParentId", coalesce(t.fee_structure::text, '') as "studPayMtd",
                     st.stud_id::text as "studSlNo", st.name as "studName", coalesce(st.standard, '') as "studStd",
                     coalesce(st.division, '') as "studDiv", i.fee::text as "fee", coalesce(st.class_id::text, '') as "studStdId"
                from school_fee_txn t join school_fee_item i on i.ref_no = t.ref_no join student st on st.stud_id = i.stud_id
               where t.ccode = spmob_sch_gettxndetails.ccode and t.ref_no = txn and t.cust_id = spmob_sch_gettxndetails.custid
               order by st.stud_id;
  return next t1;
end $$;
