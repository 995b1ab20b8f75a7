-- The POS database: every table and column that the campaign manager (005) and the cashier (007)
-- read or write, found from their statements. Column order and count follow the INSERTs that name
-- no columns and the readers that read by position; FieldN/TextN columns hold places whose names the
-- code never gives. Plain SQL types: TEXT, INT, DOUBLE, DATE (dates as 'yyyy-MM-dd', times as text
-- 'HH:mm:ss'); a value not given is blank or zero, as in Pervasive's records, a date is empty.
-- The POS database replacement (stubs/Pervasive) creates a new database from this file.

-- items: 110 columns (the server download copies them by position; 39, 67-69 and 83 are dates; 87 is read as a currency)
CREATE TABLE stock (
    StockID TEXT DEFAULT '',
    Name TEXT DEFAULT '',
    Father TEXT DEFAULT '',
    Type INT DEFAULT 0,
    Barcode TEXT DEFAULT '',
    Discontinued INT DEFAULT 0,
    "Unit 1" TEXT DEFAULT '',
    "Unit 2" TEXT DEFAULT '',
    "Unit 3" TEXT DEFAULT '',
    "Unit 4" TEXT DEFAULT '',
    "Unit 5" TEXT DEFAULT '',
    "Unit 6" TEXT DEFAULT '',
    Count1 DOUBLE DEFAULT 0,
    Count2 DOUBLE DEFAULT 0,
    Count3 DOUBLE DEFAULT 0,
    Count4 DOUBLE DEFAULT 0,
    Count5 DOUBLE DEFAULT 0,
    Count6 DOUBLE DEFAULT 0,
    SalePrice1 DOUBLE DEFAULT 0,
    SalePrice2 DOUBLE DEFAULT 0,
    SalePrice3 DOUBLE DEFAULT 0,
    SalePrice4 DOUBLE DEFAULT 0,
    SalePrice5 DOUBLE DEFAULT 0,
    SalePrice6 DOUBLE DEFAULT 0,
    UPrice1 DOUBLE DEFAULT 0,
    UPrice2 DOUBLE DEFAULT 0,
    UPrice3 DOUBLE DEFAULT 0,
    UPrice4 DOUBLE DEFAULT 0,
    UPrice5 DOUBLE DEFAULT 0,
    UPrice6 DOUBLE DEFAULT 0,
    "B.Price" DOUBLE DEFAULT 0,
    haveDiscount INT DEFAULT 0,
    excludedDiscount INT DEFAULT 0,
    "has expiry" INT DEFAULT 0,
    QntyType INT DEFAULT 0,
    PosPoints DOUBLE DEFAULT 0,
    PosPointsr DOUBLE DEFAULT 0,
    Calibrated INT DEFAULT 0,
    Field38 INT DEFAULT 0,
    "Birth Date" DATE,
    Field40 INT DEFAULT 0,
    Field41 INT DEFAULT 0,
    Field42 INT DEFAULT 0,
    Field43 INT DEFAULT 0,
    Field44 INT DEFAULT 0,
    Field45 INT DEFAULT 0,
    Field46 INT DEFAULT 0,
    Field47 INT DEFAULT 0,
    Field48 INT DEFAULT 0,
    Field49 INT DEFAULT 0,
    Field50 INT DEFAULT 0,
    Field51 INT DEFAULT 0,
    Field52 INT DEFAULT 0,
    Field53 INT DEFAULT 0,
    Field54 INT DEFAULT 0,
    Field55 INT DEFAULT 0,
    Field56 INT DEFAULT 0,
    Field57 INT DEFAULT 0,
    Field58 INT DEFAULT 0,
    Field59 INT DEFAULT 0,
    Field60 INT DEFAULT 0,
    Field61 INT DEFAULT 0,
    Field62 INT DEFAULT 0,
    Field63 INT DEFAULT 0,
    Field64 INT DEFAULT 0,
    Field65 INT DEFAULT 0,
    Field66 INT DEFAULT 0,
    "Supply Date" DATE,
    "Supply Date2" DATE,
    "Supply Date3" DATE,
    Field70 INT DEFAULT 0,
    Field71 INT DEFAULT 0,
    Field72 INT DEFAULT 0,
    Field73 INT DEFAULT 0,
    Field74 INT DEFAULT 0,
    Field75 INT DEFAULT 0,
    Field76 INT DEFAULT 0,
    Field77 INT DEFAULT 0,
    Field78 INT DEFAULT 0,
    Field79 INT DEFAULT 0,
    Field80 INT DEFAULT 0,
    Field81 INT DEFAULT 0,
    Field82 INT DEFAULT 0,
    lastUpdatedate DATE,
    Field84 INT DEFAULT 0,
    Field85 INT DEFAULT 0,
    Field86 INT DEFAULT 0,
    SP_Curr1 TEXT DEFAULT '',
    SP_Curr2 TEXT DEFAULT '',
    SP_Curr3 TEXT DEFAULT '',
    SP_Curr4 TEXT DEFAULT '',
    SP_Curr5 TEXT DEFAULT '',
    SP_Curr6 TEXT DEFAULT '',
    Field93 INT DEFAULT 0,
    Field94 INT DEFAULT 0,
    Field95 INT DEFAULT 0,
    Field96 INT DEFAULT 0,
    Field97 INT DEFAULT 0,
    Field98 INT DEFAULT 0,
    Field99 INT DEFAULT 0,
    Field100 INT DEFAULT 0,
    Field101 INT DEFAULT 0,
    Field102 INT DEFAULT 0,
    Field103 INT DEFAULT 0,
    Field104 INT DEFAULT 0,
    Field105 INT DEFAULT 0,
    Field106 INT DEFAULT 0,
    Field107 INT DEFAULT 0,
    Field108 INT DEFAULT 0,
    Field109 INT DEFAULT 0
);

-- barcodes of the items: 8 columns
CREATE TABLE units (
    Code TEXT DEFAULT '',
    Barcode TEXT DEFAULT '',
    Price DOUBLE DEFAULT 0,
    Curr TEXT DEFAULT '',
    Num INT DEFAULT 0,
    ShamelUnit TEXT DEFAULT '',
    Notes TEXT DEFAULT '',
    PelvalixUnit INT DEFAULT 0
);

-- main groups of items: 12 columns (5 is a date)
CREATE TABLE mstock (
    "M.Stock ID" TEXT DEFAULT '',
    Name TEXT DEFAULT '',
    Permissions1 INT DEFAULT 0,
    Permissions2 INT DEFAULT 0,
    PosOrder INT DEFAULT 0,
    "Last Update" DATE,
    Field6 INT DEFAULT 0,
    Field7 INT DEFAULT 0,
    Field8 INT DEFAULT 0,
    Field9 INT DEFAULT 0,
    Field10 INT DEFAULT 0,
    Field11 INT DEFAULT 0
);

-- lists (TypeFile 52 stores, 81 price classes, 500 settings, ...): 25 columns, the name in column 4
CREATE TABLE multifl (
    TypeFile INT DEFAULT 0,
    Code TEXT DEFAULT '',
    Pos INT DEFAULT 0,
    Status INT DEFAULT 0,
    Names TEXT DEFAULT '',
    Dbl DOUBLE DEFAULT 0,
    Field6 INT DEFAULT 0,
    Field7 INT DEFAULT 0,
    Field8 INT DEFAULT 0,
    Field9 INT DEFAULT 0,
    Field10 INT DEFAULT 0,
    Field11 INT DEFAULT 0,
    Field12 INT DEFAULT 0,
    Field13 INT DEFAULT 0,
    Field14 INT DEFAULT 0,
    Field15 INT DEFAULT 0,
    Field16 INT DEFAULT 0,
    Field17 INT DEFAULT 0,
    Field18 INT DEFAULT 0,
    Field19 INT DEFAULT 0,
    Field20 INT DEFAULT 0,
    Field21 INT DEFAULT 0,
    Field22 INT DEFAULT 0,
    Field23 INT DEFAULT 0,
    Field24 INT DEFAULT 0
);

-- campaigns: 26 columns, in the order of the campaign manager's insert
CREATE TABLE camptbl (
    id INT DEFAULT 0,
    Code TEXT DEFAULT '',
    Name TEXT DEFAULT '',
    StartDate DATE,
    EndDate DATE,
    TimeType INT DEFAULT 0,
    FromTime TEXT DEFAULT '',
    ToTime TEXT DEFAULT '',
    StopDate DATE,
    StopTime TEXT DEFAULT '',
    StopUserID INT DEFAULT 0,
    Notes TEXT DEFAULT '',
    Type INT DEFAULT 0,
    FromAmount DOUBLE DEFAULT 0,
    ToAmount DOUBLE DEFAULT 0,
    DiscountPerc DOUBLE DEFAULT 0,
    ConditionItemsOpt INT DEFAULT 0,
    ConditionItemsVal DOUBLE DEFAULT 0,
    AddedItemsOption INT DEFAULT 0,
    AddedItemsValue DOUBLE DEFAULT 0,
    Prog INT DEFAULT 0,
    PriceClass INT DEFAULT 0,
    MaxCampaigns INT DEFAULT 0,
    Store INT DEFAULT 0,
    lastUpdatedate DOUBLE DEFAULT 0,
    Stores TEXT DEFAULT ''
);

-- items of the campaigns: 11 columns (Type: 0 the first grid, 1 the second)
CREATE TABLE campitem (
    id INT DEFAULT 0,
    CampaignCode TEXT DEFAULT '',
    ItemCode TEXT DEFAULT '',
    Unit INT DEFAULT 0,
    OriginalUnitPrice DOUBLE DEFAULT 0,
    DiscountType INT DEFAULT 0,
    UnitDiscountValue DOUBLE DEFAULT 0,
    CampaignQnty DOUBLE DEFAULT 0,
    Notes TEXT DEFAULT '',
    Type INT DEFAULT 0,
    Extra TEXT DEFAULT ''
);

-- currencies
CREATE TABLE currency (
    Curr TEXT DEFAULT '',
    Name TEXT DEFAULT '',
    Pos INT DEFAULT 0,
    "Current Rate" DOUBLE DEFAULT 0
);

-- exchange rates: 6 columns
CREATE TABLE rates (
    Currency TEXT DEFAULT '',
    Date DATE,
    Rate DOUBLE DEFAULT 0,
    Field3 DOUBLE DEFAULT 0,
    Field4 DOUBLE DEFAULT 0,
    lastUpdatedate DOUBLE DEFAULT 0
);

-- currency denominations
CREATE TABLE currtype (
    Curr TEXT DEFAULT '',
    Pos INT DEFAULT 0,
    Name TEXT DEFAULT '',
    Value DOUBLE DEFAULT 0
);

-- customers: 86 columns (32-35, 51, 82, 83 are dates)
CREATE TABLE customer (
    Code TEXT DEFAULT '',
    Com_name TEXT DEFAULT '',
    Phone1 TEXT DEFAULT '',
    Vat_Reg TEXT DEFAULT '',
    City INT DEFAULT 0,
    "Price class" INT DEFAULT 0,
    Pos_cbal DOUBLE DEFAULT 0,
    Pos_acc_bal DOUBLE DEFAULT 0,
    Stopped INT DEFAULT 0,
    Attr INT DEFAULT 0,
    Field10 INT DEFAULT 0,
    Field11 INT DEFAULT 0,
    Field12 INT DEFAULT 0,
    Field13 INT DEFAULT 0,
    Field14 INT DEFAULT 0,
    Field15 INT DEFAULT 0,
    Field16 INT DEFAULT 0,
    Field17 INT DEFAULT 0,
    Field18 INT DEFAULT 0,
    Field19 INT DEFAULT 0,
    Field20 INT DEFAULT 0,
    Field21 INT DEFAULT 0,
    Field22 INT DEFAULT 0,
    Field23 INT DEFAULT 0,
    Field24 INT DEFAULT 0,
    Field25 INT DEFAULT 0,
    Field26 INT DEFAULT 0,
    Field27 INT DEFAULT 0,
    Field28 INT DEFAULT 0,
    Field29 INT DEFAULT 0,
    Field30 INT DEFAULT 0,
    Field31 INT DEFAULT 0,
    "Birth Date" DATE,
    Date3 DATE,
    Date4 DATE,
    Date5 DATE,
    Field36 INT DEFAULT 0,
    Field37 INT DEFAULT 0,
    Field38 INT DEFAULT 0,
    Field39 INT DEFAULT 0,
    Field40 INT DEFAULT 0,
    Field41 INT DEFAULT 0,
    Field42 INT DEFAULT 0,
    Field43 INT DEFAULT 0,
    Field44 INT DEFAULT 0,
    Field45 INT DEFAULT 0,
    Field46 INT DEFAULT 0,
    Field47 INT DEFAULT 0,
    Field48 INT DEFAULT 0,
    Field49 INT DEFAULT 0,
    Field50 INT DEFAULT 0,
    KycDate DATE,
    Field52 INT DEFAULT 0,
    Field53 INT DEFAULT 0,
    Field54 INT DEFAULT 0,
    Field55 INT DEFAULT 0,
    Field56 INT DEFAULT 0,
    Field57 INT DEFAULT 0,
    Field58 INT DEFAULT 0,
    Field59 INT DEFAULT 0,
    Field60 INT DEFAULT 0,
    Field61 INT DEFAULT 0,
    Field62 INT DEFAULT 0,
    Field63 INT DEFAULT 0,
    Field64 INT DEFAULT 0,
    Field65 INT DEFAULT 0,
    Field66 INT DEFAULT 0,
    Field67 INT DEFAULT 0,
    Field68 INT DEFAULT 0,
    Field69 INT DEFAULT 0,
    Field70 INT DEFAULT 0,
    Field71 INT DEFAULT 0,
    Field72 INT DEFAULT 0,
    Field73 INT DEFAULT 0,
    Field74 INT DEFAULT 0,
    Field75 INT DEFAULT 0,
    Field76 INT DEFAULT 0,
    Field77 INT DEFAULT 0,
    Field78 INT DEFAULT 0,
    Field79 INT DEFAULT 0,
    Field80 INT DEFAULT 0,
    Field81 INT DEFAULT 0,
    lastUpdatedate DATE,
    "Last Update2" DATE,
    Field84 INT DEFAULT 0,
    Field85 INT DEFAULT 0
);

-- accounts: 41 columns (9 is a date)
CREATE TABLE accounts (
    AccountNumber TEXT DEFAULT '',
    Name TEXT DEFAULT '',
    Curr TEXT DEFAULT '',
    Field3 INT DEFAULT 0,
    Field4 INT DEFAULT 0,
    Field5 INT DEFAULT 0,
    Field6 INT DEFAULT 0,
    Field7 INT DEFAULT 0,
    Field8 INT DEFAULT 0,
    "Open Date" DATE,
    Field10 INT DEFAULT 0,
    Field11 INT DEFAULT 0,
    Field12 INT DEFAULT 0,
    Field13 INT DEFAULT 0,
    Field14 INT DEFAULT 0,
    Field15 INT DEFAULT 0,
    Field16 INT DEFAULT 0,
    Field17 INT DEFAULT 0,
    Field18 INT DEFAULT 0,
    Field19 INT DEFAULT 0,
    Field20 INT DEFAULT 0,
    Field21 INT DEFAULT 0,
    Field22 INT DEFAULT 0,
    Field23 INT DEFAULT 0,
    Field24 INT DEFAULT 0,
    Field25 INT DEFAULT 0,
    Field26 INT DEFAULT 0,
    Field27 INT DEFAULT 0,
    Field28 INT DEFAULT 0,
    Field29 INT DEFAULT 0,
    Field30 INT DEFAULT 0,
    Field31 INT DEFAULT 0,
    Field32 INT DEFAULT 0,
    Field33 INT DEFAULT 0,
    Field34 INT DEFAULT 0,
    Field35 INT DEFAULT 0,
    Field36 INT DEFAULT 0,
    Field37 INT DEFAULT 0,
    Field38 INT DEFAULT 0,
    Field39 INT DEFAULT 0,
    Field40 INT DEFAULT 0
);

-- customer terms: 18 columns (5-7 are dates)
CREATE TABLE csinfo (
    Code TEXT DEFAULT '',
    Discount DOUBLE DEFAULT 0,
    Cr_limit DOUBLE DEFAULT 0,
    Field3 INT DEFAULT 0,
    Field4 INT DEFAULT 0,
    Date5 DATE,
    Date6 DATE,
    lastUpdatedate DATE,
    Field8 INT DEFAULT 0,
    Field9 INT DEFAULT 0,
    Field10 INT DEFAULT 0,
    Field11 INT DEFAULT 0,
    Field12 INT DEFAULT 0,
    Field13 INT DEFAULT 0,
    Field14 INT DEFAULT 0,
    Field15 INT DEFAULT 0,
    Field16 INT DEFAULT 0,
    Field17 INT DEFAULT 0
);

-- balances of the customers by currency: 9 columns (7 is a date)
CREATE TABLE balances (
    Code TEXT DEFAULT '',
    Currency TEXT DEFAULT '',
    "Start Balance" DOUBLE DEFAULT 0,
    "Current Balance" DOUBLE DEFAULT 0,
    Field4 INT DEFAULT 0,
    Date DATE,
    Field6 INT DEFAULT 0,
    lastUpdatedate DATE,
    Field8 INT DEFAULT 0
);

-- user permissions on customers: 6 columns (4 is a date)
CREATE TABLE userprms (
    Code TEXT DEFAULT '',
    Type INT DEFAULT 0,
    "User" INT DEFAULT 0,
    Field3 INT DEFAULT 0,
    lastUpdatedate DATE,
    Field5 INT DEFAULT 0
);

-- English names: 4 columns
CREATE TABLE enamefl (
    Code TEXT DEFAULT '',
    EName TEXT DEFAULT '',
    Field2 INT DEFAULT 0,
    Field3 INT DEFAULT 0
);

-- banks
CREATE TABLE banks (
    Code TEXT DEFAULT '',
    Name TEXT DEFAULT '',
    EName TEXT DEFAULT ''
);

-- bank branches: 12 columns
CREATE TABLE branches (
    "Bank ID" TEXT DEFAULT '',
    "Branch ID" TEXT DEFAULT '',
    Name TEXT DEFAULT '',
    Code TEXT DEFAULT '',
    Field4 INT DEFAULT 0,
    Field5 INT DEFAULT 0,
    Field6 INT DEFAULT 0,
    Field7 INT DEFAULT 0,
    Field8 INT DEFAULT 0,
    Field9 INT DEFAULT 0,
    Field10 INT DEFAULT 0,
    Field11 INT DEFAULT 0
);

-- bank accounts
CREATE TABLE bankaccs (
    Acnum TEXT DEFAULT '',
    Notes1 TEXT DEFAULT '',
    Bnk_code TEXT DEFAULT '',
    Brn_code TEXT DEFAULT '',
    Curr TEXT DEFAULT '',
    Stopped INT DEFAULT 0
);

-- payment card types: 15 columns
CREATE TABLE cardtype (
    id INT DEFAULT 0,
    Curr TEXT DEFAULT '',
    Name TEXT DEFAULT '',
    Field3 INT DEFAULT 0,
    Field4 INT DEFAULT 0,
    Field5 INT DEFAULT 0,
    Field6 INT DEFAULT 0,
    Field7 INT DEFAULT 0,
    Field8 INT DEFAULT 0,
    Field9 INT DEFAULT 0,
    Field10 INT DEFAULT 0,
    Field11 INT DEFAULT 0,
    Field12 INT DEFAULT 0,
    Field13 INT DEFAULT 0,
    Field14 INT DEFAULT 0
);

-- users
CREATE TABLE pusers (
    ID INT DEFAULT 0,
    Code TEXT DEFAULT '',
    Name TEXT DEFAULT '',
    Password TEXT DEFAULT '',
    AdminAccess INT DEFAULT 0,
    IsITUser INT DEFAULT 0,
    AllowChangePass INT DEFAULT 0
);

-- user groups
CREATE TABLE pgmembers (
    Group_ID INT DEFAULT 0,
    User_ID INT DEFAULT 0
);

-- rights of the groups
CREATE TABLE pgaccess (
    Group_ID INT DEFAULT 0,
    Access TEXT DEFAULT ''
);

-- rights of the users
CREATE TABLE puaccess (
    User_ID INT DEFAULT 0,
    Access TEXT DEFAULT ''
);

-- cashier stations: 59 columns (the station's settings are read by position)
CREATE TABLE posstat (
    POS INT DEFAULT 0,
    Name TEXT DEFAULT '',
    Data_path TEXT DEFAULT '',
    SumItems INT DEFAULT 0,
    AdminEmail TEXT DEFAULT '',
    CCEmail TEXT DEFAULT '',
    PrintInvWithoutPric INT DEFAULT 0,
    PrintCount INT DEFAULT 0,
    Drawer INT DEFAULT 0,
    Printer INT DEFAULT 0,
    lastUpdatedate DOUBLE DEFAULT 0,
    Field11 INT DEFAULT 0,
    Colors INT DEFAULT 0,
    Store INT DEFAULT 0,
    FontSize INT DEFAULT 0,
    Field15 INT DEFAULT 0,
    Field16 INT DEFAULT 0,
    Field17 INT DEFAULT 0,
    Field18 INT DEFAULT 0,
    Field19 INT DEFAULT 0,
    Field20 INT DEFAULT 0,
    Field21 INT DEFAULT 0,
    Field22 INT DEFAULT 0,
    Field23 INT DEFAULT 0,
    Field24 INT DEFAULT 0,
    ServerIP TEXT DEFAULT '',
    ServerDB TEXT DEFAULT '',
    MaxPayment DOUBLE DEFAULT 0,
    ServiceTimer INT DEFAULT 0,
    AboveTime INT DEFAULT 0,
    DeleteBatchs INT DEFAULT 0,
    Field31 INT DEFAULT 0,
    Field32 INT DEFAULT 0,
    Field33 INT DEFAULT 0,
    Field34 INT DEFAULT 0,
    Vch_book TEXT DEFAULT '',
    Field36 INT DEFAULT 0,
    Field37 INT DEFAULT 0,
    Field38 INT DEFAULT 0,
    Field39 INT DEFAULT 0,
    PriceClass INT DEFAULT 0,
    Field41 INT DEFAULT 0,
    Field42 INT DEFAULT 0,
    Field43 INT DEFAULT 0,
    Field44 INT DEFAULT 0,
    Field45 INT DEFAULT 0,
    AllowItemDiscount INT DEFAULT 0,
    DefineStock INT DEFAULT 0,
    Field48 INT DEFAULT 0,
    Field49 INT DEFAULT 0,
    UseNewNumbering INT DEFAULT 0,
    MaxDiscount DOUBLE DEFAULT 0,
    Field52 INT DEFAULT 0,
    Field53 INT DEFAULT 0,
    SalesManMandatory INT DEFAULT 0,
    Field55 INT DEFAULT 0,
    Field56 INT DEFAULT 0,
    Field57 INT DEFAULT 0,
    Field58 INT DEFAULT 0
);

-- company setup
CREATE TABLE psetup (
    SetupNum INT DEFAULT 0,
    VchType INT DEFAULT 0,
    Co_name_a TEXT DEFAULT '',
    Co_addr_a TEXT DEFAULT '',
    VatReg TEXT DEFAULT ''
);

-- cashier shifts (date and start balance in columns 4 and 5)
CREATE TABLE cshcount (
    Serial INT DEFAULT 0,
    ID INT DEFAULT 0,
    User_id INT DEFAULT 0,
    Book TEXT DEFAULT '',
    Date DATE,
    Start_bal DOUBLE DEFAULT 0,
    Store INT DEFAULT 0,
    F_time TEXT DEFAULT '',
    TDate DATE DEFAULT '1990-01-01',
    T_time TEXT DEFAULT '',
    Closed INT DEFAULT 0,
    End_bal1 DOUBLE DEFAULT 0,
    End_bal2 DOUBLE DEFAULT 0,
    End_bal3 DOUBLE DEFAULT 0,
    End_bal4 DOUBLE DEFAULT 0,
    End_bal5 DOUBLE DEFAULT 0,
    Diff1 DOUBLE DEFAULT 0,
    Diff2 DOUBLE DEFAULT 0,
    Diff3 DOUBLE DEFAULT 0,
    Diff4 DOUBLE DEFAULT 0,
    Diff5 DOUBLE DEFAULT 0,
    Tot_end_bal DOUBLE DEFAULT 0
);

-- invoices of the cashier: 57 columns, in the order of the cashier's insert
CREATE TABLE cashpage (
    Store INT DEFAULT 0,
    Date DATE,
    Voucher TEXT DEFAULT '',
    S_Man TEXT DEFAULT '',
    Time TEXT DEFAULT '',
    "User" INT DEFAULT 0,
    Ret INT DEFAULT 0,
    CS_code TEXT DEFAULT '',
    Batch TEXT DEFAULT '',
    Discount_no TEXT DEFAULT '',
    Discount_value DOUBLE DEFAULT 0,
    Total DOUBLE DEFAULT 0,
    Total_curr1 DOUBLE DEFAULT 0,
    Total_curr2 DOUBLE DEFAULT 0,
    Total_curr3 DOUBLE DEFAULT 0,
    Total_curr4 DOUBLE DEFAULT 0,
    Total_curr5 DOUBLE DEFAULT 0,
    Ret_value DOUBLE DEFAULT 0,
    Pay_type INT DEFAULT 0,
    total_dis_value DOUBLE DEFAULT 0,
    CampDiscount DOUBLE DEFAULT 0,
    Forced_discount DOUBLE DEFAULT 0,
    Posted INT DEFAULT 0,
    Cash_count_serial INT DEFAULT 0,
    Field24 INT DEFAULT 0,
    Field25 INT DEFAULT 0,
    Field26 INT DEFAULT 0,
    Curr1 TEXT DEFAULT '',
    Curr2 TEXT DEFAULT '',
    Curr3 TEXT DEFAULT '',
    Curr4 TEXT DEFAULT '',
    Curr5 TEXT DEFAULT '',
    Curr_voucher1 TEXT DEFAULT '',
    Curr_voucher2 TEXT DEFAULT '',
    Curr_voucher3 TEXT DEFAULT '',
    Curr_voucher4 TEXT DEFAULT '',
    Curr_voucher5 TEXT DEFAULT '',
    Rate1 DOUBLE DEFAULT 0,
    Rate2 DOUBLE DEFAULT 0,
    Rate3 DOUBLE DEFAULT 0,
    Rate4 DOUBLE DEFAULT 0,
    Rate5 DOUBLE DEFAULT 0,
    Export_date DATE,
    Date2 DATE,
    Text44 TEXT DEFAULT '',
    Text45 TEXT DEFAULT '',
    Field46 INT DEFAULT 0,
    PriceClass INT DEFAULT 0,
    IsFreezedInv INT DEFAULT 0,
    Field49 INT DEFAULT 0,
    Field50 INT DEFAULT 0,
    Cashier_curr TEXT DEFAULT '',
    NoteTempInv TEXT DEFAULT '',
    TotalDiscount DOUBLE DEFAULT 0,
    InvoiceTurn INT DEFAULT 0,
    Text55 TEXT DEFAULT '',
    NoteTable TEXT DEFAULT ''
);

-- archived invoices (as cashpage)
CREATE TABLE acashpag (
    Store INT DEFAULT 0,
    Date DATE,
    Voucher TEXT DEFAULT '',
    S_Man TEXT DEFAULT '',
    Time TEXT DEFAULT '',
    "User" INT DEFAULT 0,
    Ret INT DEFAULT 0,
    CS_code TEXT DEFAULT '',
    Batch TEXT DEFAULT '',
    Discount_no TEXT DEFAULT '',
    Discount_value DOUBLE DEFAULT 0,
    Total DOUBLE DEFAULT 0,
    Total_curr1 DOUBLE DEFAULT 0,
    Total_curr2 DOUBLE DEFAULT 0,
    Total_curr3 DOUBLE DEFAULT 0,
    Total_curr4 DOUBLE DEFAULT 0,
    Total_curr5 DOUBLE DEFAULT 0,
    Ret_value DOUBLE DEFAULT 0,
    Pay_type INT DEFAULT 0,
    total_dis_value DOUBLE DEFAULT 0,
    CampDiscount DOUBLE DEFAULT 0,
    Forced_discount DOUBLE DEFAULT 0,
    Posted INT DEFAULT 0,
    Cash_count_serial INT DEFAULT 0,
    Field24 INT DEFAULT 0,
    Field25 INT DEFAULT 0,
    Field26 INT DEFAULT 0,
    Curr1 TEXT DEFAULT '',
    Curr2 TEXT DEFAULT '',
    Curr3 TEXT DEFAULT '',
    Curr4 TEXT DEFAULT '',
    Curr5 TEXT DEFAULT '',
    Curr_voucher1 TEXT DEFAULT '',
    Curr_voucher2 TEXT DEFAULT '',
    Curr_voucher3 TEXT DEFAULT '',
    Curr_voucher4 TEXT DEFAULT '',
    Curr_voucher5 TEXT DEFAULT '',
    Rate1 DOUBLE DEFAULT 0,
    Rate2 DOUBLE DEFAULT 0,
    Rate3 DOUBLE DEFAULT 0,
    Rate4 DOUBLE DEFAULT 0,
    Rate5 DOUBLE DEFAULT 0,
    Export_date DATE,
    Date2 DATE,
    Text44 TEXT DEFAULT '',
    Text45 TEXT DEFAULT '',
    Field46 INT DEFAULT 0,
    PriceClass INT DEFAULT 0,
    IsFreezedInv INT DEFAULT 0,
    Field49 INT DEFAULT 0,
    Field50 INT DEFAULT 0,
    Cashier_curr TEXT DEFAULT '',
    NoteTempInv TEXT DEFAULT '',
    TotalDiscount DOUBLE DEFAULT 0,
    InvoiceTurn INT DEFAULT 0,
    Text55 TEXT DEFAULT '',
    NoteTable TEXT DEFAULT ''
);

-- invoice lines of the cashier: 35 columns, in the order of the cashier's insert
CREATE TABLE cashtrns (
    Batch TEXT DEFAULT '',
    Pos INT DEFAULT 0,
    St_code TEXT DEFAULT '',
    Qnty DOUBLE DEFAULT 0,
    Price DOUBLE DEFAULT 0,
    Discount DOUBLE DEFAULT 0,
    Pos_Points DOUBLE DEFAULT 0,
    Voucher TEXT DEFAULT '',
    Date DATE,
    Discount_no TEXT DEFAULT '',
    St_code1 TEXT DEFAULT '',
    PayMonthDisc DOUBLE DEFAULT 0,
    Units INT DEFAULT 0,
    Field13 INT DEFAULT 0,
    Field14 INT DEFAULT 0,
    Store INT DEFAULT 0,
    Text16 TEXT DEFAULT '',
    Text17 TEXT DEFAULT '',
    Date18 DATE,
    Date19 DATE,
    Field20 INT DEFAULT 0,
    Field21 INT DEFAULT 0,
    Time TEXT DEFAULT '',
    Sequence INT DEFAULT 0,
    ItemDiscount DOUBLE DEFAULT 0,
    Field25 INT DEFAULT 0,
    ExpiryDate DATE,
    Time2 TEXT DEFAULT '',
    "User" INT DEFAULT 0,
    Pay_type INT DEFAULT 0,
    Cash_count_serial INT DEFAULT 0,
    CS_code TEXT DEFAULT '',
    Text32 TEXT DEFAULT '',
    Field33 INT DEFAULT 0,
    Field34 INT DEFAULT 0
);

-- archived invoice lines (as cashtrns)
CREATE TABLE acashtrn (
    Batch TEXT DEFAULT '',
    Pos INT DEFAULT 0,
    St_code TEXT DEFAULT '',
    Qnty DOUBLE DEFAULT 0,
    Price DOUBLE DEFAULT 0,
    Discount DOUBLE DEFAULT 0,
    Pos_Points DOUBLE DEFAULT 0,
    Voucher TEXT DEFAULT '',
    Date DATE,
    Discount_no TEXT DEFAULT '',
    St_code1 TEXT DEFAULT '',
    PayMonthDisc DOUBLE DEFAULT 0,
    Units INT DEFAULT 0,
    Field13 INT DEFAULT 0,
    Field14 INT DEFAULT 0,
    Store INT DEFAULT 0,
    Text16 TEXT DEFAULT '',
    Text17 TEXT DEFAULT '',
    Date18 DATE,
    Date19 DATE,
    Field20 INT DEFAULT 0,
    Field21 INT DEFAULT 0,
    Time TEXT DEFAULT '',
    Sequence INT DEFAULT 0,
    ItemDiscount DOUBLE DEFAULT 0,
    Field25 INT DEFAULT 0,
    ExpiryDate DATE,
    Time2 TEXT DEFAULT '',
    "User" INT DEFAULT 0,
    Pay_type INT DEFAULT 0,
    Cash_count_serial INT DEFAULT 0,
    CS_code TEXT DEFAULT '',
    Text32 TEXT DEFAULT '',
    Field33 INT DEFAULT 0,
    Field34 INT DEFAULT 0
);

-- payments of the invoices: 17 columns
CREATE TABLE pdetails (
    Batch TEXT DEFAULT '',
    PayType INT DEFAULT 0,
    Curr TEXT DEFAULT '',
    Total_curr1 DOUBLE DEFAULT 0,
    Total DOUBLE DEFAULT 0,
    Total_curr2 DOUBLE DEFAULT 0,
    Total_curr3 DOUBLE DEFAULT 0,
    Total_curr4 DOUBLE DEFAULT 0,
    Total_curr5 DOUBLE DEFAULT 0,
    Text9 TEXT DEFAULT '',
    Text10 TEXT DEFAULT '',
    Text11 TEXT DEFAULT '',
    Text12 TEXT DEFAULT '',
    Text13 TEXT DEFAULT '',
    Field14 INT DEFAULT 0,
    Field15 INT DEFAULT 0,
    Text16 TEXT DEFAULT ''
);

-- cheques taken by the cashier: 12 columns
CREATE TABLE poscheq (
    Cheq_no TEXT DEFAULT '',
    Account TEXT DEFAULT '',
    Bank TEXT DEFAULT '',
    Branch TEXT DEFAULT '',
    Date DATE,
    Curr TEXT DEFAULT '',
    Amount DOUBLE DEFAULT 0,
    Batch TEXT DEFAULT '',
    Due_date DATE,
    Notes TEXT DEFAULT '',
    Cash_count_serial INT DEFAULT 0,
    Cust_Code TEXT DEFAULT ''
);

-- card payments: 13 columns
CREATE TABLE ccard (
    Date DATE,
    id TEXT DEFAULT '',
    Type INT DEFAULT 0,
    CustCode TEXT DEFAULT '',
    Exp_date TEXT DEFAULT '',
    Amount DOUBLE DEFAULT 0,
    Field6 DOUBLE DEFAULT 0,
    Card_Curr TEXT DEFAULT '',
    Field8 INT DEFAULT 0,
    Text9 TEXT DEFAULT '',
    Batch TEXT DEFAULT '',
    Curr TEXT DEFAULT '',
    Cash_count_serial INT DEFAULT 0
);

-- account movements (voucher, code, date, pos, currency, amount, side in columns 0-6)
CREATE TABLE ctrans (
    "Vch. ID" TEXT DEFAULT '',
    Code TEXT DEFAULT '',
    Date DATE,
    Pos INT DEFAULT 0,
    Curr TEXT DEFAULT '',
    Amount DOUBLE DEFAULT 0,
    Kind INT DEFAULT 0,
    NoteOld TEXT DEFAULT '',
    Note TEXT DEFAULT ''
);

-- account vouchers
CREATE TABLE cpage (
    VoucherID TEXT DEFAULT '',
    Date DATE,
    Rate DOUBLE DEFAULT 0,
    Printed INT DEFAULT 0
);

-- stock movements
CREATE TABLE strans (
    "Voucher ID" TEXT DEFAULT '',
    Pos INT DEFAULT 0,
    SCode TEXT DEFAULT '',
    Qnty DOUBLE DEFAULT 0,
    Bonus DOUBLE DEFAULT 0,
    Price DOUBLE DEFAULT 0,
    Discount DOUBLE DEFAULT 0,
    Note TEXT DEFAULT '',
    UnitNum INT DEFAULT 0,
    "Expiry Date" DATE,
    Store INT DEFAULT 0,
    Stat INT DEFAULT 0
);

-- stock vouchers
CREATE TABLE spage (
    "Voucher ID" TEXT DEFAULT '',
    Balance DOUBLE DEFAULT 0,
    Discount DOUBLE DEFAULT 0,
    Vat DOUBLE DEFAULT 0,
    Vat_to_Store INT DEFAULT 0
);

-- cheques of the accounts
CREATE TABLE cheques (
    "Voucher ID" TEXT DEFAULT '',
    "Bank ID" TEXT DEFAULT '',
    Account TEXT DEFAULT '',
    Amount DOUBLE DEFAULT 0,
    "Due Date" DATE,
    Status INT DEFAULT 0,
    "Cheq. Num." TEXT DEFAULT '',
    "Prev. year" INT DEFAULT 0
);

-- change history: 10 columns, in the order of its insert
CREATE TABLE history (
    TableNo TEXT DEFAULT '',
    Operation INT DEFAULT 0,
    Flag INT DEFAULT 0,
    Value TEXT DEFAULT '',
    UserID INT DEFAULT 0,
    Date DATE,
    Time TEXT DEFAULT '',
    Date2 DATE,
    Notes TEXT DEFAULT '',
    id INT DEFAULT 0
);

-- cashier log: 12 columns, in the order of its insert
CREATE TABLE poslog (
    Serial INT DEFAULT 0,
    Type INT DEFAULT 0,
    Date DATE,
    Time TEXT DEFAULT '',
    User_id INT DEFAULT 0,
    Batch TEXT DEFAULT '',
    Status INT DEFAULT 0,
    POS INT DEFAULT 0,
    Export_date DATE,
    Field9 INT DEFAULT 0,
    Note1 TEXT DEFAULT '',
    Note2 TEXT DEFAULT ''
);

-- salesmen
CREATE TABLE salesmen (
    ManID TEXT DEFAULT '',
    Name TEXT DEFAULT ''
);
