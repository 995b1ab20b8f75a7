-- The POS database: every table and column that the campaign manager (005) and the cashier (007)
-- read or write, found from their statements. Column order and count follow the INSERTs that name
-- no columns and the readers that read by position; FieldN/TextN columns hold places whose names the
-- code never gives. Plain SQL types: TEXT, INT, REAL, DATE (dates as 'yyyy-MM-dd', times as text
-- 'HH:mm:ss'). The POS database replacement (stubs/Pervasive) creates a new database from this file.

-- items: 110 columns (the server download copies them by position; 39, 67-69 and 83 are dates; 87 is read as a currency)
CREATE TABLE stock (
    StockID TEXT,
    Name TEXT,
    Father TEXT,
    Type INT,
    Barcode TEXT,
    Discontinued INT,
    "Unit 1" TEXT,
    "Unit 2" TEXT,
    "Unit 3" TEXT,
    "Unit 4" TEXT,
    "Unit 5" TEXT,
    "Unit 6" TEXT,
    Count1 REAL,
    Count2 REAL,
    Count3 REAL,
    Count4 REAL,
    Count5 REAL,
    Count6 REAL,
    SalePrice1 REAL,
    SalePrice2 REAL,
    SalePrice3 REAL,
    SalePrice4 REAL,
    SalePrice5 REAL,
    SalePrice6 REAL,
    UPrice1 REAL,
    UPrice2 REAL,
    UPrice3 REAL,
    UPrice4 REAL,
    UPrice5 REAL,
    UPrice6 REAL,
    "B.Price" REAL,
    haveDiscount INT,
    excludedDiscount INT,
    "has expiry" INT,
    QntyType INT,
    PosPoints REAL,
    PosPointsr REAL,
    Field37 INT,
    Field38 INT,
    "Birth Date" DATE,
    Field40 INT,
    Field41 INT,
    Field42 INT,
    Field43 INT,
    Field44 INT,
    Field45 INT,
    Field46 INT,
    Field47 INT,
    Field48 INT,
    Field49 INT,
    Field50 INT,
    Field51 INT,
    Field52 INT,
    Field53 INT,
    Field54 INT,
    Field55 INT,
    Field56 INT,
    Field57 INT,
    Field58 INT,
    Field59 INT,
    Field60 INT,
    Field61 INT,
    Field62 INT,
    Field63 INT,
    Field64 INT,
    Field65 INT,
    Field66 INT,
    "Supply Date" DATE,
    "Supply Date2" DATE,
    "Supply Date3" DATE,
    Field70 INT,
    Field71 INT,
    Field72 INT,
    Field73 INT,
    Field74 INT,
    Field75 INT,
    Field76 INT,
    Field77 INT,
    Field78 INT,
    Field79 INT,
    Field80 INT,
    Field81 INT,
    Field82 INT,
    lastUpdatedate DATE,
    Field84 INT,
    Field85 INT,
    Field86 INT,
    SP_Curr1 TEXT,
    SP_Curr2 TEXT,
    SP_Curr3 TEXT,
    SP_Curr4 TEXT,
    SP_Curr5 TEXT,
    SP_Curr6 TEXT,
    Field93 INT,
    Field94 INT,
    Field95 INT,
    Field96 INT,
    Field97 INT,
    Field98 INT,
    Field99 INT,
    Field100 INT,
    Field101 INT,
    Field102 INT,
    Field103 INT,
    Field104 INT,
    Field105 INT,
    Field106 INT,
    Field107 INT,
    Field108 INT,
    Field109 INT
);

-- barcodes of the items: 8 columns
CREATE TABLE units (
    Code TEXT,
    Barcode TEXT,
    Price REAL,
    Curr TEXT,
    Num INT,
    ShamelUnit TEXT,
    Notes TEXT,
    PelvalixUnit INT
);

-- main groups of items: 12 columns (5 is a date)
CREATE TABLE mstock (
    "M.Stock ID" TEXT,
    Name TEXT,
    Permissions1 INT,
    Permissions2 INT,
    PosOrder INT,
    "Last Update" DATE,
    Field6 INT,
    Field7 INT,
    Field8 INT,
    Field9 INT,
    Field10 INT,
    Field11 INT
);

-- lists (TypeFile 52 stores, 81 price classes, 500 settings, ...): 25 columns, the name in column 4
CREATE TABLE multifl (
    TypeFile INT,
    Code TEXT,
    Pos INT,
    Status INT,
    Names TEXT,
    Dbl REAL,
    Field6 INT,
    Field7 INT,
    Field8 INT,
    Field9 INT,
    Field10 INT,
    Field11 INT,
    Field12 INT,
    Field13 INT,
    Field14 INT,
    Field15 INT,
    Field16 INT,
    Field17 INT,
    Field18 INT,
    Field19 INT,
    Field20 INT,
    Field21 INT,
    Field22 INT,
    Field23 INT,
    Field24 INT
);

-- campaigns: 26 columns, in the order of the campaign manager's insert
CREATE TABLE camptbl (
    id INT,
    Code TEXT,
    Name TEXT,
    StartDate DATE,
    EndDate DATE,
    TimeType INT,
    FromTime TEXT,
    ToTime TEXT,
    StopDate DATE,
    StopTime TEXT,
    StopUserID INT,
    Notes TEXT,
    Type INT,
    FromAmount REAL,
    ToAmount REAL,
    DiscountPerc REAL,
    ConditionItemsOpt INT,
    ConditionItemsVal REAL,
    AddedItemsOption INT,
    AddedItemsValue REAL,
    Prog INT,
    PriceClass INT,
    MaxCampaigns INT,
    Store INT,
    lastUpdatedate REAL,
    Stores TEXT
);

-- items of the campaigns: 11 columns (GridID 0 the first grid, 1 the second)
CREATE TABLE campitem (
    id INT,
    CampaignCode TEXT,
    ItemCode TEXT,
    Unit INT,
    OriginalUnitPrice REAL,
    DiscountType INT,
    UnitDiscountValue REAL,
    CampaignQnty REAL,
    Notes TEXT,
    GridID INT,
    Extra TEXT
);

-- currencies
CREATE TABLE currency (
    Curr TEXT,
    Name TEXT,
    Pos INT,
    "Current Rate" REAL
);

-- exchange rates: 6 columns
CREATE TABLE rates (
    Currency TEXT,
    Date DATE,
    Rate REAL,
    Field3 REAL,
    Field4 REAL,
    lastUpdatedate REAL
);

-- currency denominations
CREATE TABLE currtype (
    Curr TEXT,
    Pos INT,
    Name TEXT,
    Value REAL
);

-- customers: 86 columns (32-35, 51, 82, 83 are dates)
CREATE TABLE customer (
    Code TEXT,
    Com_name TEXT,
    Phone1 TEXT,
    Vat_Reg TEXT,
    City INT,
    "Price class" INT,
    Pos_cbal REAL,
    Pos_acc_bal REAL,
    Stopped INT,
    Attr INT,
    Field10 INT,
    Field11 INT,
    Field12 INT,
    Field13 INT,
    Field14 INT,
    Field15 INT,
    Field16 INT,
    Field17 INT,
    Field18 INT,
    Field19 INT,
    Field20 INT,
    Field21 INT,
    Field22 INT,
    Field23 INT,
    Field24 INT,
    Field25 INT,
    Field26 INT,
    Field27 INT,
    Field28 INT,
    Field29 INT,
    Field30 INT,
    Field31 INT,
    "Birth Date" DATE,
    Date3 DATE,
    Date4 DATE,
    Date5 DATE,
    Field36 INT,
    Field37 INT,
    Field38 INT,
    Field39 INT,
    Field40 INT,
    Field41 INT,
    Field42 INT,
    Field43 INT,
    Field44 INT,
    Field45 INT,
    Field46 INT,
    Field47 INT,
    Field48 INT,
    Field49 INT,
    Field50 INT,
    KycDate DATE,
    Field52 INT,
    Field53 INT,
    Field54 INT,
    Field55 INT,
    Field56 INT,
    Field57 INT,
    Field58 INT,
    Field59 INT,
    Field60 INT,
    Field61 INT,
    Field62 INT,
    Field63 INT,
    Field64 INT,
    Field65 INT,
    Field66 INT,
    Field67 INT,
    Field68 INT,
    Field69 INT,
    Field70 INT,
    Field71 INT,
    Field72 INT,
    Field73 INT,
    Field74 INT,
    Field75 INT,
    Field76 INT,
    Field77 INT,
    Field78 INT,
    Field79 INT,
    Field80 INT,
    Field81 INT,
    lastUpdatedate DATE,
    "Last Update2" DATE,
    Field84 INT,
    Field85 INT
);

-- accounts: 41 columns (9 is a date)
CREATE TABLE accounts (
    AccountNumber TEXT,
    Name TEXT,
    Curr TEXT,
    Field3 INT,
    Field4 INT,
    Field5 INT,
    Field6 INT,
    Field7 INT,
    Field8 INT,
    "Open Date" DATE,
    Field10 INT,
    Field11 INT,
    Field12 INT,
    Field13 INT,
    Field14 INT,
    Field15 INT,
    Field16 INT,
    Field17 INT,
    Field18 INT,
    Field19 INT,
    Field20 INT,
    Field21 INT,
    Field22 INT,
    Field23 INT,
    Field24 INT,
    Field25 INT,
    Field26 INT,
    Field27 INT,
    Field28 INT,
    Field29 INT,
    Field30 INT,
    Field31 INT,
    Field32 INT,
    Field33 INT,
    Field34 INT,
    Field35 INT,
    Field36 INT,
    Field37 INT,
    Field38 INT,
    Field39 INT,
    Field40 INT
);

-- customer terms: 18 columns (5-7 are dates)
CREATE TABLE csinfo (
    Code TEXT,
    Discount REAL,
    Cr_limit REAL,
    Field3 INT,
    Field4 INT,
    Date5 DATE,
    Date6 DATE,
    lastUpdatedate DATE,
    Field8 INT,
    Field9 INT,
    Field10 INT,
    Field11 INT,
    Field12 INT,
    Field13 INT,
    Field14 INT,
    Field15 INT,
    Field16 INT,
    Field17 INT
);

-- balances of the customers by currency: 9 columns (7 is a date)
CREATE TABLE balances (
    Code TEXT,
    Currency TEXT,
    "Start Balance" REAL,
    "Current Balance" REAL,
    "Current Rate" REAL,
    Date DATE,
    Field6 INT,
    lastUpdatedate DATE,
    Field8 INT
);

-- user permissions on customers: 6 columns (4 is a date)
CREATE TABLE userprms (
    Code TEXT,
    Type INT,
    "User" INT,
    Field3 INT,
    lastUpdatedate DATE,
    Field5 INT
);

-- English names: 4 columns
CREATE TABLE enamefl (
    Code TEXT,
    EName TEXT,
    Field2 INT,
    Field3 INT
);

-- banks
CREATE TABLE banks (
    Code TEXT,
    Name TEXT,
    EName TEXT
);

-- bank branches: 12 columns
CREATE TABLE branches (
    "Bank ID" TEXT,
    "Branch ID" TEXT,
    Name TEXT,
    Field3 INT,
    Field4 INT,
    Field5 INT,
    Field6 INT,
    Field7 INT,
    Field8 INT,
    Field9 INT,
    Field10 INT,
    Field11 INT
);

-- bank accounts
CREATE TABLE bankaccs (
    Acnum TEXT,
    Notes1 TEXT,
    Bnk_code TEXT,
    Brn_code TEXT,
    Curr TEXT,
    Stopped INT
);

-- payment card types: 15 columns
CREATE TABLE cardtype (
    id INT,
    Name TEXT,
    Curr TEXT,
    Field3 INT,
    Field4 INT,
    Field5 INT,
    Field6 INT,
    Field7 INT,
    Field8 INT,
    Field9 INT,
    Field10 INT,
    Field11 INT,
    Field12 INT,
    Field13 INT,
    Field14 INT
);

-- users
CREATE TABLE pusers (
    ID INT,
    Code TEXT,
    Name TEXT,
    Password TEXT,
    AdminAccess INT,
    IsITUser INT,
    AllowChangePass INT
);

-- user groups
CREATE TABLE pgmembers (
    Group_ID INT,
    User_ID INT
);

-- rights of the groups
CREATE TABLE pgaccess (
    Group_ID INT,
    Access TEXT
);

-- rights of the users
CREATE TABLE puaccess (
    User_ID INT,
    Access TEXT
);

-- cashier stations: 59 columns (the station's settings are read by position)
CREATE TABLE posstat (
    POS INT,
    Name TEXT,
    Data_path TEXT,
    SumItems INT,
    AdminEmail TEXT,
    CCEmail TEXT,
    PrintInvWithoutPric INT,
    PrintCount INT,
    Drawer INT,
    Printer INT,
    lastUpdatedate REAL,
    Field11 INT,
    Colors INT,
    Store INT,
    FontSize INT,
    Field15 INT,
    Field16 INT,
    Field17 INT,
    Field18 INT,
    Field19 INT,
    Field20 INT,
    Field21 INT,
    Field22 INT,
    Field23 INT,
    Field24 INT,
    ServerIP TEXT,
    ServerDB TEXT,
    MaxPayment REAL,
    ServiceTimer INT,
    AboveTime INT,
    DeleteBatchs INT,
    Field31 INT,
    Field32 INT,
    Field33 INT,
    Field34 INT,
    Vch_book TEXT,
    Field36 INT,
    Field37 INT,
    Field38 INT,
    Field39 INT,
    PriceClass INT,
    Field41 INT,
    Field42 INT,
    Field43 INT,
    Field44 INT,
    Field45 INT,
    AllowItemDiscount INT,
    DefineStock INT,
    Field48 INT,
    Field49 INT,
    UseNewNumbering INT,
    MaxDiscount REAL,
    Field52 INT,
    Field53 INT,
    SalesManMandatory INT,
    Field55 INT,
    Field56 INT,
    Field57 INT,
    Field58 INT
);

-- company setup
CREATE TABLE psetup (
    SetupNum INT,
    VchType INT,
    Co_name_a TEXT,
    Co_addr_a TEXT,
    VatReg TEXT
);

-- cashier shifts (date and start balance in columns 4 and 5)
CREATE TABLE cshcount (
    Serial INT,
    ID INT,
    User_id INT,
    Book TEXT,
    Date DATE,
    Start_bal REAL,
    Store INT,
    F_time TEXT,
    TDate DATE,
    T_time TEXT,
    Closed INT,
    End_bal1 REAL,
    End_bal2 REAL,
    End_bal3 REAL,
    End_bal4 REAL,
    End_bal5 REAL,
    Diff1 REAL,
    Diff2 REAL,
    Diff3 REAL,
    Diff4 REAL,
    Diff5 REAL,
    Tot_end_bal REAL
);

-- invoices of the cashier: 57 columns, in the order of the cashier's insert
CREATE TABLE cashpage (
    Store INT,
    Date DATE,
    Voucher TEXT,
    S_Man TEXT,
    Time TEXT,
    User_id TEXT,
    Ret INT,
    CS_code TEXT,
    Batch TEXT,
    Discount_no TEXT,
    Discount_value REAL,
    Total REAL,
    Total_curr1 REAL,
    Total_curr2 REAL,
    Total_curr3 REAL,
    Total_curr4 REAL,
    Total_curr5 REAL,
    Ret_value REAL,
    Pay_type INT,
    CampTotalDiscount REAL,
    CampDiscount REAL,
    Forced_discount REAL,
    Posted INT,
    Cash_count_serial INT,
    Field24 INT,
    Field25 INT,
    Field26 INT,
    Curr1 TEXT,
    Curr2 TEXT,
    Curr3 TEXT,
    Curr4 TEXT,
    Curr5 TEXT,
    Curr_voucher1 TEXT,
    Curr_voucher2 TEXT,
    Curr_voucher3 TEXT,
    Curr_voucher4 TEXT,
    Curr_voucher5 TEXT,
    Rate1 REAL,
    Rate2 REAL,
    Rate3 REAL,
    Rate4 REAL,
    Rate5 REAL,
    Export_date DATE,
    Date2 DATE,
    Text44 TEXT,
    Text45 TEXT,
    Field46 INT,
    PriceClass INT,
    IsFreezedInv INT,
    Field49 INT,
    Field50 INT,
    Cashier_curr TEXT,
    NoteTempInv TEXT,
    TotalDiscount REAL,
    InvoiceTurn INT,
    Text55 TEXT,
    NoteTable TEXT
);

-- archived invoices (as cashpage)
CREATE TABLE acashpag (
    Store INT,
    Date DATE,
    Voucher TEXT,
    S_Man TEXT,
    Time TEXT,
    User_id TEXT,
    Ret INT,
    CS_code TEXT,
    Batch TEXT,
    Discount_no TEXT,
    Discount_value REAL,
    Total REAL,
    Total_curr1 REAL,
    Total_curr2 REAL,
    Total_curr3 REAL,
    Total_curr4 REAL,
    Total_curr5 REAL,
    Ret_value REAL,
    Pay_type INT,
    CampTotalDiscount REAL,
    CampDiscount REAL,
    Forced_discount REAL,
    Posted INT,
    Cash_count_serial INT,
    Field24 INT,
    Field25 INT,
    Field26 INT,
    Curr1 TEXT,
    Curr2 TEXT,
    Curr3 TEXT,
    Curr4 TEXT,
    Curr5 TEXT,
    Curr_voucher1 TEXT,
    Curr_voucher2 TEXT,
    Curr_voucher3 TEXT,
    Curr_voucher4 TEXT,
    Curr_voucher5 TEXT,
    Rate1 REAL,
    Rate2 REAL,
    Rate3 REAL,
    Rate4 REAL,
    Rate5 REAL,
    Export_date DATE,
    Date2 DATE,
    Text44 TEXT,
    Text45 TEXT,
    Field46 INT,
    PriceClass INT,
    IsFreezedInv INT,
    Field49 INT,
    Field50 INT,
    Cashier_curr TEXT,
    NoteTempInv TEXT,
    TotalDiscount REAL,
    InvoiceTurn INT,
    Text55 TEXT,
    NoteTable TEXT
);

-- invoice lines of the cashier: 35 columns, in the order of the cashier's insert
CREATE TABLE cashtrns (
    Batch TEXT,
    Pos INT,
    St_code TEXT,
    Qnty REAL,
    Price REAL,
    Discount REAL,
    Pos_Points REAL,
    Voucher TEXT,
    Date DATE,
    Discount_no TEXT,
    St_code1 TEXT,
    PayMonthDisc REAL,
    Units INT,
    Field13 INT,
    Field14 INT,
    Store INT,
    Text16 TEXT,
    Text17 TEXT,
    Date18 DATE,
    Date19 DATE,
    Field20 INT,
    Field21 INT,
    Time TEXT,
    Sequence INT,
    ItemDiscount REAL,
    Field25 INT,
    ExpiryDate DATE,
    Time2 TEXT,
    "User" INT,
    Pay_type INT,
    Cash_count_serial INT,
    CS_code TEXT,
    Text32 TEXT,
    Field33 INT,
    Field34 INT
);

-- archived invoice lines (as cashtrns)
CREATE TABLE acashtrn (
    Batch TEXT,
    Pos INT,
    St_code TEXT,
    Qnty REAL,
    Price REAL,
    Discount REAL,
    Pos_Points REAL,
    Voucher TEXT,
    Date DATE,
    Discount_no TEXT,
    St_code1 TEXT,
    PayMonthDisc REAL,
    Units INT,
    Field13 INT,
    Field14 INT,
    Store INT,
    Text16 TEXT,
    Text17 TEXT,
    Date18 DATE,
    Date19 DATE,
    Field20 INT,
    Field21 INT,
    Time TEXT,
    Sequence INT,
    ItemDiscount REAL,
    Field25 INT,
    ExpiryDate DATE,
    Time2 TEXT,
    "User" INT,
    Pay_type INT,
    Cash_count_serial INT,
    CS_code TEXT,
    Text32 TEXT,
    Field33 INT,
    Field34 INT
);

-- payments of the invoices: 17 columns
CREATE TABLE pdetails (
    Batch TEXT,
    PayType INT,
    Curr TEXT,
    Total_curr1 REAL,
    Total REAL,
    Total_curr2 REAL,
    Total_curr3 REAL,
    Total_curr4 REAL,
    Total_curr5 REAL,
    Text9 TEXT,
    Text10 TEXT,
    Text11 TEXT,
    Text12 TEXT,
    Text13 TEXT,
    Field14 INT,
    Field15 INT,
    Text16 TEXT
);

-- cheques taken by the cashier: 12 columns
CREATE TABLE poscheq (
    Cheq_no TEXT,
    Account TEXT,
    Bank TEXT,
    Branch TEXT,
    Date DATE,
    Curr TEXT,
    Amount REAL,
    Batch TEXT,
    Due_date DATE,
    Notes TEXT,
    Cash_count_serial INT,
    Cust_Code TEXT
);

-- card payments: 13 columns
CREATE TABLE ccard (
    Date DATE,
    id TEXT,
    Type INT,
    CustCode TEXT,
    Exp_date TEXT,
    Amount REAL,
    Field6 REAL,
    Card_Curr TEXT,
    Field8 INT,
    Text9 TEXT,
    Batch TEXT,
    Curr TEXT,
    Cash_count_serial INT
);

-- account movements (voucher, code, date, pos, currency, amount, side in columns 0-6)
CREATE TABLE ctrans (
    "Vch. ID" TEXT,
    Code TEXT,
    Date DATE,
    Pos INT,
    Curr TEXT,
    Amount REAL,
    Kind INT,
    NoteOld TEXT,
    Note TEXT
);

-- account vouchers
CREATE TABLE cpage (
    VoucherID TEXT,
    Date DATE,
    Rate REAL,
    Printed INT
);

-- stock movements
CREATE TABLE strans (
    "Voucher ID" TEXT,
    Pos INT,
    SCode TEXT,
    Qnty REAL,
    Bonus REAL,
    Price REAL,
    Discount REAL,
    Note TEXT,
    UnitNum INT,
    "Expiry Date" DATE,
    Store INT
);

-- stock vouchers
CREATE TABLE spage (
    "Voucher ID" TEXT,
    Balance REAL,
    Discount REAL,
    Vat REAL,
    Vat_to_Store INT
);

-- cheques of the accounts
CREATE TABLE cheques (
    "Voucher ID" TEXT,
    "Bank ID" TEXT,
    Account TEXT,
    Amount REAL,
    "Due Date" DATE,
    Status INT,
    "Cheq. Num." TEXT,
    "Prev. year" INT
);

-- change history: 10 columns, in the order of its insert
CREATE TABLE history (
    TableNo TEXT,
    Operation INT,
    Flag INT,
    Value TEXT,
    UserID INT,
    Date DATE,
    Time TEXT,
    Date2 DATE,
    Notes TEXT,
    id INT
);

-- cashier log: 12 columns, in the order of its insert
CREATE TABLE poslog (
    Serial INT,
    Type INT,
    Date DATE,
    Time TEXT,
    User_id INT,
    Batch TEXT,
    Status INT,
    POS INT,
    Export_date DATE,
    Field9 INT,
    Note1 TEXT,
    Note2 TEXT
);

-- salesmen
CREATE TABLE salesmen (
    ManID TEXT,
    Name TEXT
);
