/*
 * Declares the main service contract. Fetch calls load receipts, gas and counter transactions,
 * meter readings, and employee and bank accounts. Other calls post journals and trial balances,
 * fetch invoice QR data, drive a pin pad and send email. Fetch calls return a ParamStruct or
 * nothing, while the typed getters take only an index, so they can read only records that an
 * earlier fetch left in the implementing object.
 */
namespace CyteRo {
    public interface IAPI {
        void GetByDate(string from, string to);
        void GetById(int id);
        int GetCount();
        Receipt Get(int index);
        GasTransData GetFromList(int index);
        CounterTransData GetFromCounterList(int index);
        void SetURL(string _url);
        /// <summary>
        /// Each Get and Post call takes its own url parameter, separate from SetURL, and passes
        /// every filter, including dates, as a string.
        /// </summary>
        ParamStruct GetGasTransData(string url, string Token, string fromDate, string toDate, string customer, string staff, string product, string location);
        ParamStruct GetCounterTransData(string url, string Token, string fromDate, string toDate, string staff, string product, string counter);
        ParamStruct PostGasTransactions(string url, string Token, string gas_transactions_id);
        ParamStruct GetCountersReadingData(string url, string client_id, string client_secret, string grant_type, string app_Id, string Data);
        CountersReadingData GetFromReadingsList(int index);
        ParamStruct GetEmployeesAccounts(string url);
        EmployeesAcc GetFromAccList(int index);
        ParamStruct GetBanksAccounts(string url);
        BanksAcc GetFromBankList(int index);
        ParamStruct PostExpertJournal(string url, string journal);
        ParamStruct GetInvoiceQR(string url, string client_id, string client_secret, string xml);
        ParamStruct PostTrialBalance(string url, string UserName, string Password, int Month, int Year, string fundCode, string lguCode, string array);
        ParamStruct TestServiceConnection(string url, string UserName, string Password);
        /// <summary>
        /// Pin pad calls return a PinPadStruct instead of a ParamStruct, and amount, batch and
        /// currency all travel as strings.
        /// </summary>
        PinPadStruct PassToPinPad(string machineType, string transType, string Batch, string Curr, string amount, string original_trans_id);
        PinPadStruct PinPadSettings(string machineType);
        ParamStruct SendEmailSettings(string user_id);
        ParamStruct SendEmail(string toEmail, string toName, string subject, string messageText, string cc, string bcc, string filePath, string userID, string dearText, string bestRegardText);
        ParamStruct GenerateUUID();
        /// <summary>
        /// Checks if there's any error occured with any function happening.
        /// </summary>
        /// <returns>
        /// True if an error occurred, false otherwise.
        /// </returns>
        bool HasError();
    }
}
