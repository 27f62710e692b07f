-- Reference data for company 100 (home country Qatar, local currency QAR).
-- Destinations: Pakistan (PKR), India (INR), Philippines (PHP). No customers.

insert into company (ccode, name, short_name, cou_code, cur_code, address, phone, email, website) values
(100, 'IXBE Exchange W.L.L.', 'IXBE', 'QA', 'QAR', 'Grand Hamad Street, PO Box 1234, Doha, Qatar',
 '+974 4400 0000', 'info@ixbe.example', 'www.ixbe.example');

insert into company_branch (br_code, ccode, name, address, phone) values
(1, 100, 'Head Office', 'Grand Hamad Street, Doha', '+974 4400 0001'),
(2, 100, 'Industrial Area Branch', 'Street 24, Industrial Area, Doha', '+974 4400 0002'),
(3, 100, 'Al Khor Branch', 'Al Khor Coastal Road, Al Khor', '+974 4400 0003');

insert into currency (cur_code, name, symbol, decimals, cou_code) values
('QAR', 'Qatari Riyal', 'QR', 2, 'QA'),
('PKR', 'Pakistani Rupee', 'Rs', 2, 'PK'),
('INR', 'Indian Rupee', 'Rs', 2, 'IN'),
('PHP', 'Philippine Peso', 'PHP', 2, 'PH');

insert into country (cou_code, name, nationality, dial_code, cur_code, has_state) values
('QA', 'Qatar', 'Qatari', '+974', 'QAR', false),
('PK', 'Pakistan', 'Pakistani', '+92', 'PKR', true),
('IN', 'India', 'Indian', '+91', 'INR', true),
('PH', 'Philippines', 'Filipino', '+63', 'PHP', false),
('BD', 'Bangladesh', 'Bangladeshi', '+880', null, false),
('NP', 'Nepal', 'Nepalese', '+977', null, false),
('LK', 'Sri Lanka', 'Sri Lankan', '+94', null, false),
('EG', 'Egypt', 'Egyptian', '+20', null, false);

insert into lookup (ccode, kind, code, name, sort) values
(100, 'IDTYPE', 1, 'Qatar ID', 1),
(100, 'IDTYPE', 2, 'Passport', 2),
(100, 'IDTYPE', 3, 'National ID Card', 3),
(100, 'DELTYPE', 1, 'Bank Transfer', 1),
(100, 'DELTYPE', 2, 'Cash Pickup', 2),
(100, 'POT', 1, 'Family Support', 1),
(100, 'POT', 2, 'Education', 2),
(100, 'POT', 3, 'Medical Expenses', 3),
(100, 'POT', 4, 'Savings', 4),
(100, 'SOI', 1, 'Salary', 1),
(100, 'SOI', 2, 'Business Income', 2),
(100, 'SOI', 3, 'Savings', 3),
(100, 'PROF', 1, 'Engineer', 1),
(100, 'PROF', 2, 'Driver', 2),
(100, 'PROF', 3, 'Accountant', 3),
(100, 'PROF', 4, 'Nurse', 4),
(100, 'PROF', 5, 'Labourer', 5),
(100, 'PROF', 6, 'Other', 6),
(100, 'INCOME', 1, 'Up to QAR 3,000', 1),
(100, 'INCOME', 2, 'QAR 3,001 - 10,000', 2),
(100, 'INCOME', 3, 'QAR 10,001 - 25,000', 3),
(100, 'INCOME', 4, 'Above QAR 25,000', 4),
(100, 'SPONSOR', 1, 'Al Noor Trading W.L.L.', 1),
(100, 'SPONSOR', 2, 'Doha Construction Company', 2),
(100, 'SPONSOR', 3, 'Gulf Hospitality Group', 3),
(100, 'SPONSOR', 4, 'Self Sponsored', 4),
(100, 'RELATION', 1, 'Father', 1),
(100, 'RELATION', 2, 'Mother', 2),
(100, 'RELATION', 3, 'Spouse', 3),
(100, 'RELATION', 4, 'Brother', 4),
(100, 'RELATION', 5, 'Sister', 5),
(100, 'RELATION', 6, 'Son', 6),
(100, 'RELATION', 7, 'Daughter', 7),
(100, 'RELATION', 8, 'Self', 8),
(100, 'RELATION', 9, 'Friend', 9),
(100, 'ACCTYPE', 1, 'Savings', 1),
(100, 'ACCTYPE', 2, 'Current', 2),
(100, 'ROUTETYPE', 1, 'IFSC', 1),
(100, 'ROUTETYPE', 2, 'SWIFT', 2),
(100, 'TXNSTATUS', 0, 'Awaiting OTP', 0),
(100, 'TXNSTATUS', 1, 'Awaiting Payment', 1),
(100, 'TXNSTATUS', 2, 'Paid - In Process', 2),
(100, 'TXNSTATUS', 3, 'Completed', 3),
(100, 'TXNSTATUS', 4, 'Cancelled', 4),
(100, 'TXNSTATUS', 5, 'Failed', 5),
(100, 'TXNSTATUS', 6, 'On Hold', 6),
(100, 'CONTACTREASON', 1, 'General Inquiry', 1),
(100, 'CONTACTREASON', 2, 'Transaction Issue', 2),
(100, 'CONTACTREASON', 3, 'Complaint', 3),
(100, 'CONTACTREASON', 4, 'Suggestion', 4);

-- Limits of a customer's remittances, in QAR
insert into setting (ccode, name, value) values
(100, 'DAY_LIMIT', '20000'),
(100, 'WEEK_LIMIT', '50000'),
(100, 'MONTH_LIMIT', '100000');

insert into bank (bank_id, ccode, cou_code, bank_code, name, swift, acc_no_len) values
(1001, 100, 'PK', 'HBL', 'Habib Bank Limited', 'HABBPKKA', 14),
(1002, 100, 'PK', 'UBL', 'United Bank Limited', 'UNILPKKA', 12),
(1003, 100, 'PK', 'MCB', 'MCB Bank Limited', 'MUCBPKKA', 16),
(2001, 100, 'IN', 'SBI', 'State Bank of India', 'SBININBB', 11),
(2002, 100, 'IN', 'HDFC', 'HDFC Bank', 'HDFCINBB', 14),
(2003, 100, 'IN', 'FDRL', 'Federal Bank', 'FDRLINBB', 14),
(3001, 100, 'PH', 'BDO', 'BDO Unibank', 'BNORPHMM', 12),
(3002, 100, 'PH', 'BPI', 'Bank of the Philippine Islands', 'BOPIPHMM', 10);

insert into state (state_id, ccode, cou_code, name) values
(11, 100, 'PK', 'Punjab'),
(12, 100, 'PK', 'Sindh'),
(13, 100, 'PK', 'Khyber Pakhtunkhwa'),
(21, 100, 'IN', 'Kerala'),
(22, 100, 'IN', 'Maharashtra'),
(23, 100, 'IN', 'Tamil Nadu');

insert into district (district_id, ccode, state_id, name) values
(111, 100, 11, 'Lahore'),
(112, 100, 11, 'Rawalpindi'),
(121, 100, 12, 'Karachi'),
(122, 100, 12, 'Hyderabad'),
(131, 100, 13, 'Peshawar'),
(211, 100, 21, 'Ernakulam'),
(212, 100, 21, 'Thiruvananthapuram'),
(221, 100, 22, 'Mumbai'),
(222, 100, 22, 'Pune'),
(231, 100, 23, 'Chennai');

insert into bank_branch (branch_id, ccode, bank_id, branch_code, name, address, phone, city, swift,
                         route_type, route_code, state_id, district_id) values
(100101, 100, 1001, '0001', 'Lahore Main Branch', 'The Mall, Lahore', '+92 42 1111 0001', 'Lahore', 'HABBPKKA', null, null, 11, 111),
(100102, 100, 1001, '0002', 'Karachi Main Branch', 'I.I. Chundrigar Road, Karachi', '+92 21 1111 0002', 'Karachi', 'HABBPKKA', null, null, 12, 121),
(100201, 100, 1002, '0101', 'Lahore Gulberg Branch', 'Main Boulevard Gulberg, Lahore', '+92 42 2222 0101', 'Lahore', 'UNILPKKA', null, null, 11, 111),
(100202, 100, 1002, '0102', 'Karachi Saddar Branch', 'Zaibunnisa Street, Karachi', '+92 21 2222 0102', 'Karachi', 'UNILPKKA', null, null, 12, 121),
(100203, 100, 1002, '0103', 'Peshawar Cantt Branch', 'Saddar Road, Peshawar', '+92 91 2222 0103', 'Peshawar', 'UNILPKKA', null, null, 13, 131),
(100301, 100, 1003, '0201', 'Rawalpindi Saddar Branch', 'Bank Road, Rawalpindi', '+92 51 3333 0201', 'Rawalpindi', 'MUCBPKKA', null, null, 11, 112),
(100302, 100, 1003, '0202', 'Hyderabad Branch', 'Saddar Bazar, Hyderabad', '+92 22 3333 0202', 'Hyderabad', 'MUCBPKKA', null, null, 12, 122),
(200101, 100, 2001, 'SBIN0070001', 'Ernakulam Main', 'MG Road, Ernakulam', '+91 484 111 0001', 'Kochi', 'SBININBB', 1, 'SBIN0070001', 21, 211),
(200102, 100, 2001, 'SBIN0070002', 'Mumbai Fort', 'Horniman Circle, Fort, Mumbai', '+91 22 111 0002', 'Mumbai', 'SBININBB', 1, 'SBIN0070002', 22, 221),
(200201, 100, 2002, 'HDFC0000101', 'Thiruvananthapuram Branch', 'MG Road, Thiruvananthapuram', '+91 471 222 0101', 'Thiruvananthapuram', 'HDFCINBB', 1, 'HDFC0000101', 21, 212),
(200202, 100, 2002, 'HDFC0000102', 'Pune Camp Branch', 'East Street, Camp, Pune', '+91 20 222 0102', 'Pune', 'HDFCINBB', 1, 'HDFC0000102', 22, 222),
(200301, 100, 2003, 'FDRL0001001', 'Ernakulam Broadway', 'Broadway, Ernakulam', '+91 484 333 1001', 'Kochi', 'FDRLINBB', 1, 'FDRL0001001', 21, 211),
(200302, 100, 2003, 'FDRL0001002', 'Chennai T Nagar', 'Usman Road, T Nagar, Chennai', '+91 44 333 1002', 'Chennai', 'FDRLINBB', 1, 'FDRL0001002', 23, 231),
(300101, 100, 3001, '001', 'Makati Ayala Branch', 'Ayala Avenue, Makati City', '+63 2 8111 0001', 'Makati', 'BNORPHMM', null, null, null, null),
(300102, 100, 3001, '002', 'Cebu Main Branch', 'Osmena Boulevard, Cebu City', '+63 32 111 0002', 'Cebu', 'BNORPHMM', null, null, null, null),
(300201, 100, 3002, '101', 'Manila Escolta Branch', 'Escolta Street, Manila', '+63 2 8222 0101', 'Manila', 'BOPIPHMM', null, null, null, null),
(300202, 100, 3002, '102', 'Davao Branch', 'CM Recto Street, Davao City', '+63 82 222 0102', 'Davao', 'BOPIPHMM', null, null, null, null);

insert into transfer_mode (ccode, bank_id, mode_code, name) values
(100, 1001, 'IBFT', 'Inter Bank Funds Transfer'),
(100, 1002, 'IBFT', 'Inter Bank Funds Transfer'),
(100, 1003, 'IBFT', 'Inter Bank Funds Transfer'),
(100, 2001, 'IMPS', 'Immediate Payment Service'),
(100, 2001, 'NEFT', 'National Electronic Funds Transfer'),
(100, 2002, 'IMPS', 'Immediate Payment Service'),
(100, 2002, 'NEFT', 'National Electronic Funds Transfer'),
(100, 2002, 'RTGS', 'Real Time Gross Settlement'),
(100, 2003, 'IMPS', 'Immediate Payment Service'),
(100, 2003, 'NEFT', 'National Electronic Funds Transfer'),
(100, 3001, 'INSTAPAY', 'InstaPay'),
(100, 3001, 'PESONET', 'PESONet'),
(100, 3002, 'INSTAPAY', 'InstaPay'),
(100, 3002, 'PESONET', 'PESONet');

insert into product (product_code, ccode, cou_code, cur_code, deltype, name, min_amount, max_amount) values
(101, 100, 'PK', 'PKR', 1, 'Pakistan Bank Transfer', 10, 10000),
(102, 100, 'PK', 'PKR', 2, 'Pakistan Cash Pickup', 10, 5000),
(201, 100, 'IN', 'INR', 1, 'India Bank Transfer', 10, 10000),
(301, 100, 'PH', 'PHP', 1, 'Philippines Bank Transfer', 10, 10000),
(302, 100, 'PH', 'PHP', 2, 'Philippines Cash Pickup', 10, 5000);

-- 1 QAR = rate units of the foreign currency
insert into exchange_rate (ccode, cur_code, cost_rate, min_rate, rate, max_rate, operator) values
(100, 'PKR', 76.900000, 76.000000, 76.500000, 76.800000, '*'),
(100, 'INR', 23.050000, 22.700000, 22.900000, 23.000000, '*'),
(100, 'PHP', 15.600000, 15.300000, 15.450000, 15.550000, '*');

insert into charge_slab (ccode, product_code, from_amount, to_amount, charge) values
(100, 101, 0.01, 1000.00, 10.00),
(100, 101, 1000.01, 999999.99, 15.00),
(100, 102, 0.01, 999999.99, 15.00),
(100, 201, 0.01, 1000.00, 12.00),
(100, 201, 1000.01, 999999.99, 17.00),
(100, 301, 0.01, 999999.99, 15.00),
(100, 302, 0.01, 999999.99, 20.00);

insert into merchant (merchant_id, ccode, code, name, address, phone, email, image, lat, lng, description, valid_to) values
(1, 100, 'M001', 'City Center Supermarket', 'West Bay, Doha', '+974 4411 0001', 'shop@citycenter.example',
 'merchant1.png', '25.3260', '51.5310', 'Redeem points on groceries', '2030-12-31'),
(2, 100, 'M002', 'Doha Electronics', 'Salwa Road, Doha', '+974 4411 0002', 'sales@dohaelec.example',
 'merchant2.png', '25.2640', '51.4950', 'Redeem points on electronics', '2030-12-31');

insert into school (school_id, ccode, name, name_ar, address, contact_person, phone, charge, charge_type) values
(1, 100, 'Doha Pearl Indian School', 'مدرسة لؤلؤة الدوحة الهندية', 'Al Mansoura, Doha', 'Mr. Thomas Mathew', '+974 4422 0001', 5.00, 1),
(2, 100, 'Al Noor Pakistani School', 'مدرسة النور الباكستانية', 'Al Wakra', 'Mr. Imran Ali', '+974 4422 0002', 5.00, 1);

insert into school_class (class_id, ccode, school_id, standard, monthly_fee, annual_fee) values
(101, 100, 1, 'Grade 1', 650.00, 1200.00),
(102, 100, 1, 'Grade 5', 750.00, 1200.00),
(103, 100, 1, 'Grade 10', 900.00, 1500.00),
(201, 100, 2, 'Grade 1', 550.00, 1000.00),
(202, 100, 2, 'Grade 5', 650.00, 1000.00);
